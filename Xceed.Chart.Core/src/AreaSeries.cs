namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;

	using Xceed.Chart.Utilities;
	using Xceed.Chart.GraphicsCore;
	using Xceed.Chart.GraphicsGL;
	using Xceed.Chart.Graphics2D.Shapes;
	using Xceed.Chart.Standard;


	[ Serializable ]
	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	public class AreaSeries : XYScatterSeries
	{
		#region Data Members

		[ NonSerialized ] [ ChildField ]
		internal AreaGroup			m_AreaGroup;

		internal		int			m_nDepthPercent;

		#region Origin Group

		internal		bool		m_bUseOrigin;
		internal		double		m_dOrigin;

		#endregion

		#region MultiAreaMode Group

		internal		MultiAreaMode	m_MultiAreaMode;
		[ NonSerialized ]
		internal		int				m_nAreaIndexInGroup;

		#endregion

		#region Series Appearance

		internal		FillEffect		m_AreaFillEffect;
		internal		LineProperties	m_AreaBorder;

		#endregion

		#endregion

		#region PUBLIC METHODS: Constructors

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public AreaSeries()
		{
			this.m_nDepthPercent = 50;
			this.m_bUseOrigin = true;
			this.m_dOrigin = 0;
			this.m_MultiAreaMode = MultiAreaMode.Series;
			this.m_AreaFillEffect = new FillEffect();
			this.m_AreaFillEffect.SetSolidColor( Color.Red );
			this.m_AreaBorder = new LineProperties();
		}

		#endregion

		#region OVERRIDDEN METHODS: CreateNonSerializedObjects

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();

			if ( m_AreaGroup == null )
				m_AreaGroup = new AreaGroup();

			if ( m_PrevDataPoint == null )
				m_PrevDataPoint = new AreaDataPoint();

			if ( m_CurDataPoint == null )
				m_CurDataPoint = new AreaDataPoint();

			if ( m_NextDataPoint == null )
				m_NextDataPoint = new AreaDataPoint();

			if ( m_Segment == null )
				m_Segment = new Segment();
		}

		#endregion

		#region OVERRIDDEN METHODS: GetInflateMinMax / GetLegendMarkShape / GetMaxValue / GetMinValue

		internal override void GetInflateMinMax( Axis axis, InflateInfo info )
		{
			if ( !m_bInflateMargins )
				return;

			info.Reset();
			info.InflateWithPercentDepth( axis, this, m_nDepthPercent );
		}

		internal override LegendMarkShape GetLegendMarkShape()
		{
			return ( LegendMarkShape.Rectangle );
		}

		internal override object GetMaxValue( DimensionType DimType, int nAxisId )
		{
			if ( DimType != DimensionType.YDimension )
				return base.GetMaxValue( DimType, nAxisId );

			StackGroup stGroup = m_AreaGroup.m_StackGroup;
			if ( stGroup.m_StackMode != StackMode.None )
				return ( stGroup.GetAbsMaxValue() );

			object oValue = stGroup.GetMaxValue();
			if ( oValue != DBNull.Value && m_bUseOrigin && m_dOrigin > CommonFunctions.ToDouble( oValue ) )
				oValue = m_dOrigin;
			return ( oValue );
		}

		internal override object GetMinValue( DimensionType DimType, int nAxisId )
		{
			if ( DimType != DimensionType.YDimension )
				return base.GetMinValue( DimType, nAxisId );

			StackGroup stGroup = m_AreaGroup.m_StackGroup;
			if ( stGroup.m_StackMode != StackMode.None )
				return ( stGroup.GetAbsMinValue() );

			object oValue = stGroup.GetMinValue();
			if ( oValue != DBNull.Value && m_bUseOrigin && m_dOrigin < CommonFunctions.ToDouble( oValue ) )
				oValue = m_dOrigin;
			return ( oValue );
		}

		#endregion

		#region INTERNAL METHODS: GetSeriesIndex / GetSeriesSpan / GetSeriesType

		internal override int GetSeriesIndex()
		{
			if ( this.MultiAreaMode == MultiAreaMode.Series )
				return( base.GetSeriesIndex() );

			for ( int i = this.m_SeriesCollection.GetIndexFromSeries( this ) -1; i >=0; i --)
			{
				SeriesBase prevSerieBase = this.m_SeriesCollection[ i ];
				if ( prevSerieBase.GetSeriesType() == SeriesType.Area )
				{
					AreaSeries areaSerie = (AreaSeries)prevSerieBase;
					if ( areaSerie.MultiAreaMode == MultiAreaMode.Series )
						return( areaSerie.GetSeriesIndex() );
				}
			}
			return( -1 );
		}

		internal override int GetSeriesSpan()
		{	// Stacked areas are rendered in the depth row of the preceding area series
			// with MultiAreaMode set to Series.
			if ( m_MultiAreaMode != MultiAreaMode.Series )
				return( 0 );

			if ( !this.m_AreaGroup.IsGroupVisible() )
				return( 0 );

			return ( 1 );
		}

		internal override SeriesType GetSeriesType()
		{
			return( SeriesType.Area );
		}

		internal override string GetSeriesTypeStr()
		{
			return ( "Area" );
		}

		#endregion

		#region OVERRIDDEN METHODS: PopulateLegendSeries

		internal override void PopulateLegendSeries()
		{
			LegendDataItem legendItem = new LegendDataItem( m_sName, GetLegendMarkShape(), m_AreaBorder, m_AreaFillEffect );

			m_Chart.m_Legend.Data.Items.AddEx( legendItem );
		}

		#endregion

		#region OVERRIDDEN METHODS: PrepareForRender / Render / RenderSegment

		internal override void PrepareForRender()
		{
			base.PrepareForRender();

			// Rebuild the Area Group
			m_AreaGroup.Rebuild( this, m_Chart.Series, ref m_nAreaIndexInGroup );
		}

		internal override void Render( SceneGL scene, RenderPass rp )
		{
			this.RenderDataPointsAndSegments( scene, rp );
		}

		internal override void Render2D( SceneGDI scene, RenderPass rp )
		{
			this.RenderDataPointsAndSegments2D( scene, rp );
		}

		internal override void RenderSegment( SceneGL scene )
		{
			// the depth is the same for all data points of the series
			m_CurDataPoint.CalculateZDimCoordinates();

			float x1 = m_CurDataPoint.GetXCenter();
			float x2 = m_NextDataPoint.GetXCenter();
			float fZBegin = m_CurDataPoint.m_fZBegin;
			float fZEnd = m_CurDataPoint.m_fZEnd;
			GLQuad quad = scene.Quad;

			// front and back sides
			foreach ( float z in new float[] { fZBegin, fZEnd } )
			{
				quad.v1.SetXYZ( x1, m_CurDataPoint.m_fYBegin, z );
				quad.v2.SetXYZ( x2, m_NextDataPoint.m_fYBegin, z );
				quad.v3.SetXYZ( x2, m_NextDataPoint.m_fYEnd, z );
				quad.v4.SetXYZ( x1, m_CurDataPoint.m_fYEnd, z );
				scene.RenderPrimitive( quad, m_Segment.m_FillEffect, m_Segment.m_LineProps );
			}

			// top side
			quad.v1.SetXYZ( x1, m_CurDataPoint.m_fYEnd, fZBegin );
			quad.v2.SetXYZ( x2, m_NextDataPoint.m_fYEnd, fZBegin );
			quad.v3.SetXYZ( x2, m_NextDataPoint.m_fYEnd, fZEnd );
			quad.v4.SetXYZ( x1, m_CurDataPoint.m_fYEnd, fZEnd );
			scene.RenderPrimitive( quad, m_Segment.m_FillEffect, m_Segment.m_LineProps );
		}

		internal override void RenderSegment2D( SceneGDI scene, RenderPass rp )
		{
			float x1 = scene.ModelScaleX( m_CurDataPoint.GetXCenter() );
			float x2 = scene.ModelScaleX( m_NextDataPoint.GetXCenter() );
			float y1End = scene.ModelScaleY( m_CurDataPoint.m_fYEnd );
			float y2End = scene.ModelScaleY( m_NextDataPoint.m_fYEnd );

			Polygon polygon = scene.Polygon;
			polygon.m_arrPoints = new PointF[ 4 ] {
				new PointF( x1, scene.ModelScaleY( m_CurDataPoint.m_fYBegin ) ),
				new PointF( x1, y1End ),
				new PointF( x2, y2End ),
				new PointF( x2, scene.ModelScaleY( m_NextDataPoint.m_fYBegin ) ) };
			polygon.SetRectFromPoints();

			if ( rp == RenderPass.Shadow )
			{
				polygon.RenderShadow();
				return;
			}

			// fill the area without border, then draw its top edge
			scene.ActivateFillEffect( m_Segment.m_FillEffect );
			scene.ActivateLineProperties( null, 0 );
			polygon.Render();

			if ( m_Segment.m_LineProps.CanRender() )
			{
				scene.ActivateFillEffect( null );
				scene.ActivateLineProperties( m_Segment.m_LineProps, 0 );
				scene.Line.v1 = new PointF( x1, y1End );
				scene.Line.v2 = new PointF( x2, y2End );
				scene.Line.Render();
			}
		}

		#endregion

		#region PUBLIC PROPERTIES: Options

		[ Category( "Options" ), DefaultValue( 50 ) ]
		[ Description("Controls the depth of the area in percents of the series depth.") ]
		public int DepthPercent
		{
			get { return m_nDepthPercent; }
			set { m_nDepthPercent = value; }
		}

		[ Category( "Options" ), DefaultValue( true ) ]
		[ Description("Controls the usage of an area origin value.") ]
		public bool UseOrigin
		{
			get { return m_bUseOrigin; }
			set { m_bUseOrigin = value; }
		}

		[ Category( "Options" ), DefaultValue( 0.0 ) ]
		[ Description("Controls the area origin value.") ]
		public double Origin
		{
			get { return m_dOrigin; }
			set { m_dOrigin = value; }
		}

		#endregion

		#region PUBLIC PROPERTIES: MultiAreaMode Group

		[ Category( "Options" ), DefaultValue( MultiAreaMode.Series ) ]
		[ Description("Controls the multi area mode of the area series." ) ]
		public MultiAreaMode MultiAreaMode
		{
			get { return m_MultiAreaMode; }
			set { 
				if ( value == MultiAreaMode.Stacked ||
					 value == MultiAreaMode.StackedPercent )
				{
					int i = this.m_SeriesCollection.GetIndexFromSeries(this);
					int nPrevSeriesIndex = this.m_SeriesCollection.GetPrevFromType( SeriesType.Area, i);
					while ( nPrevSeriesIndex != -1 )
					{
						if ( ((AreaSeries)this.m_SeriesCollection[nPrevSeriesIndex]).MultiAreaMode == MultiAreaMode.Series )
							break;

						nPrevSeriesIndex = this.m_SeriesCollection.GetPrevFromType( SeriesType.Area, nPrevSeriesIndex);
					}
					if ( nPrevSeriesIndex == -1 )
						throw new Exception("Preceding series of type AreaSeries with MultiAreaMode set to Series was not found in the series collection");
				}
				m_MultiAreaMode = value; 
			}
		}

		#endregion

		#region PUBLIC PROPERTIES: Series Appearance

		[ Category( "Series Appearance" ) ]
		[ Description( "Controls the fill effect applied on the area." ) ]
		public FillEffect AreaFillEffect
		{
			get { return m_AreaFillEffect; }
			set { m_AreaFillEffect = value; }
		}

		[ Category( "Series Appearance" ) ]
		[ Description( "Controls the appearance of the area border." ) ]
		public LineProperties AreaBorder
		{
			get { return m_AreaBorder; }
			set { m_AreaBorder = value; }
		}

		#endregion
	}
}
