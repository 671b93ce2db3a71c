/*
 * Computes where one area-series data point sits in the chart and how it is drawn, with its
 * vertical extent chosen by the stack mode of the group it belongs to. Calculate reads the value
 * first, because orientation and the y coordinates both depend on m_dCurValue. Stacked points sit
 * on top of the absolute sum of the series before them in the group, and percent-stacked points
 * divide that by the category total. UpdateBackpointers restores the series and group references,
 * which are not serialized.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;


namespace Xceed.Chart.Core
{
  [EditorBrowsable( EditorBrowsableState.Never )]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  internal class AreaDataPoint : XYScatterDataPoint
  {

    public override void Calculate()
    {
      // In stacked modes the magnitude is used, so every layer adds height upward whatever its
      // sign.
      if ( m_AreaGroup.m_StackGroup.m_StackMode == StackMode.None )
      {
        m_dCurValue = CommonFunctions.ToDouble( m_AreaSeries.m_Values.GetValueForIndex( m_nIndex ) );
      }
      else
      {
        m_dCurValue = Math.Abs( CommonFunctions.ToDouble( m_AreaSeries.m_Values.GetValueForIndex( m_nIndex ) ) );
      }

      // Must follow the value read, since it compares m_dCurValue to the origin.
      DetermineVertOrientation();

      CalculateXDimCoordinates();

      CalculateYDimCoordinates();
    }

    public override void CalculateYDimCoordinates()
    {
      switch ( m_AreaGroup.m_StackGroup.m_StackMode )
      {
        case StackMode.None:
          // The end uses the raw value; the base is either the group minimum or the series origin.
          m_fYEnd = m_AreaSeries.m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) ) );
          if ( m_AreaSeries.m_bUseOrigin == false )
            m_fYBegin = m_AreaSeries.m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( m_AreaGroup.m_StackGroup.GetMinValue() ) );
          else
            m_fYBegin = m_AreaSeries.m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( m_AreaSeries.m_dOrigin ) );
          break;
        case StackMode.Stack:
          CalculateYDimCoordinatesForStackedArea();
          break;
        case StackMode.StackPercent:
          CalculateYDimCoordinatesForStackedPercentArea();
          break;
      }
    }

    protected void CalculateYDimCoordinatesForStackedArea()
    {
      double dMin = 0;

      // Begin is the absolute sum of earlier series in this category; e.g. earlier sums 3 and
      // value 2 give 3 to 5.
      dMin = m_AreaGroup.m_StackGroup.GetAbsSumForCategoryUptoIndex( m_nIndex, m_AreaSeries.m_nAreaIndexInGroup );
      m_fYBegin = m_AreaSeries.m_VerticalAxis.GetValueCoordinate( dMin );

      dMin += m_dCurValue;
      m_fYEnd = m_AreaSeries.m_VerticalAxis.GetValueCoordinate( dMin );
    }

    protected void CalculateYDimCoordinatesForStackedPercentArea()
    {
      double dMin = 0;
      double dTotal = 0;
      StackGroup stackGroup = m_AreaGroup.m_StackGroup;
      AreaSeries areaSeries = m_AreaSeries;

      dTotal = stackGroup.GetAbsSumForCategory( m_nIndex );
      // A zero total means every value is zero, so using 1 avoids dividing by zero and keeps begin
      // and end at 0.
      if ( dTotal == 0 )
        dTotal = 1;
      dMin = stackGroup.GetAbsSumForCategoryUptoIndex( m_nIndex, areaSeries.m_nAreaIndexInGroup );

      // E.g. total 10, earlier layers 4 and value 3 map to 0.4 through 0.7.
      m_fYBegin = m_AreaSeries.m_VerticalAxis.GetValueCoordinate( dMin / dTotal );

      dMin += m_dCurValue;
      m_fYEnd = areaSeries.m_VerticalAxis.GetValueCoordinate( dMin / dTotal );
    }

    public override void CalculateZDimCoordinates()
    {
      float f = 0;

      m_AreaSeries.m_DepthAxis.GetSeriesBeginEnd( m_AreaSeries.GetSeriesIndex(), ref m_fZBegin, ref m_fZEnd );
      // Each depth end moves outward by half of f; e.g. depth 60 and size 10 give f = 4, and 100
      // leaves the range unchanged.
      f = GetAbsZSize() * ( 100 - m_AreaSeries.m_nDepthPercent ) / 100.0f;

      m_fZBegin -= f / 2;
      m_fZEnd += f / 2;
    }

    public override void DetermineFillAppearance()
    {
      if ( m_AreaSeries.m_Appearance.m_FillMode == AppearanceFillMode.Series )
      {
        m_FillEffect = m_AreaSeries.m_AreaFillEffect;
        return;
      }

      base.DetermineFillAppearance();
    }

    public override void DetermineLineAppearance()
    {
      if ( m_AreaSeries.m_Appearance.m_LineMode == AppearanceLineMode.Series )
      {
        m_LineProps = m_AreaSeries.m_AreaBorder;
        return;
      }

      base.DetermineLineAppearance();
    }

    public override void DetermineVertOrientation()
    {
      // Only a non-stacked series drawn from its origin can point down, when the value is below
      // that origin.
      if ( ( m_AreaGroup.m_StackGroup.m_StackMode == StackMode.None ) && ( m_AreaSeries.m_bUseOrigin ) && ( m_dCurValue < m_AreaSeries.m_dOrigin ) )
      {
        m_VertOrientation = VerticalOrientation.Down;
        return;
      }

      m_VertOrientation = VerticalOrientation.Up;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );

      // The series must be an AreaSeries or the cast throws.
      m_AreaSeries = (AreaSeries)m_Series;
      m_AreaGroup = m_AreaSeries.m_AreaGroup;
    }

    /// <summary>
    /// These are rebuilt by UpdateBackpointers after deserialization.
    /// </summary>
    [NonSerialized]
    protected AreaGroup m_AreaGroup = null;
    [NonSerialized]
    protected AreaSeries m_AreaSeries = null;
  }
}
