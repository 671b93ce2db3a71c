/*
 * Computes geometry and appearance for one point of a high-low series, a bar between a high value
 * from m_Values and a low value from m_LowValues at the same index. Orientation is Up when the
 * high is not below the low and Down otherwise, and in Series appearance mode it picks between the
 * series' high and low fill and border. UpdateBackpointers must run before the calculations,
 * because it sets the typed m_HighLowSeries they read.
 */
namespace Xceed.Chart.Core
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;

  using Xceed.Chart.GraphicsCore;
  using Xceed.Chart.Utilities;
  using Xceed.Chart.GraphicsGL;
  using Xceed.Chart;

  #region HighLowDataPoint Class
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal class HighLowDataPoint :
    XYScatterDataPoint
  {
    /// <summary>
    /// Low value of the point; m_dCurValue holds the high.
    /// </summary>
    protected double m_dEndValue;
    protected HighLowSeries m_HighLowSeries;

    #region Calculate method
    public override void Calculate()
    {
      m_dCurValue = CommonFunctions.ToDouble(m_HighLowSeries.m_Values.GetValueForIndex(m_nIndex));
      m_dEndValue = CommonFunctions.ToDouble(m_HighLowSeries.m_LowValues.GetValueForIndex(m_nIndex));

      // Orientation compares both values, so it follows the two loads and precedes the coordinate
      // steps.
      DetermineVertOrientation();
      CalculateXDimCoordinates();
      CalculateYDimCoordinates();
    }
    #endregion

    #region CalculateForAppearance override
    /// <summary>
    /// Refreshes values and orientation only; coordinates are left unchanged.
    /// </summary>
    public override void CalculateForAppearance()
    {
      m_dCurValue = CommonFunctions.ToDouble(m_HighLowSeries.m_Values.GetValueForIndex(m_nIndex));
      m_dEndValue = CommonFunctions.ToDouble(m_HighLowSeries.m_LowValues.GetValueForIndex(m_nIndex));

      DetermineVertOrientation();
    }

  #endregion

    #region CalculateYDimCoordinates method
    public override void CalculateYDimCoordinates()
    {
      // The high value maps to m_fYEnd and the low value to m_fYBegin.
      m_fYEnd = m_Series.m_VerticalAxis.
        GetValueCoordinate(CommonFunctions.ToDouble(m_Values.GetValueForIndex(m_nIndex)));
      m_fYBegin = m_Series.m_VerticalAxis.
        GetValueCoordinate(CommonFunctions.ToDouble(m_HighLowSeries.m_LowValues.GetValueForIndex(m_nIndex)));
    }
    #endregion

    #region CalculateZDimCoordinates method
    public override void CalculateZDimCoordinates()
    {
      m_Series.m_DepthAxis.
        GetSeriesBeginEnd(m_Series.GetSeriesIndex(),ref m_fZBegin,ref m_fZEnd);

      // Trace: GetAbsZSize() of 10 and m_nDepthPercent 60 give fZDepth 4, so m_fZBegin moves by -2
      // and m_fZEnd by +2; at 100 percent nothing changes.
      float fZDepth = GetAbsZSize()*(100-m_HighLowSeries.m_nDepthPercent)/100;
      m_fZBegin -= fZDepth/2;
      m_fZEnd += fZDepth/2;
    }
    #endregion

    #region CanProduceValidValues override
    internal override bool CanProduceValidValues()
    {
      if (!base.CanProduceValidValues())
        return false;

      // Besides the base checks, the low value must be non-empty.
      return (m_HighLowSeries.m_LowValues.GetValueForIndex(m_nIndex) != DBNull.Value);
    }
    #endregion

    #region CheckForEmptyDP method
    internal override void CheckForEmptyDP()
    {
      // Empty when the high or low value is DBNull, or when X values are in use and the X value is
      // DBNull.
      m_bIsEmptyDP =
        (m_Values[m_nIndex] == DBNull.Value) || (m_HighLowSeries.m_LowValues[m_nIndex] == DBNull.Value) || (m_XYScatterSeries.m_bUseXValues && m_XValues[m_nIndex] == DBNull.Value);
    }
    #endregion

    #region DetermineFillAppearance method
    public override void DetermineFillAppearance()
    {
      if (m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series)
      {
        if (m_VertOrientation == VerticalOrientation.Up)
          m_FillEffect = m_HighLowSeries.m_HighFillEffect;
        else
          m_FillEffect = m_HighLowSeries.m_LowFillEffect;

        return;
      }

      base.DetermineFillAppearance();
    }
    #endregion

    #region DetermineLineAppearance method
    public override void DetermineLineAppearance()
    {
      if (m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series)
      {
        if (m_VertOrientation == VerticalOrientation.Up)
          m_LineProps = m_HighLowSeries.m_HighBorder;
        else
          m_LineProps = m_HighLowSeries.m_LowBorder;

        return;
      }

      base.DetermineLineAppearance();
    }
    #endregion

    #region DetermineVertOrientation method
    public override void DetermineVertOrientation()
    {
      // Equal high and low count as Up.
      if (m_dCurValue < m_dEndValue)
      {
        m_VertOrientation = VerticalOrientation.Down;
      }
      else
      {
        m_VertOrientation = VerticalOrientation.Up;
      }
    }
    #endregion

    #region GetLabelBeginVector method
    public override Vector GetLabelBeginVector()
    {
      Vector v = new Vector();

      v.x = GetXCenter();
      v.z = GetZCenter();

      // Top aligns the label with the high end, Bottom with the low end.
      switch (m_Series.m_DataLabels.m_VertAlign)
      {
        case VertAlign.Center:
          v.y = GetYCenter();
          break;
        case VertAlign.Top:
          v.y = m_fYEnd;
          break;
        case VertAlign.Bottom:
          v.y = m_fYBegin;
          break;
      }
      return v;
    }
    #endregion
 
    #region IRebindable Members

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers(parent);
      // Cast after the base has set m_Series; it throws InvalidCastException if the parent series
      // is not a HighLowSeries.
      m_HighLowSeries = (HighLowSeries)m_Series;
    }
    #endregion
  }
  #endregion
}
