using System;
using System.Drawing;
using System.ComponentModel;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D.Shapes;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A high-low series: the area between a line of high values and a line of low values, filled with
	/// one appearance where the high value is above the low value and with another where it is below.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ClassInterfaceAttribute( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public class HighLowSeries : XYScatterSeries
	{
		internal FillEffect m_HighFillEffect;
		internal LineProperties m_HighBorder;
		internal FillEffect m_LowFillEffect;
		internal LineProperties m_LowBorder;
		internal DataSeries m_LowValues;
		internal int m_nDepthPercent = 50;

		/// <summary>
		/// Creates a new instance of the HighLowSeries class
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public HighLowSeries() : base()
		{
			this.m_Values.Name = "High Value";
			this.m_LowValues = new DataSeries( DataSeriesType.Double, "Low Value", DataSeriesMask.LowValues );
			this.m_HighFillEffect = new FillEffect();
			this.m_HighFillEffect.SetSolidColor( Color.Gray );
			this.m_LowFillEffect = new FillEffect();
			this.m_LowFillEffect.SetSolidColor( Color.Red );
			this.m_HighBorder = new LineProperties();
			this.m_LowBorder = new LineProperties();
		}

		/// <summary>
		/// Recreates all the Non serializable objects and fields for this series.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			if( m_PrevDataPoint == null )
				m_PrevDataPoint = new HighLowDataPoint();
			if( m_CurDataPoint == null )
				m_CurDataPoint = new HighLowDataPoint();
			if( m_NextDataPoint == null )
				m_NextDataPoint = new HighLowDataPoint();
			if( m_Segment == null )
				m_Segment = new HighLowSegment();
		}

		internal override int GetCategoriesCount()
		{
			return Math.Min( base.GetCategoriesCount(), m_LowValues.Count );
		}

		/// <summary>
		/// Gets the DataSeries for a given DataSeriesMask. The mask is used as a bitfield to select multiple data series.
		/// </summary>
		public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
		{
			DataSeriesCollection collection = base.GetDataSeries( included, excluded, forceAlign );
			if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.LowValues ) )
				collection.Add( this.LowValues );
			if( !collection.IsAligned() && forceAlign )
				collection.Align();
			return collection;
		}

		internal override string GetFormattedString( int index, string sFormatString )
		{
			if( sFormatString == null )
				return "";

			string formatString = sFormatString;
			ReplaceFormatCommandSeries( "<high>", m_Values, index, ref formatString );
			ReplaceFormatCommandSeries( "<low>", m_LowValues, index, ref formatString );

			return base.GetFormattedString( index, formatString );
		}

		internal override void GetInflateMinMax( Axis axis, InflateInfo info )
		{
			if( m_bInflateMargins )
			{
				info.Reset();
				info.InflateWithPercentDepth( axis, this, m_nDepthPercent );
			}
		}

		internal override object GetMaxValue( DimensionType DimType, int nAxisId )
		{
			if( DimType != DimensionType.YDimension )
				return base.GetMaxValue( DimType, nAxisId );

			object maxHigh = m_Values.GetMaxValueDbl();
			object maxLow = m_LowValues.GetMaxValueDbl();

			if( maxHigh == DBNull.Value || maxLow == DBNull.Value )
				return DBNull.Value;

			return ( CommonFunctions.ToDouble( maxHigh ) >= CommonFunctions.ToDouble( maxLow ) ) ? maxHigh : maxLow;
		}

		internal override object GetMinValue( DimensionType DimType, int nAxisId )
		{
			if( DimType != DimensionType.YDimension )
				return base.GetMinValue( DimType, nAxisId );

			object minHigh = m_Values.GetMinValueDbl();
			object minLow = m_LowValues.GetMinValueDbl();

			if( minHigh == DBNull.Value || minLow == DBNull.Value )
				return DBNull.Value;

			return ( CommonFunctions.ToDouble( minHigh ) <= CommonFunctions.ToDouble( minLow ) ) ? minHigh : minLow;
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.HighLow;
		}

		internal override string GetSeriesTypeStr()
		{
			return "High Low";
		}

		internal override void PopulateLegendSeries()
		{
			LegendDataItem legendItem = new LegendDataItem( m_sName, GetLegendMarkShape(), m_HighBorder, m_HighFillEffect );
			m_Chart.m_Legend.Data.Items.AddEx( legendItem );
		}

		internal override void Render( SceneGL scene, RenderPass rp )
		{
			this.RenderDataPointsAndSegments( scene, rp );
		}

		internal override void Render2D( SceneGDI scene, RenderPass rp )
		{
			this.RenderDataPointsAndSegments2D( scene, rp );
		}

		/// <summary>
		/// Gets the fraction of the segment where the high and low lines cross, or -1 when they don't.
		/// </summary>
		private float GetCrossingFraction()
		{
			float fDiff1 = m_CurDataPoint.m_fYEnd - m_CurDataPoint.m_fYBegin;
			float fDiff2 = m_NextDataPoint.m_fYEnd - m_NextDataPoint.m_fYBegin;

			if( ( fDiff1 > 0 && fDiff2 < 0 ) || ( fDiff1 < 0 && fDiff2 > 0 ) )
				return fDiff1 / ( fDiff1 - fDiff2 );

			return -1;
		}

		internal override void RenderSegment( SceneGL scene )
		{
			HighLowSegment segment = (HighLowSegment)m_Segment;

			// the depth is the same for all data points of the series
			m_CurDataPoint.CalculateZDimCoordinates();

			float x1 = m_CurDataPoint.GetXCenter();
			float x2 = m_NextDataPoint.GetXCenter();
			float fCross = GetCrossingFraction();

			foreach( float z in new float[] { m_CurDataPoint.m_fZBegin, m_CurDataPoint.m_fZEnd } )
			{
				if( fCross < 0 )
				{
					GLQuad quad = scene.Quad;
					quad.v1.SetXYZ( x1, m_CurDataPoint.m_fYBegin, z );
					quad.v2.SetXYZ( x2, m_NextDataPoint.m_fYBegin, z );
					quad.v3.SetXYZ( x2, m_NextDataPoint.m_fYEnd, z );
					quad.v4.SetXYZ( x1, m_CurDataPoint.m_fYEnd, z );
					scene.RenderPrimitive( quad, segment.m_CurDataPointFE, segment.m_CurDataPointLP );
				}
				else
				{
					float xc = x1 + ( x2 - x1 ) * fCross;
					float yc = m_CurDataPoint.m_fYEnd + ( m_NextDataPoint.m_fYEnd - m_CurDataPoint.m_fYEnd ) * fCross;
					GLTriangle triangle = scene.Triangle;

					triangle.v1.SetXYZ( x1, m_CurDataPoint.m_fYBegin, z );
					triangle.v2.SetXYZ( xc, yc, z );
					triangle.v3.SetXYZ( x1, m_CurDataPoint.m_fYEnd, z );
					scene.RenderPrimitive( triangle, segment.m_CurDataPointFE, segment.m_CurDataPointLP );

					triangle.v1.SetXYZ( xc, yc, z );
					triangle.v2.SetXYZ( x2, m_NextDataPoint.m_fYBegin, z );
					triangle.v3.SetXYZ( x2, m_NextDataPoint.m_fYEnd, z );
					scene.RenderPrimitive( triangle, segment.m_NextDataPointFE, segment.m_NextDataPointLP );
				}
			}
		}

		internal override void RenderSegment2D( SceneGDI scene, RenderPass rp )
		{
			HighLowSegment segment = (HighLowSegment)m_Segment;

			PointF high1 = scene.ModelScale( m_CurDataPoint.GetXCenter(), m_CurDataPoint.m_fYEnd );
			PointF low1 = scene.ModelScale( m_CurDataPoint.GetXCenter(), m_CurDataPoint.m_fYBegin );
			PointF high2 = scene.ModelScale( m_NextDataPoint.GetXCenter(), m_NextDataPoint.m_fYEnd );
			PointF low2 = scene.ModelScale( m_NextDataPoint.GetXCenter(), m_NextDataPoint.m_fYBegin );
			float fCross = GetCrossingFraction();

			if( fCross < 0 )
			{
				RenderPart2D( scene, rp, new PointF[] { low1, high1, high2, low2 }, segment.m_CurDataPointFE, segment.m_CurDataPointLP );
			}
			else
			{
				PointF cross = new PointF( high1.X + ( high2.X - high1.X ) * fCross, high1.Y + ( high2.Y - high1.Y ) * fCross );

				RenderPart2D( scene, rp, new PointF[] { low1, high1, cross, cross }, segment.m_CurDataPointFE, segment.m_CurDataPointLP );
				RenderPart2D( scene, rp, new PointF[] { cross, cross, high2, low2 }, segment.m_NextDataPointFE, segment.m_NextDataPointLP );
			}
		}

		/// <summary>
		/// Fills a part of the area between the high and low lines, then draws its high and low edges.
		/// arrPoints holds the low begin, high begin, high end and low end points of the part (a part
		/// that ends or begins where the lines cross repeats the crossing point).
		/// </summary>
		private void RenderPart2D( SceneGDI scene, RenderPass rp, PointF[] arrPoints, FillEffect fe, LineProperties lp )
		{
			Polygon polygon = scene.Polygon;
			polygon.m_arrPoints = arrPoints;
			polygon.SetRectFromPoints();

			if( rp == RenderPass.Shadow )
			{
				polygon.RenderShadow();
				return;
			}

			scene.ActivateFillEffect( fe );
			scene.ActivateLineProperties( null, 0 );
			polygon.Render();

			if( lp.CanRender() )
			{
				scene.ActivateFillEffect( null );
				scene.ActivateLineProperties( lp, 0 );

				// high edge
				scene.Line.v1 = arrPoints[ 1 ];
				scene.Line.v2 = arrPoints[ 2 ];
				scene.Line.Render();

				// low edge
				scene.Line.v1 = arrPoints[ 0 ];
				scene.Line.v2 = arrPoints[ 3 ];
				scene.Line.Render();
			}
		}

		internal override void SetDataSeries( DataSeriesCollection col )
		{
			base.SetDataSeries( col );

			foreach( DataSeries ds in col )
			{
				if( ds.m_DataSeriesMask == DataSeriesMask.LowValues )
					LowValues = ds;
			}
		}

		#region Properties

		[Category( "Options" ), DefaultValue( 50 )]
		[Description( "Controls the depth of the high low area in percents of the series depth." )]
		public int DepthPercent
		{
			get { return m_nDepthPercent; }
			set { m_nDepthPercent = value; }
		}

		[Category( "Series Appearance" )]
		[Description( "The border of the area where the high values are above the low values." )]
		public LineProperties HighBorder
		{
			get { return m_HighBorder; }
			set { m_HighBorder = value; }
		}

		[Category( "Series Appearance" )]
		[Description( "The fill effect of the area where the high values are above the low values." )]
		public FillEffect HighFillEffect
		{
			get { return m_HighFillEffect; }
			set { m_HighFillEffect = value; }
		}

		[Category( "Data Series" )]
		[Description( "data series holding the high values." )]
		public DataSeries HighValues
		{
			get { return m_Values; }
			set
			{
				DataSeries.ReplaceDataSeries( this, ref m_Values, value );
				new ReflectorReplicator().UpdateBackpointers( this, this );
			}
		}

		[Category( "Series Appearance" )]
		[Description( "The border of the area where the high values are below the low values." )]
		public LineProperties LowBorder
		{
			get { return m_LowBorder; }
			set { m_LowBorder = value; }
		}

		[Category( "Series Appearance" )]
		[Description( "The fill effect of the area where the high values are below the low values." )]
		public FillEffect LowFillEffect
		{
			get { return m_LowFillEffect; }
			set { m_LowFillEffect = value; }
		}

		[Category( "Data Series" )]
		[Description( "data series holding the low values." )]
		public DataSeries LowValues
		{
			get { return m_LowValues; }
			set
			{
				DataSeries.ReplaceDataSeries( this, ref m_LowValues, value );
				new ReflectorReplicator().UpdateBackpointers( this, this );
			}
		}

		#endregion
	}
}
