/*
 * Implements a linear value scale. CalculateMajorTicks passes the current limits, the origin
 * setting and the round-to-tick flags to the major tick calculator. It adds a step chosen by the
 * mode: automatic from the step calculator, CustomStep, or the irregular step list. The
 * calculator's possibly rounded range is then copied back into the limits. Manual mode copies the
 * axis's manual ticks and widens the range to cover them instead. Minor ticks come from the axis's
 * manual list or are spaced by density.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// The AxisScaleNumeric class is the agregator class for the AxisScale attribute of an Axis object when 
  /// the axis type is Numeric.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  public class AxisScaleNumeric : Core.AxisScaleValue
  {
    #region Members

    internal bool m_bUseOrigin = true;

    internal double m_dCustomStep = 1;
    internal double m_dOrigin = 0;

    internal MajorTickModeNumeric m_MajorTickMode = MajorTickModeNumeric.Auto;

    /// <summary>
    /// The constructor seeds this list with a single step of 1.0, so IrregularSteps has a step
    /// before any are added.
    /// </summary>
    internal TypedArrayList m_arrCustomSteps = new TypedArrayList( "Custom Irregular Steps", typeof( double ) );

    #endregion

    /// <summary>
    /// Initializes a new instance of the AxisScaleNumeric class.
    /// </summary>
    [EditorBrowsableAttribute( EditorBrowsableState.Never )]
    public AxisScaleNumeric()
      : base()
    {
      m_arrCustomSteps.Add( 1.0 );
    }

    #region Public Properties

    [
    Category("Ticks"),
    DefaultValue(1.0),
    Description( "Specifies the major ticks custom step when the mode is set to CustomStep." )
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
    Category("Ticks"),
    Description( "Specifies the major ticks custom steps when the mode is set to IrregularSteps." )
    ]
    public TypedArrayList CustomSteps
    {
      get
      {
        return m_arrCustomSteps;
      }
      set
      {
        // The given list is stored by reference, so later changes to it affect this scale.
        m_arrCustomSteps = value;
      }
    }

    [
    Category("Ticks"),
    DefaultValue( MajorTickModeNumeric.Auto ),
    Description( "Controls the mode of the major ticks." )
    ]
    public MajorTickModeNumeric MajorTickMode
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

    [
    Category("Ticks"),
    DefaultValue( 0.0 ),
    Description( "Specifies the major tick origin value when the UseOrigin property is set to true." )
    ]
    public double Origin
    {
      get
      {
        return m_dOrigin;
      }
      set
      {
        m_dOrigin = value;
      }
    }

    [
    Category("Ticks"),
    DefaultValue( true ),
    Description( "If set to true the Origin value is displayed by a major tick. If set to false the major ticks begin from the minimal scale value." )
    ]
    public bool UseOrigin
    {
      get
      {
        return m_bUseOrigin;
      }
      set
      {
        m_bUseOrigin = value;
      }
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Calculates the MajorTicks ArrayList.
    /// </summary>
    internal override void CalculateMajorTicks()
    {
      // Manual ticks replace any computed ones, and the range is widened so every manual tick
      // falls inside it.
      if( m_MajorTickMode == MajorTickModeNumeric.Manual )
      {
        m_arrMajorTicks.Clear();
        m_arrMajorTicks.AddRange( m_Axis.m_arrManualMajorTicks );

        InflateMinMaxWithMajorTicks();
        return;
      }

      // Range, origin and rounding are set once before the step, so all three automatic modes
      // share them.
      m_MajorTickCalc.SetRangeModifiers( m_bRoundToTickMin, m_bRoundToTickMax );
      m_MajorTickCalc.SetRange( m_dMin, m_dMax );
      m_MajorTickCalc.SetOrigin( m_bUseOrigin, m_dOrigin );

      switch( m_MajorTickMode )
      {
        case MajorTickModeNumeric.Auto:
          {
            // For example, a range of 0 to 87 with at most 10 ticks gives a step of 10, since 87/5
            // is still too many ticks and 87/10 is 8.7.
            double dStep = m_StepCalc.Calculate( Math.Abs( m_dMax - m_dMin ), m_nMaxTickCount );
            m_MajorTickCalc.SetStep( dStep );
            break;
          }

        case MajorTickModeNumeric.CustomStep:
          {
            m_MajorTickCalc.SetStep( m_dCustomStep );
            break;
          }

        case MajorTickModeNumeric.IrregularSteps:
          {
            m_MajorTickCalc.SetSteps( m_arrCustomSteps );
            break;
          }
      }

      // Writing the adjusted range back means later stages use the rounded limits.
      m_MajorTickCalc.Calculate();
      m_MajorTickCalc.GetModifiedRange( ref m_dMin, ref m_dMax );
    }

    /// <summary>
    /// Calculates the MinorTicks ArrayList.
    /// </summary>
    internal override void CalculateMinorTicks()
    {
      if( !m_bAutoMinorTicks )
      {
        m_arrMinorTicks.Clear();
        m_arrMinorTicks.AddRange( m_Axis.m_arrManualMinorTicks );
        return;
      }

      // Reached only when automatic minor ticks are on; the density sets how many minor ticks fall
      // between major ones.
      m_MinorTickCalc.SetDensity( m_nMinorTickCount );
      m_MinorTickCalc.Calculate();
    }

    #endregion
  }
}
