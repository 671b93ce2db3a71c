/*
 * Builds a category-style scale in which each data point index takes one unit along the axis.
 * CalculateMinMax counts categories over the series linked to the axis and sets the scale range.
 * It stores that count in m_nDimensionCount, which CalculateMajorTicks and both text renderers
 * read, so it must run before them. DisplayDataPointsBetweenTicks widens the scale range and the
 * tick range by half a unit, so points sit between ticks instead of on them. Labels are drawn at
 * every NumberOfDataPointsBetweenLabels-th index, as the index number or as the matching entry of
 * the axis's manual label list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// The AxisScaleDimension class is the agregator class for the AxisScale attribute of an Axis object when
  /// the axis type is Dimension.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  public class AxisScaleDimension : Core.AxisScale
  {
    #region Members

    /// <summary>
    /// When true, the range reaches half a unit past the first and last index, so ticks fall
    /// between data points. When false, ticks fall on the points, and CalcTextsOffset pushes labels
    /// past a visible outer tick.
    /// </summary>
    internal bool m_bDisplayDataPointsBetweenTicks = true;
    /// <summary>
    /// Kept at 1 or more by its setter; it is the loop increment in both RenderTexts methods, so 1
    /// labels every index.
    /// </summary>
    internal int m_nNumberOfDataPointsBetweenLabels = 1;
    /// <summary>
    /// Kept at 1 or more by its setter; it is passed as the major tick step, so 1 gives a tick per
    /// data point.
    /// </summary>
    internal int m_nNumberOfDataPointsBetweenTicks = 1;

    /// <summary>
    /// Category count from the last CalculateMinMax. It is not serialized, so it is zero after
    /// loading until CalculateMinMax runs again.
    /// </summary>
    [NonSerialized]
    internal int m_nDimensionCount;

    #endregion

    #region Public Properties

    [
    Category( "Ticks" ),
    DefaultValue( true ),
    Description( "Controls the position of the data point relative to the tick positions" )
    ]
    public bool DisplayDataPointsBetweenTicks
    {
      get
      {
        return m_bDisplayDataPointsBetweenTicks;
      }
      set
      {
        m_bDisplayDataPointsBetweenTicks = value;
      }
    }

    [
    Category( "Ticks" ),
    DefaultValue( 1 ),
    Description( "Controls the number of data points that lay between two labels" )
    ]
    public int NumberOfDataPointsBetweenLabels
    {
      get
      {
        return m_nNumberOfDataPointsBetweenLabels;
      }
      set
      {
        // Zero or negative input is stored as 1. A step below 1 would keep the label loops from
        // advancing.
        if( value < 1 )
        {
          m_nNumberOfDataPointsBetweenLabels = 1;
        }
        else
        {
          m_nNumberOfDataPointsBetweenLabels = value;
        }
      }
    }

    [
    Category( "Ticks" ),
    DefaultValue( 1 ),
    Description( "Controls the number of data points that lay between two data ticks" )
    ]
    public int NumberOfDataPointsBetweenTicks
    {
      get
      {
        return m_nNumberOfDataPointsBetweenTicks;
      }
      set
      {
        // Same clamp as the label setting, because this value becomes the major tick step.
        if( value < 1 )
        {
          m_nNumberOfDataPointsBetweenTicks = 1;
        }
        else
        {
          m_nNumberOfDataPointsBetweenTicks = value;
        }
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Calculates the text offset relative to the axis.
    /// </summary>
    /// <returns> The calculated text offset.</returns>
    private float CalcTextsOffset()
    {
      // Labels start half a unit off the axis. For example, with ticks on points, a visible outer
      // tick of length 2 and a non-Line axis of width 3, the offset is 0.5 + 2 + 1.5 = 4.
      float fOffset = 0.5f;

      // When points sit on ticks, the outer tick length is added so the label clears the tick.
      if( ! m_bDisplayDataPointsBetweenTicks )
      {
        if( m_Axis.m_OuterTickLineProps.CanRender() )
        {
          fOffset += m_Axis.m_fOuterTickLength;
        }
      }

      if( m_Axis.m_AxisStyle != AxisStyle.Line )
      {
        fOffset += m_Axis.m_fWidth / 2;
      }

      // These three predefined positions place text on the negative side, so the sign of the
      // offset is flipped.
      switch( m_Axis.m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
        case AxisPredefinedPosition.FrontBottom:
        case AxisPredefinedPosition.BottomRight:
          return -fOffset;

        default:
          return fOffset;
      }
    }

    #endregion

    #region Internal Methods

    /// <summary>
    ///  Calculates the MajorTicks ArrayList.
    /// </summary>
    internal override void CalculateMajorTicks()
    {
      // With 4 categories, the tick range is -0.5 to 3.5 when points sit between ticks, so ticks
      // land on unit boundaries. Otherwise it is 0 to 3, so ticks land on the points.
      if( m_bDisplayDataPointsBetweenTicks )
      {
        m_MajorTickCalc.SetRange( -0.5, m_nDimensionCount - 0.5 );
      }
      else
      {
        m_MajorTickCalc.SetRange( 0, m_nDimensionCount - 1 );
      }
      m_MajorTickCalc.SetStep( m_nNumberOfDataPointsBetweenTicks );

      m_MajorTickCalc.Calculate();
    }

    /// <summary>
    /// Calculates the Min and Max scale values according to the axis' orientation.
    /// </summary>
    internal override void CalculateMinMax()
    {
      // Both limits restart at zero because the range is rebuilt from the linked series on every
      // call.
      m_dMin = 0;
      m_dMax = 0;

      int nMostCategories = 0;
      // Orientation selects the count taken from each linked series, and the largest count wins.
      // Vertical uses levels, horizontal uses categories, and depth uses the chart's total series
      // count without checking linkage.
      switch( m_Axis.m_AxisOrientation )
      {
        case AxisOrientation.Vertical:
          TypedArrayList arrLinkedSeries;
          arrLinkedSeries = new TypedArrayList( typeof( int ) );
          m_Axis.m_Chart.Axes.GetAllSeriesForAxis( m_Axis.m_nAxisId, ref arrLinkedSeries );

          for( int i = 0; i < arrLinkedSeries.Count; i++ )
          {
            SeriesBase seriesOn = m_Axis.m_Chart.m_Series[ (int) arrLinkedSeries[ i ] ];
            if( nMostCategories < seriesOn.GetLevelsCount() )
              nMostCategories = seriesOn.GetLevelsCount();
          }
          break;

        case AxisOrientation.Horizontal:
          arrLinkedSeries = new TypedArrayList( typeof( int ) );
          m_Axis.m_Chart.Axes.GetAllSeriesForAxis( m_Axis.m_nAxisId, ref arrLinkedSeries );

          for( int i = 0; i < arrLinkedSeries.Count; i++ )
          {
            SeriesBase seriesOn = m_Axis.m_Chart.m_Series[ (int) arrLinkedSeries[ i ] ];
            if( nMostCategories < seriesOn.GetCategoriesCount() )
              nMostCategories = seriesOn.GetCategoriesCount();
          }
          break;

        case AxisOrientation.Depth:
          nMostCategories = m_Axis.m_Chart.Series.GetSeriesCount();
          break;
      }
      // For 5 categories the max is 4, or the range is -0.5 to 4.5 when points sit between ticks.
      // One category or none gives a fixed -0.5 to 0.5 whatever the flag, so the range never has
      // zero width.
      if( nMostCategories > 1 )
      {
        m_dMax = nMostCategories - 1;
        if( m_bDisplayDataPointsBetweenTicks )
        {
          m_dMax += 0.5;
          m_dMin -= 0.5;

        }
      }
      else
      {
        m_dMax = 0.5;
        m_dMin = -0.5;
      }
      // A count of zero makes both label loops draw nothing.
      m_nDimensionCount = nMostCategories;
    }

    /// <summary>
    /// Calculates the MinorTicks ArrayList.
    /// </summary>
    internal override void CalculateMinorTicks()
    {
      // Minor ticks are always computed by density here, with no manual branch.
      m_MinorTickCalc.SetDensity( m_nMinorTickCount );
      m_MinorTickCalc.Calculate();
    }

    /// <summary>
    /// Adjusts the minimal and maximal scale values of the axis according the scale symbol and inflate properties.
    /// </summary>
    internal override void InflateWithSeries()
    {
      // Each side is widened by the larger of the size-based inflate and the scale inflate
      // reported for the series. For example, a size inflate of 0.2 and a scale minimum of 0.3
      // lower the minimum by 0.3.
      InflateInfo info = new InflateInfo();
      GetInflateInfo( ref info );

      if( info.HasInflate() )
      {
        double dInflateScaleMin = 0.0;
        double dInflateScaleMax = 0.0;
        info.GetSizeMinMaxInflate( m_Axis, ref dInflateScaleMin, ref dInflateScaleMax );

        if( info.m_dScaleMin > dInflateScaleMin )
          dInflateScaleMin = info.m_dScaleMin;
        if( info.m_dScaleMax > dInflateScaleMax )
          dInflateScaleMax = info.m_dScaleMax;

        m_dMin -= dInflateScaleMin;
        m_dMax += dInflateScaleMax;
      }
    }

    /// <summary>
    /// Renders the axis' scale texts.
    /// </summary>
    /// <param name="scene"> The scene used for rendering. </param>
    internal override void RenderTexts( SceneGL scene )
    {
      ViewBase view = m_Axis.m_Chart.m_View;
      Vector text3Doffset = new Vector();

      // Labels are placed at indices 0, step, 2·step and so on, below the category count. When
      // GetTextOrigin returns false, that label is skipped.
      float fOffset = CalcTextsOffset();
      if( m_bAutoLabels )
      {
        for( int i = 0; i < m_nDimensionCount; i += m_nNumberOfDataPointsBetweenLabels )
        {
          if( m_Axis.GetTextOrigin( ref text3Doffset, i, i, fOffset ) )
            m_Axis.m_Text.Render( scene, view, text3Doffset, i.ToString() );
        }
      }
      else
      {
        TypedArrayList arrLabels = m_Axis.m_arrManualLabels;
        // Capping at the shorter of the manual list and the category count keeps the index inside
        // the list.
        int nMinCount = Math.Min( arrLabels.Count, m_nDimensionCount );
        for( int i = 0; i < nMinCount; i += m_nNumberOfDataPointsBetweenLabels )
        {
          if( m_Axis.GetTextOrigin( ref text3Doffset, i, i, fOffset ) )
            m_Axis.m_Text.Render( scene, view, text3Doffset, (string)arrLabels[ i ] );
        }
      }
    }

    /// <summary>
    /// Works like RenderTexts, but each 3D text origin is projected through the view to a 2D point
    /// and drawn with Render2D.
    /// </summary>
    internal override void RenderTexts2D( SceneGDI scene )
    {
      ViewBase view = m_Axis.m_Chart.m_View;
      Vector text3Doffset = new Vector();

      float fOffset = CalcTextsOffset();
      if( m_bAutoLabels )
      {
        for( int i = 0; i < m_nDimensionCount; i += m_nNumberOfDataPointsBetweenLabels )
        {
          if( m_Axis.GetTextOrigin( ref text3Doffset, i, i, fOffset ) )
            m_Axis.m_Text.Render2D( scene, view.Project( text3Doffset.x, text3Doffset.y ), i.ToString() );
        }
      }
      else
      {
        TypedArrayList arrLabels = m_Axis.m_arrManualLabels;
        int nMinCount = Math.Min( arrLabels.Count, m_nDimensionCount );
        for( int i = 0; i < nMinCount; i += m_nNumberOfDataPointsBetweenLabels )
        {
          if( m_Axis.GetTextOrigin( ref text3Doffset, i, i, fOffset ) )
            m_Axis.m_Text.Render2D( scene, view.Project( text3Doffset.x, text3Doffset.y ), (string)arrLabels[ i ] );
        }
      }
    }

    /// <summary>
    /// Updates the back pointers for scale item and parent items
    /// </summary>
    /// <param name="parent"> The parent for the scale item </param>
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      // Passes false for the origin flag and for both range modifiers. The numeric and logarithmic
      // scales set these from their properties in CalculateMajorTicks, but this scale never
      // changes them there.
      base.UpdateBackpointers( parent );
      m_MajorTickCalc.SetOrigin( false, 0 );
      m_MajorTickCalc.SetRangeModifiers( false, false );
    }

    #endregion
  }
}
