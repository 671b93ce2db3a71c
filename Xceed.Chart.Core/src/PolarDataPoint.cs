/*
 * Positions one polar data point from its value and angle, and decides when the point counts as
 * empty or invalid. UpdateBackpointers must run before Calculate, since it caches the polar series
 * and its angle data, which are not serialized. Calculate places the point through the chart's
 * PolarAxis and raises it in depth for markers and the series offset.
 */
using System;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{  
  /// <summary>
  /// This class represents the data points of a polar series
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
  internal class PolarDataPoint : DataPoint
  {    
    [NonSerialized]
    protected DataSeries                m_Angles;
    internal double                     m_dCurAngle;
    [NonSerialized]
    protected PolarSeries               m_PolarSeries;
    
    public override void Calculate()
    {      
      // Value and angle are read at the same index, so the two data series must stay aligned.
      m_dCurValue = CommonFunctions.ToDouble(m_Values.GetValueForIndex(m_nIndex));
      m_dCurAngle = CommonFunctions.ToDouble(m_Angles.GetValueForIndex(m_nIndex));
            
      // Uses the axis at index 6, which must be a PolarAxis or the cast throws.
      PolarAxis yAxis = (PolarAxis) m_PolarSeries.m_Chart.Axes.GetAxis(6);
      
      Vector v = yAxis.GetValueVector(m_dCurValue, m_dCurAngle + yAxis.m_fBeginAngle);      

      // Begin and end coincide, so the point has no extent in x or y.
      m_fXBegin = v.x;
      m_fXEnd = v.x;
      m_fYBegin = v.y;
      m_fYEnd = v.y;

      if (m_PolarSeries.Markers.Visible)
      {
        if (!m_PolarSeries.Markers.m_bAutoDepth)
        {                  
          v.z= m_PolarSeries.Markers.Depth/2.0f;
        }
        // Example: visible markers with depth 10 and auto depth off give z = 5 + 1 = 6 before the
        // series offset.
        v.z += 1;
      }
      
      float zOffset = m_PolarSeries.GetPolarSeriesZOffset();
      m_fZBegin = v.z + zOffset;
      m_fZEnd = v.z + zOffset;
      
      DetermineInteractivity();
    }
    
    internal override bool CanProduceValidValues()
    {
      bool bCanProduceValidValues = base.CanProduceValidValues();

      if (!bCanProduceValidValues)
        return false;

      // A missing angle makes the point invalid even when the value is present.
      if (m_Angles.GetValueForIndex(m_nIndex) == System.DBNull.Value)
        return false;

      return true;
    }

    internal override bool CanRenderDataLabel()
    {
      return true;
    }    
    
    internal override void CheckForEmptyDP()
    {      
      m_bIsEmptyDP = (m_Values[m_nIndex] == System.DBNull.Value)
                || (m_Angles[m_nIndex] == System.DBNull.Value);
    }    

    public override void DetermineFillAppearance()
    {
      // In series mode every point shares the series-wide polar fill instead of a per-point one.
      if (m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series)
        m_FillEffect = m_PolarSeries.m_PolarFillEffect;
      else
        base.DetermineFillAppearance();
    }

    public override void DetermineLineAppearance()
    {      
      if (m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series)
        m_LineProps = m_PolarSeries.m_PolarBorder;
      else
        base.DetermineLineAppearance();
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public override void UpdateBackpointers(IRebindableParent parent)
    {
      base.UpdateBackpointers(parent);
      m_PolarSeries  = (PolarSeries)m_Series;
      m_Angles = m_PolarSeries.m_Angles;
    }
  }
}
