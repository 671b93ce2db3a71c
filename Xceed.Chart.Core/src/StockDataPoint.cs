/*
 * Computes the chart geometry of one open/high/low/close point of a stock series and chooses its
 * up or down look. Calculate runs the X, Y and Z coordinate steps and then sets orientation. X
 * narrows the inherited span to the series candle width, Y maps all four values through the
 * vertical axis and keeps their extent, and Z applies the candle style. Fill and line choices
 * compare the open and close coordinates, so Y must be computed before them. UpdateBackpointers
 * sets the stock series reference that every other method reads.
 */
using System;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Class to encapsulate a dataPoint of a StockSeries.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  internal class StockDataPoint : XYScatterDataPoint
  {
    #region Attributes

    /// <summary>
    /// Typed copy of m_Series, assigned in UpdateBackpointers; it stays null until that call, so
    /// the calculations depend on it.
    /// </summary>
    internal StockSeries m_StockSeries;

    /// <summary>
    /// Axis coordinates of the four prices, written by CalculateYDimCoordinates and read by the
    /// appearance methods.
    /// </summary>
    internal float m_fCloseY = 0;

    internal float m_fHighY = 0;

    internal float m_fLowY = 0;

    internal float m_fOpenY = 0;

    #endregion Attributes

    #region Public methods

    public override void Calculate()
    {
      this.CalculateXDimCoordinates();
      this.CalculateYDimCoordinates();
      this.CalculateZDimCoordinates();

      // Runs last so it sees the coordinates just computed.
      this.DetermineVertOrientation();
    }

    public override void CalculateForAppearance()
    {
      // Only the Y step runs here, since the up/down choice rests on the open and close
      // coordinates.
      this.CalculateYDimCoordinates();
    }

    public override void CalculateXDimCoordinates()
    {
      base.CalculateXDimCoordinates();

      // Re-centres the span on the candle width, e.g. begin 10, end 30, width 8 gives centre 20
      // and a span of 16 to 24.
      float center = ( m_fXBegin + m_fXEnd ) / 2.0f;
      m_fXBegin = center - ( m_StockSeries.m_fCandleWidth / 2 );
      m_fXEnd = center + ( m_StockSeries.m_fCandleWidth / 2 );
    }

    public override void CalculateYDimCoordinates()
    {
      Axis valueAxis = m_Series.m_VerticalAxis;
      // The open price is read from the series' main value list.
      m_fOpenY = valueAxis.GetValueCoordinate( CommonFunctions.ToDouble( m_StockSeries.m_Values.GetValueForIndex( m_nIndex ) ) );
      m_fHighY = valueAxis.GetValueCoordinate( CommonFunctions.ToDouble( m_StockSeries.m_HighValues.GetValueForIndex( m_nIndex ) ) );
      m_fCloseY = valueAxis.GetValueCoordinate( CommonFunctions.ToDouble( m_StockSeries.m_CloseValues.GetValueForIndex( m_nIndex ) ) );
      m_fLowY = valueAxis.GetValueCoordinate( CommonFunctions.ToDouble( m_StockSeries.m_LowValues.GetValueForIndex( m_nIndex ) ) );

      // Starts both ends at open and widens them to the least and greatest of the four, e.g. open
      // 50, high 20, low 80, close 40 gives 20 to 80.
      m_fYBegin = m_fOpenY;
      m_fYEnd = m_fOpenY;

      foreach( float localCoord in new float[] { m_fHighY, m_fLowY, m_fCloseY } )
      {
        if( m_fYBegin > localCoord )
          m_fYBegin = localCoord;
        if( m_fYEnd < localCoord )
          m_fYEnd = localCoord;
      }
    }

    public override void CalculateZDimCoordinates()
    {
      m_Series.m_DepthAxis.GetSeriesBeginEnd( m_Series.GetSeriesIndex(), ref m_fZBegin, ref m_fZEnd );

      switch( m_StockSeries.m_CandleStyle )
      {
        case CandleStyle.Bar:
          {
            // Free space is the share of depth not used by the candle, e.g. size 20 and 60 percent
            // give 8, moving each end by 4.
            float freeSpace = GetAbsZSize() * ( 100 - m_StockSeries.m_nCandleDepthPercent ) / 100f;
            m_fZBegin -= freeSpace / 2.0f;
            m_fZEnd += freeSpace / 2.0f;
            break;
          }
        case CandleStyle.Stick:
          {
            // A stick has no depth, so both ends collapse to the centre.
            float center = ( m_fZBegin + m_fZEnd ) / 2.0f;
            m_fZBegin = center;
            m_fZEnd = center;
            break;
          }
      }
    }

    internal override bool CanProduceValidValues()
    {
      // The X value is checked only when the series uses explicit X values.
      if( m_StockSeries.m_bUseXValues && m_StockSeries.XValues.GetValueForIndex( m_nIndex ) == DBNull.Value )
        return false;
      if( m_StockSeries.HighValues.GetValueForIndex( m_nIndex ) == DBNull.Value )
        return false;
      if( m_StockSeries.LowValues.GetValueForIndex( m_nIndex ) == DBNull.Value )
        return false;
      if( m_StockSeries.OpenValues.GetValueForIndex( m_nIndex ) == DBNull.Value )
        return false;
      if( m_StockSeries.CloseValues.GetValueForIndex( m_nIndex ) == DBNull.Value )
        return false;

      return true;
    }

    public override bool CanRenderLines()
    {
      // Lines are drawn if either the body line or the high-low line can render.
      return ( m_LineProps.CanRender() || m_StockSeries.m_HighLowLineProps.CanRender() );
    }

    internal override void CheckForEmptyDP()
    {
      m_bIsEmptyDP = ( ( m_StockSeries.OpenValues[m_nIndex] == DBNull.Value )
        || ( m_StockSeries.HighValues[m_nIndex] == DBNull.Value )
        || ( m_StockSeries.LowValues[m_nIndex] == DBNull.Value )
        || ( m_StockSeries.CloseValues[m_nIndex] == DBNull.Value )
        || ( m_StockSeries.m_bUseXValues && m_StockSeries.XValues[m_nIndex] == DBNull.Value ) );
    }

    public override void DetermineFillAppearance()
    {
      if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
      {
        // Open below close in coordinates picks the up effect; equal coordinates fall to the down
        // effect.
        m_FillEffect = ( m_fOpenY < m_fCloseY ) ? m_StockSeries.m_UpFillEffect : m_StockSeries.m_DownFillEffect;
        return;
      }

      base.DetermineFillAppearance();
    }

    public override void DetermineLineAppearance()
    {
      if( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
      {
        m_LineProps = ( m_fOpenY < m_fCloseY ) ? m_StockSeries.m_UpLineProps : m_StockSeries.m_DownLineProps;
        return;
      }

      base.DetermineLineAppearance();
    }

    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );
      m_StockSeries = (StockSeries)m_Series;
    }

    #endregion Public methods

  } // end class StockDataPoint

} // end namespace
