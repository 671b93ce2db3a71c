/*
 * Implements a logarithmic value scale that works in exponent space. ConvertMinMax replaces
 * positive data limits with their logarithms to LogarithmBase, or marks the scale invalid when
 * either limit is not positive. CalculateMajorTicks then builds ticks over exponents in the Pow
 * modes and raises them with the base afterward. In the Abs modes it builds ticks over raw values
 * and converts the adjusted range back to exponents. Manual modes copy the axis's manual tick
 * lists. Automatic minor ticks are spaced by density, either linearly or logarithmically.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// The AxisScaleLogarithmic class is the agregator class for the AxisScale attribute of an Axis object when
  /// the axis type is Logarithmic.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  public class AxisScaleLogarithmic : Core.AxisScaleValue
  {
    #region Members

    /// <summary>
    /// When true, CalculateMinorTicks spaces minor ticks logarithmically in the current base.
    /// </summary>
    internal bool m_bExponentMinorTicks = false;

    /// <summary>
    /// PowCustomStep uses this as an exponent step, and AbsCustomStep uses it as a value step.
    /// </summary>
    internal double m_dCustomStep = 1;
    internal double m_dLogarithmBase = 10;

    internal MajorTickModeLogarithmic m_MajorTickMode = MajorTickModeLogarithmic.PowAutoStep;

    [NonSerialized]
    internal bool m_bMinValid = false;
    [NonSerialized]
    internal bool m_bMaxValid = false;

    #endregion

    #region Public Properties

    [
    Category( "Ticks" ),
    DefaultValue( 1.0 ),
    Description( "Specifies the major ticks step when the major tick mode is set to ExponentCustomStep or FixedCustomStep." )
    ]
    public double CustomStep
    {
      get
      {
        return m_dCustomStep;
      }
      set
      {
        m_dCustomStep = value;
      }
    }

    [
    Category( "Ticks" ),
    DefaultValue( false ),
    Description( "Specifies whether the minor ticks are generated exponentially." )
    ]
    public bool ExponentMinorTicks
    {
      get
      {
        return m_bExponentMinorTicks;
      }
      set
      {
        m_bExponentMinorTicks = value;
      }
    }

    [
    DefaultValue( 10.0 ),
    Category( "Ticks" ),
    Description( "Specifies the logarithm base" )
    ]
    public double LogarithmBase
    {
      get
      {
        return m_dLogarithmBase;
      }
      set
      {
        // Throws and keeps the old base for a base that is zero, negative or equal to 1, since a
        // logarithm is undefined for those bases.
        if( value <= 0 )
        {
          throw new Exception( "Logarithm base must be greater than 0" );
        }

        if( value == 1 )
        {
          throw new Exception( "Logarithm base cannot be equal to 1" );
        }

        m_dLogarithmBase = value;
      }
    }

    [
    Category( "Ticks" ),
    DefaultValue( MajorTickModeLogarithmic.PowAutoStep ),
    Description( "Controls the mode in which the major ticks are generated" )
    ]
    public MajorTickModeLogarithmic MajorTickMode
    {
      get
      {
        return m_MajorTickMode;
      }
      set
      {
        m_MajorTickMode = value;
      }
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Calculates the MajorTicks ArrayList.
    /// </summary>
    internal override void CalculateMajorTicks()
    {
      // Manual ticks are copied without touching the range. ConvertMinMax already widened the
      // range to cover them while it was still in value space.
      if( m_MajorTickMode == MajorTickModeLogarithmic.Manual )
      {
        m_arrMajorTicks.Clear();
        m_arrMajorTicks.AddRange( m_Axis.m_arrManualMajorTicks );
        return;
      }

      // The round-to-tick flags apply to all four automatic modes.
      m_MajorTickCalc.SetRangeModifiers( m_bRoundToTickMin, m_bRoundToTickMax );

      switch( m_MajorTickMode )
      {
        case MajorTickModeLogarithmic.PowAutoStep:
        {
          //Pow Auto Step
          double dStep = m_StepCalc.Calculate( GetTotal(), m_nMaxTickCount );
          // For base 10 and data from 1 to 1000, the exponent range is 0 to 3. With origin 0 and
          // step 1, ticks 0, 1, 2, 3 become 1, 10, 100, 1000 after RaiseWithBase. The adjusted
          // range is written back in exponent space.
          m_MajorTickCalc.SetRange( m_dMin, m_dMax );
          m_MajorTickCalc.SetStep( dStep );
          m_MajorTickCalc.SetOrigin( true, 0 );
          m_MajorTickCalc.Calculate();
          m_MajorTickCalc.GetModifiedRange( ref m_dMin, ref m_dMax );
          m_MajorTickCalc.RaiseWithBase( m_dLogarithmBase );
          break;
        }

        case MajorTickModeLogarithmic.PowCustomStep:
        {
          //Pow Custom Step
          m_MajorTickCalc.SetRange( m_dMin, m_dMax );
          // Works like the automatic Pow mode, but CustomStep is used as the exponent step instead
          // of the step calculator's result.
          m_MajorTickCalc.SetStep( m_dCustomStep );
          m_MajorTickCalc.SetOrigin( true, 0 );
          m_MajorTickCalc.Calculate();
          m_MajorTickCalc.GetModifiedRange( ref m_dMin, ref m_dMax );
          m_MajorTickCalc.RaiseWithBase( m_dLogarithmBase );
          break;
        }

        case MajorTickModeLogarithmic.AbsAutoStep:
        {
          //Abs Auto Step
          double dMin = Math.Pow( m_dLogarithmBase, m_dMin );
          // The limits go back to raw values first, for example exponents 0 to 2 in base 10 give 1
          // to 100. The step is then chosen from the value width of 99, so ticks are evenly spaced
          // in value.
          double dMax = Math.Pow( m_dLogarithmBase, m_dMax );
          double dStep = m_StepCalc.Calculate( Math.Abs( dMax - dMin ), m_nMaxTickCount );
          m_MajorTickCalc.SetRange( dMin, dMax );
          m_MajorTickCalc.SetStep( dStep );
          m_MajorTickCalc.SetOrigin( false, 0 );
          m_MajorTickCalc.Calculate();
          m_MajorTickCalc.GetModifiedRange( ref dMin, ref dMax );
          // The adjusted range goes back to exponents. RaiseWithBase is not called because these
          // ticks are already values.
          m_dMin = CommonFunctions.Logarithm( m_dLogarithmBase, dMin );
          m_dMax = CommonFunctions.Logarithm( m_dLogarithmBase, dMax );
          break;
        }

        case MajorTickModeLogarithmic.AbsCustomStep:
        {
          //Abs Custom Step
          double dMin = Math.Pow( m_dLogarithmBase, m_dMin );
          double dMax = Math.Pow( m_dLogarithmBase, m_dMax );
          m_MajorTickCalc.SetRange( dMin, dMax );
          m_MajorTickCalc.SetStep( m_dCustomStep );
          m_MajorTickCalc.SetOrigin( false, 0 );
          m_MajorTickCalc.Calculate();
          m_MajorTickCalc.GetModifiedRange( ref dMin, ref dMax );
          m_dMin = CommonFunctions.Logarithm( m_dLogarithmBase, dMin );
          m_dMax = CommonFunctions.Logarithm( m_dLogarithmBase, dMax );
          break;
        }
      }
    }

    /// <summary>
    /// Calculates the MinorTicks ArrayList.
    /// </summary>
    internal override void CalculateMinorTicks()
    {
      // With automatic minor ticks off, the axis's manual list is used unchanged.
      if( !m_bAutoMinorTicks )
      {
        m_arrMinorTicks.Clear();
        m_arrMinorTicks.AddRange( m_Axis.m_arrManualMinorTicks );
        return;
      }

      m_MinorTickCalc.SetDensity( m_nMinorTickCount );

      if( m_bExponentMinorTicks )
      {
        m_MinorTickCalc.CalculateLogarithmic( m_dLogarithmBase );
      }
      else
      {
        m_MinorTickCalc.Calculate();
      }
    }

    /// <summary>
    /// Converts the limits of the scale to their logarithmic base correspondent.
    /// </summary>
    internal override void ConvertMinMax()
    {
      // A logarithm is undefined for zero or negative limits. If either limit is not positive, the
      // scale is invalid and both limits stay unconverted.
      m_bValidScale = ( m_dMin > 0 && m_dMax > 0 );

      if( m_bValidScale )
      {
        if( m_MajorTickMode == MajorTickModeLogarithmic.Manual )
        {
          // In manual mode the range is widened to include the manual ticks before conversion,
          // while values are still linear. The check below repeats because a manual tick may
          // itself be zero or negative.
          InflateMinMaxWithMajorTicks();
        }

        // Infinite tick counts could force 0.0 or less as values to convert
        m_bValidScale = ( m_dMin > 0 && m_dMax > 0 );

        if( m_bValidScale )
        {
          m_dMin = CommonFunctions.Logarithm( m_dLogarithmBase, m_dMin );
          m_dMax = CommonFunctions.Logarithm( m_dLogarithmBase, m_dMax );
        }
      }
    }

    #endregion
  }
}
