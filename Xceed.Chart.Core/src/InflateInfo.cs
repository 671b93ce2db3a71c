/*
 * Collects how far an axis range is to be widened at its low and high ends, either as margins in
 * axis scale units or as margins in axis ruler size. The Inflate methods raise these margins from
 * a series' percent or size settings, but only for the matching axis kind. AccumulateMinMax merges
 * several records by keeping the larger value of each field. GetSizeMinMaxInflate converts the
 * size margins into scale units for a given axis. Reset clears all four values so a new
 * accumulation can start from zero.
 */
using System.Runtime.InteropServices;

namespace Xceed.Chart.Core
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  internal class InflateInfo
  {
    #region Members

    /// <summary>
    /// Margins in axis scale units, set by the percent-based Inflate methods.
    /// </summary>
    public double m_dScaleMax = 0;
    public double m_dScaleMin = 0;
    /// <summary>
    /// Margins in the same units as the axis ruler size, set by the size-based Inflate methods;
    /// GetSizeMinMaxInflate converts them to scale units.
    /// </summary>
    public float m_fSizeMax = 0;
    public float m_fSizeMin = 0;

    #endregion

    #region Public methods

    /// <summary>
    /// Each of the four fields is compared on its own and keeps the larger value, so merging
    /// several records gives the widest margin for each side; e.g. this size min 2 and src size min
    /// 5 gives 5.
    /// </summary>
    public void AccumulateMinMax( InflateInfo src )
    {
      if( this.m_fSizeMin < src.m_fSizeMin )
        m_fSizeMin = src.m_fSizeMin;

      if( this.m_fSizeMax < src.m_fSizeMax )
        m_fSizeMax = src.m_fSizeMax;

      if( this.m_dScaleMin < src.m_dScaleMin )
        m_dScaleMin = src.m_dScaleMin;

      if( this.m_dScaleMax < src.m_dScaleMax )
        m_dScaleMax = src.m_dScaleMax;
    }
    public void GetSizeMinMaxInflate( Axis axis, ref double dScaleMinInf, ref double dScaleMaxInf )
    {
      // Both outputs stay 0 when the scale total is zero, which also avoids dividing by it, and
      // when the ruler is no longer than the two margins together.
      dScaleMinInf = 0;
      dScaleMaxInf = 0;

      if( axis.m_Scale.GetTotal() != 0 )
      {
        float fAxisSize = axis.m_AxisRuler.GetSize();

        if( fAxisSize > ( m_fSizeMin + m_fSizeMax ) )
        {
          float fSizeVar = fAxisSize - ( m_fSizeMin + m_fSizeMax );
          // Ruler units per scale unit in the space left after the margins. For example, ruler
          // size 100, margins 5 and 15 and total 8 give 80 / 8 = 10, so the margins become 0.5 and
          // 1.5 scale units.
          double dUnitEquivalent = fSizeVar / axis.m_Scale.GetTotal();

          dScaleMinInf = (float)( m_fSizeMin / dUnitEquivalent );
          dScaleMaxInf = (float)( m_fSizeMax / dUnitEquivalent );
        }
      }
    }
    /// <summary>
    /// True when any of the four margins is nonzero.
    /// </summary>
    public bool HasInflate()
    {
      return ( ( m_fSizeMin != 0 ) || ( m_fSizeMax != 0 ) || ( m_dScaleMin != 0 ) || ( m_dScaleMax != 0 ) );
    }
    /// <summary>
    /// Acts only on depth axes. nDepthPercent / 200 is half the percent as a fraction, in scale
    /// units per side; e.g. 50 gives 0.25 on each end.
    /// </summary>
    public void InflateWithPercentDepth( Axis axis, Series series, int nDepthPercent )
    {
      DepthAxis zAxis = axis as DepthAxis;

      if( zAxis != null )
      {
        if( axis.ScaleMode != AxisScaleMode.Dimension )
          ApplyEqualScaleInflate(nDepthPercent / 200.0f);
        else
        {
          int nSerieIndex = series.GetSeriesIndex();
          AxisScaleDimension scale = (AxisScaleDimension)axis.m_Scale;
          
          if( !scale.m_bDisplayDataPointsBetweenTicks )
          {
            // PERCENT depth is applied on each side for extreme series, zero for the others
            // plus need to use m_dMax and not the function GetMaximum() that is inversed with regards to the 
            // SizeDirectionInverse bool
            if( nSerieIndex == 0 || nSerieIndex == scale.m_dMax - 1 )
              ApplyEqualScaleInflate(nDepthPercent / 200.0f);                            
          }
        }
      }
    }
    /// <summary>
    /// Acts only on horizontal axes. On a dimension scale with points on ticks, it inflates only
    /// when the scale maximum is above 1.
    /// </summary>
    public void InflateWithPercentWidth( Axis axis, Series series, int nWidthPercent )
    {
      if( (axis as HorizontalAxis) != null )
      {
        if( axis.ScaleMode != AxisScaleMode.Dimension )
          ApplyEqualScaleInflate(nWidthPercent / 200.0f);
        else
        {
          AxisScaleDimension scale = (AxisScaleDimension)axis.m_Scale;
          
          if( !scale.m_bDisplayDataPointsBetweenTicks )
          {
            if( scale.m_dMax > 1 )
              ApplyEqualScaleInflate(nWidthPercent / 200.0f);            
          }
        }
        
      }
    }
    /// <summary>
    /// Places half of fSize on each side. When data points sit between ticks, only the part larger
    /// than one cell is added; e.g. size 30 and cell 20 give 5 per side, and a size no larger than
    /// the cell adds nothing.
    /// </summary>
    public void InflateWithSizeDepth( Axis axis, float fSize )
    {
      if( axis as DepthAxis != null )
      {
        if( axis.ScaleMode != AxisScaleMode.Dimension )
          this.ApplyEqualSizeInflate(fSize / 2.0f);
        else
        {
          AxisScaleDimension scale = (AxisScaleDimension)axis.m_Scale;
          
          if( scale.m_bDisplayDataPointsBetweenTicks )
          {
            float fCellSize = axis.GetCellSize();
            // SIZE Depth is applied only if it's sensible(will otherwise break the 
            // flow of the chart) 
            if( fSize > fCellSize )
              this.ApplyEqualSizeInflate((fSize - fCellSize) / 2.0f);
          }
          else
            this.ApplyEqualSizeInflate(fSize  / 2.0f);          
        }
      }            
    }
    /// <summary>
    /// Same rules as InflateWithSizeDepth, applied only to vertical axes.
    /// </summary>
    public void InflateWithSizeHeight( Axis axis, float fSize )
    {
      if( axis as VerticalAxis != null )
      {
        if( axis.ScaleMode != AxisScaleMode.Dimension )
          this.ApplyEqualSizeInflate(fSize / 2.0f);
        else
        {
          AxisScaleDimension scale = (AxisScaleDimension)axis.m_Scale;
          
          if( scale.m_bDisplayDataPointsBetweenTicks )
          {
            float fCellSize = axis.GetCellSize();
            // SIZE Height is applied only if it's sensible(will otherwise break the 
            // flow of the chart) 
            if( fSize > fCellSize )
              this.ApplyEqualSizeInflate((fSize - fCellSize) / 2.0f);
          }
          else
            this.ApplyEqualSizeInflate(fSize  / 2.0f);          
        }
      }          
    }
    /// <summary>
    /// Same rules as InflateWithSizeDepth, applied only to horizontal axes.
    /// </summary>
    public void InflateWithSizeWidth( Axis axis, float fSize )
    {
      if( axis as HorizontalAxis != null )
      {
        if( axis.ScaleMode != AxisScaleMode.Dimension )
          this.ApplyEqualSizeInflate(fSize / 2.0f);
        else
        {
          AxisScaleDimension scale = (AxisScaleDimension)axis.m_Scale;
          
          if( scale.m_bDisplayDataPointsBetweenTicks )
          {
            float fCellSize = axis.GetCellSize();
            // SIZE Width is applied only if it's sensible(will otherwise break the 
            // flow of the chart) 
            if( fSize > fCellSize )
              this.ApplyEqualSizeInflate((fSize - fCellSize) / 2.0f);
          }
          else
            this.ApplyEqualSizeInflate(fSize  / 2.0f);          
        }
      }      
    }
    public void Reset()
    {
      m_fSizeMin = m_fSizeMax = 0;
      m_dScaleMax = m_dScaleMin = 0;      
    }

    #endregion

    #region Internal methods

    /// <summary>
    /// Sets both scale margins to the value when it exceeds either of them; a value no larger than
    /// both leaves them as they are. For example, 0.25 and then 0.1 leaves both at 0.25.
    /// </summary>
    private void ApplyEqualScaleInflate( double dScaleInflate )
    {
      if( dScaleInflate > m_dScaleMax || dScaleInflate > m_dScaleMin )
      {
        m_dScaleMax = dScaleInflate;
        m_dScaleMin = dScaleInflate;        
      }
    }
    /// <summary>
    /// Size counterpart of ApplyEqualScaleInflate, with the same rule of raising both margins
    /// together.
    /// </summary>
    private void ApplyEqualSizeInflate( float fSizeInflate )
    {
      if( fSizeInflate > m_fSizeMax || fSizeInflate > m_fSizeMin )
      {
        m_fSizeMax = fSizeInflate;
        m_fSizeMin = fSizeInflate;        
      }
    }

    #endregion
  }
}
