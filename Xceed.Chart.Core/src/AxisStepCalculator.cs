using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// The AxisStepCalculator class is a helper class that calculates the right step for an axis when the automatic major ticks are used.
  /// </summary>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [EditorBrowsableAttribute( EditorBrowsableState.Never )]
  internal class AxisStepCalculator
  {
    private double[] m_arrStepBases;

    /// <summary>
    /// Initializes a new instance of the AxisStepCalculator class.
    /// </summary>
    public AxisStepCalculator()
    {
      InitNormalStepBases();
    }

    #region Internal Methods

    /// <summary>
    ///  Gets the tick tep to be set for axis calculation
    /// </summary>
    /// <param name="dTotal"> The total amount of units to be displayed </param>
    /// <param name="nMaxTickCount"> The maximum amount of ticks allowed </param>
    /// <returns>The tick step to be set</returns>
    internal double Calculate( double dTotal, int nMaxTickCount )
    {
      if( nMaxTickCount == 0 )
        return 0;

      if( dTotal == 0 )
        return 0;

      int nCount;
      double[] arrCopyStepBases = (double[])m_arrStepBases.Clone();

      //Estimate the size of the steps based on the bases to be tested

      // First condition the bases to be tested
      for( ; ; )
      {
        bool bAllCanFind = false;

        // Checks if any base is capable to hit the criteria
        for( nCount = 0; nCount < arrCopyStepBases.Length; nCount++ )
        {
          if( CommonFunctions.ToDouble( arrCopyStepBases.GetValue( nCount ) ) * nMaxTickCount > dTotal )
          {
            bAllCanFind = true;
          }
        }

        // If none was capable to hit the criteria stop scaling down
        if( !bAllCanFind )
        {
          break;
        }

        // Else scale down the bases
        for( nCount = 0; nCount < arrCopyStepBases.Length; nCount++ )
        {
          arrCopyStepBases.SetValue( CommonFunctions.ToDouble( arrCopyStepBases.GetValue( nCount ) ) / 10, nCount );
        }
      }

      int i;
      for( ; ; )
      {
        // Find a step from the available bases
        for( i = 0; i < arrCopyStepBases.Length; i++ )
        {
          double dCheckForMaxCount = dTotal / CommonFunctions.ToDouble( arrCopyStepBases.GetValue( i ) );
          if( dCheckForMaxCount < nMaxTickCount )
          {
            return CommonFunctions.ToDouble( arrCopyStepBases.GetValue( i ) );
          }
        }

        // Scale up the bases if nothing found yet
        for( i = 0; i < arrCopyStepBases.Length; i++ )
        {
          arrCopyStepBases.SetValue( CommonFunctions.ToDouble( arrCopyStepBases.GetValue( i ) ) * 10, i );
        }
      }
    }

    #endregion
    #region Internal Methods
    internal void InitNormalStepBases()
    {
      m_arrStepBases = new double[] { 1, 2, 5 };
    }
    #endregion
  }
}
