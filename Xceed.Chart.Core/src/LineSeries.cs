/*
 * A chart series that draws data as a line, tape, tube or ellipsoid, with optional custom Z
 * positions. Line series that follow one in Series mode join a shared LineGroup, which overlays,
 * stacks or percent-stacks them. PrepareForRender rebuilds that group from the chart's series each
 * time; this sets the stack mode and this series' index in the group, which the LineDataPoint
 * objects and the label formatting rely on. The Y range is taken from the stack group and the Z
 * range from the Z values. Segments are drawn through a 3D scene in RenderSegment and through a 2D
 * scene in RenderSegment2D.
 */
namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;

	using Xceed.Chart.Utilities;
	using Xceed.Chart.GraphicsCore;
	using Xceed.Chart.GraphicsGL;
	using Xceed.Chart.Graphics2D;
	using Xceed.Chart.Standard;


	[ Serializable ]
	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	public class LineSeries : XYScatterSeries
	{
		#region Data Members

		
		/// <summary>
		/// Created in CreateNonSerializedObjects and refilled by every PrepareForRender;
		/// LineDataPoint reads its stack mode and sums.
		/// </summary>
		[ NonSerialized ] [ ChildField ]
		internal LineGroup			m_LineGroup;

		#region LineStyle Group

		internal		LineSeriesStyle	m_LineStyle;
		internal		float		m_fLineWidth;
		/// <summary>
		/// Percent used for the Z thickness in LineDataPoint and for the depth inflate, but only
		/// when UseZValues is off.
		/// </summary>
		internal		int			m_nDepthPercent;

		#endregion

		#region MultiLineMode Group

		internal		MultiLineMode	m_MultiLineMode;
		/// <summary>
		/// This series' position in the group's series list, written by LineGroup.Rebuild; stacked
		/// sums cover the lines before it.
		/// </summary>
		[ NonSerialized ]
		internal		int				m_nLineIndexInGroup;

		#endregion

		#region Z Value Series group
		
		internal		bool		m_bUseZValues;
		internal		DataSeries	m_ZValues;


		#endregion

		#region Series Appearance

		internal		FillEffect		m_LineFillEffect;
		internal		LineProperties	m_LineBorder;

		#endregion

		#endregion

		#region PUBLIC METHODS: Constructors

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public LineSeries()
		{
			this.LineStyle = LineSeriesStyle.Line;
			this.m_nDepthPercent = 50;
			this.m_fLineWidth = 1.0f;
			this.m_MultiLineMode = MultiLineMode.Series;
			// Created empty so that AddXYZ can append to it at once.
			this.m_ZValues = new DataSeries( DataSeriesType.Double, "Z Value", DataSeriesMask.ZValues );
			this.m_LineFillEffect = new FillEffect();
			this.m_LineFillEffect.SetSolidColor( Color.Red );
			this.m_LineBorder = new LineProperties();
		}

		#endregion

		#region PUBLIC METHODS: AddXYZ

		/// <summary>
		/// Appends the values in step, Y first, so index i of each series describes the same point.
		/// </summary>
		public void AddXYZ( double y, double x, double z )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
		}

		public void AddXYZ( double y, double x, double z, string label )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
			m_Labels.Add( label );
		}

		/// <summary>
		/// A null fill effect is skipped, so the per-point fill list can end up shorter than the
		/// values.
		/// </summary>
		public void AddXYZ( double y, double x, double z, string label, FillEffect pointFE )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
			m_Labels.Add( label );
			if ( pointFE != null )
				m_Appearance.FillEffects.Add( pointFE );
		}

		public void AddXYZ( double y, double x, double z, string label, FillEffect pointFE, LineProperties pointBorder )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
			m_Labels.Add( label );
			if ( pointFE != null )
				m_Appearance.FillEffects.Add( pointFE );
			if ( pointBorder != null )
				m_Appearance.LineProperties.Add( pointBorder );
		}

		#endregion

		#region OVERRIDDEN METHODS: CreateNonSerializedObjects

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();

			// Each object is created only if missing, so repeated calls keep existing ones; all
			// three points are LineDataPoint, so they use the line stacking rules.
			if ( m_LineGroup == null )
				m_LineGroup = new LineGroup();

			if ( m_PrevDataPoint == null )
				m_PrevDataPoint = new LineDataPoint();

			if ( m_CurDataPoint == null )
				m_CurDataPoint = new LineDataPoint();

			if ( m_NextDataPoint == null )
				m_NextDataPoint = new LineDataPoint();

			if ( m_Segment == null )
				m_Segment = new Segment();
		}

		#endregion

		#region OVERRIDDEN METHODS: GetCategoriesCount / GetDataSeries  / GetEqualMinMaxInflate / GetFormattedString / GetInflateMinMax

		/// <summary>
		/// With Z values on, a shorter Z series caps the count: 10 Y/X values and 8 Z values give 8
		/// categories.
		/// </summary>
		internal override int GetCategoriesCount()
		{
			int nCount = base.GetCategoriesCount();
			if ( this.m_bUseZValues )
				nCount = Math.Min( nCount, this.ZValues.Count );
			return nCount;
		}

		/// <summary>
		/// Alignment runs after Z is added, so it covers all the series returned.
		/// </summary>
		public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
		{
			DataSeriesCollection dsCol = base.GetDataSeries( included, excluded, forceAlign);
			if ( IsDataSeriesIncluded( included, excluded, DataSeriesMask.ZValues ) )
				dsCol.Add( this.ZValues );
			if ( !dsCol.IsAligned() && forceAlign )
				dsCol.Align();
			
			return dsCol;		
		}

		/// <summary>
		/// For a flat range of 5..5, Series and Overlaped give 4..6 and Stacked gives 5..6;
		/// StackedPercent leaves it unchanged.
		/// </summary>
		internal override void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
		{
			switch ( m_MultiLineMode )
			{
				case ( MultiLineMode.Series ):
				case ( MultiLineMode.Overlaped ):
					rMin--; rMax++;
					break;
				case ( MultiLineMode.Stacked ):
					rMax++;
					break;
			}
		}

		/// <summary>
		/// The total, percent and cumulative placeholders are filled only when the group holds more
		/// than one series. The sums follow the sign of the value: a value of 3 with a positive
		/// category sum of 5 gives a percent of 0.6, and a preceding positive sum of 2 gives a
		/// cumulative of 5.
		/// </summary>
		internal override string GetFormattedString(int index, string sFormatString)
		{
			if ( sFormatString == null )
				return "";

			StackGroup stGroup = m_LineGroup.m_StackGroup;
			string sTempFormatString = sFormatString;

			if ( stGroup.m_arrSeries.Count > 1 )
			{
				double dPos = 0, dNeg = 0, dVal = CommonFunctions.ToDouble( m_Values.GetValueForIndex( index ) );
				stGroup.GetPosNegSumForCategory( index, ref dPos, ref dNeg );
				double dTotal = dVal >= 0 ? dPos : dNeg;
				double dPercent = ( dTotal != 0 ) ? dVal / dTotal : 0;

				stGroup.GetPosNegSumForCategoryUptoIndex( index, m_nLineIndexInGroup, ref dPos, ref dNeg );
				double dCumulative = dVal >= 0 ? dPos : dNeg;
				dCumulative += dVal;

				ReplaceFormatCommandValue( "<total>", dTotal, m_TotalValueFormat, ref sTempFormatString);
				ReplaceFormatCommandValue( "<percent>", dPercent, m_PercentValueFormat, ref sTempFormatString);
				ReplaceFormatCommandValue( "<cumulative>", dCumulative, m_CumulativeValueFormat, ref sTempFormatString);
			}

			// The Z placeholder is replaced in every case; the base replaces the rest.
			ReplaceFormatCommandSeries( "<zvalue>", m_ZValues, index, ref sTempFormatString);	
			return base.GetFormattedString(index, sTempFormatString);
		}


		/// <summary>
		/// Markers inflate the axis by their size, and depth too unless their depth is automatic.
		/// Non-flat styles add depth: half the line width with Z values, otherwise DepthPercent of
		/// the series depth.
		/// </summary>
		internal override void GetInflateMinMax( Axis axis, InflateInfo info )
		{
			if ( !m_bInflateMargins )
				return;

			info.Reset();

			if ( m_Markers.m_bVisible )
			{
				info.InflateWithSizeWidth(axis, m_Markers.m_fWidth);
				info.InflateWithSizeHeight(axis, m_Markers.m_fHeight);
				if (!m_Markers.AutoDepth)
					info.InflateWithSizeDepth( axis, m_Markers.m_fDepth);
			}

			if ( m_LineStyle != LineSeriesStyle.Line )
			{
				if ( m_bUseZValues )
					info.InflateWithSizeDepth( axis, m_fLineWidth / 2.0f);
				else
					info.InflateWithPercentDepth(axis, this, m_nDepthPercent);
			}
		}

		#endregion

		#region OVERRIDDEN METHODS: GetLegendLineInfo / GetLegendMarkShape

		/// <summary>
		/// Flat lines, or any style with visible markers, show the current point's line properties
		/// in the legend.
		/// </summary>
		internal override void GetLegendLineInfo( out LineProperties lp )
		{
			if ( this.m_LineStyle == LineSeriesStyle.Line || this.m_Markers.Visible )
				lp = m_CurDataPoint.m_LineProps;
			else
				base.GetLegendLineInfo( out lp );
		}

		internal override LegendMarkShape GetLegendMarkShape()
		{
			if ( this.m_Markers.m_bVisible )
				return ( SeriesBase.GetShapeFromPointStyle( this.m_Markers.m_Style ) );
			else
			{
				if ( this.m_LineStyle == LineSeriesStyle.Line )
					return ( LegendMarkShape.None );
				else
					return ( LegendMarkShape.Rectangle );
			}
				
		}

		#endregion

		#region INTERNAL METHODS: GetLineDepth / GetMaxValue / GetMinValue / GetSeriesIndex / GetSeriesSpan / GetSeriesType

		/// <summary>
		/// Reads the current point's Z size, so it holds a value only after that point has been
		/// calculated.
		/// </summary>
		internal float GetLineDepth()
		{
			return ( m_CurDataPoint.GetAbsZSize());
		}

		/// <summary>
		/// Y comes from the stack group, so stacked totals set the range; Z is 0 unless custom Z
		/// values are used.
		/// </summary>
		internal override object GetMaxValue( DimensionType DimType, int nAxisId )
		{
			if ( DimType == DimensionType.YDimension )
				return ( m_LineGroup.m_StackGroup.GetMaxValue() );
			else if ( DimType == DimensionType.ZDimension )
			{
				if ( this.m_bUseZValues )
					return ( m_ZValues.GetMaxValueDbl() );
				else
					return ( 0 );
			}
			else
				return base.GetMaxValue( DimType, nAxisId );
		}

		internal override object GetMinValue( DimensionType DimType, int nAxisId )
		{
			if ( DimType == DimensionType.YDimension )
				return ( m_LineGroup.m_StackGroup.GetMinValue() );
			else if ( DimType == DimensionType.ZDimension )
			{
				if ( this.m_bUseZValues )
					return ( m_ZValues.GetMinValueDbl() );
				else
					return ( 0 );
			}
			else
				return base.GetMinValue( DimType, nAxisId );
		}


		/// <summary>
		/// Lines not in Series mode use the index of the nearest preceding Series-mode line, so
		/// they share its depth slot; if there is none the result is -1.
		/// </summary>
		internal override int GetSeriesIndex()
		{
			if ( this.MultiLineMode == MultiLineMode.Series )
				return( base.GetSeriesIndex() );
			
			for ( int i = this.m_SeriesCollection.GetIndexFromSeries( this ) -1; i >=0; i --)
			{
				SeriesBase prevSerieBase = this.m_SeriesCollection[ i ];
				if ( prevSerieBase.GetSeriesType() == SeriesType.Line )
				{
					LineSeries lineSerie = (LineSeries)prevSerieBase;
					if ( lineSerie.MultiLineMode == MultiLineMode.Series )
						return( lineSerie.GetSeriesIndex() );
				}
					
			}
			return( -1 );
		}
									   
		internal override int GetSeriesSpan()
		{	// All Multiline series have to be rendered at once when series preceeding has
			// the line MultiLineMode set to LineMultiLine.Series
			if ( m_MultiLineMode != MultiLineMode.Series )
				return( 0 );

			// Do not take into account the series if the line group is not visible
			if ( !this.m_LineGroup.IsGroupVisible() )
				return( 0 );

			return ( 1 );
		}
		
		internal override SeriesType GetSeriesType()
		{
			return( SeriesType.Line );		
		}

		internal override string GetSeriesTypeStr()
		{
			return ( "Line" );
		}

		#endregion

		#region OVERRIDDEN METHODS: HasLegendLine/PopulateLegendSeries

		internal override bool HasLegendLine()
		{
			return (this.m_LineStyle == LineSeriesStyle.Line);
		}

		internal override void PopulateLegendSeries()
		{
			LegendDataItem legendItem = new LegendDataItem();
			legendItem.Text = m_sName;
			legendItem.MarkShape = this.GetLegendMarkShape();
			if ( this.m_Markers.m_bVisible )
			{
				legendItem.m_MarkLineProps = this.m_Markers.Border;
				legendItem.m_MarkFillEffect = this.m_Markers.FillEffect;
				legendItem.m_LineProps = this.m_LineBorder;
			}
			else
			{
				switch ( m_LineStyle )
				{
					case LineSeriesStyle.Line:
						legendItem.m_LineProps = this.m_LineBorder;
						break;
					case LineSeriesStyle.Tape:
					case LineSeriesStyle.Tube:
					case LineSeriesStyle.Ellipsoid:
						legendItem.m_LineProps = new LineProperties( 0, Color.Black );
						break;
				}
				legendItem.m_MarkLineProps = this.m_LineBorder;
				legendItem.m_MarkFillEffect = this.m_LineFillEffect;
			}

			m_Chart.m_Legend.Data.Items.AddEx( legendItem );
		}

		#endregion

		#region OVERRIDDEN METHODS: LineSeries - PrepareForRender / Render / RenderDataPoint / RenderSegment / GetLineDepth

		/// <summary>
		/// The base preparation runs first, then the group is rebuilt from the chart's current
		/// series list.
		/// </summary>
		internal override void PrepareForRender()
		{
			// Do base class preparation
			base.PrepareForRender();

			// Rebuild the Line Group
			m_LineGroup.Rebuild( this, m_Chart.Series, ref m_nLineIndexInGroup );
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
		/// In the main pass of the flat style, draws a point as wide as the line at the point's
		/// centre.
		/// </summary>
		internal override void RenderDataPoint( SceneGL scene )
		{
			if ( m_LineStyle == LineSeriesStyle.Line &&  m_RenderPass == RenderPass.Main &&
				m_CurDataPoint.m_LineProps.CanRender() )
			{
				m_CurDataPoint.GetCenter( ref scene.Point.v );
				scene.Point.PointSize = (float)m_CurDataPoint.m_LineProps.Width;
				scene.Point.RenderBorder();
			}
		}

		/// <summary>
		/// Tape draws a two-sided quad between the two points' Y ends, spanning Z ± half the line
		/// depth (a depth of 4 gives ±2). Tube and Ellipsoid draw a cylinder or sphere whose radius
		/// is the line depth and whose length is the distance between the centres, between
		/// BeginTransform and EndTransform.
		/// </summary>
		internal override void RenderSegment( SceneGL scene )
		{
			float fLen = 0.0f, fRadius = 0.0f;
			Vector v1 = new Vector(), v2 = new Vector(), dif = new Vector();

			switch ( m_LineStyle )
			{
				case LineSeriesStyle.Line:
					// Render Main pass
					if ( m_RenderPass == RenderPass.Main && m_Segment.m_LineProps.CanRender() )
					{
						m_CurDataPoint.GetCenter( ref scene.Line.v1 );
						m_NextDataPoint.GetCenter( ref scene.Line.v2 );

						scene.ActivateLineProperties( m_Segment.m_LineProps );
						scene.Line.RenderBorder();
					}
					break;
				case LineSeriesStyle.Tape:
					fRadius = this.GetLineDepth()/2;
					GL2SidedQuad quad = scene.Quad2S; 
					quad.v1.SetXYZ( m_CurDataPoint.GetXCenter(), m_CurDataPoint.m_fYEnd, m_CurDataPoint.GetZCenter() - fRadius);
					quad.v2.SetXYZ( m_CurDataPoint.GetXCenter(), m_CurDataPoint.m_fYEnd, m_CurDataPoint.GetZCenter() + fRadius);
					quad.v3.SetXYZ( m_NextDataPoint.GetXCenter(), m_NextDataPoint.m_fYEnd, m_NextDataPoint.GetZCenter() + fRadius);
					quad.v4.SetXYZ( m_NextDataPoint.GetXCenter(), m_NextDataPoint.m_fYEnd, m_NextDataPoint.GetZCenter() - fRadius);
					scene.RenderPrimitive( quad, m_Segment.m_FillEffect, m_Segment.m_LineProps );
					break;
				case LineSeriesStyle.Tube:
					fRadius = this.GetLineDepth();
					m_CurDataPoint.GetCenter( ref v1  );
					m_NextDataPoint.GetCenter( ref v2 );
					dif.Subtract( ref v1, ref v2);
					fLen = dif.GetLength();
					
					scene.BeginTransform();
					scene.Cylinder.Center.SetXYZ( 0, 0, 0);
					scene.Cylinder.Dimensions.SetXYZ( fRadius, fLen, fRadius );
					scene.RenderPrimitive( scene.Cylinder, m_Segment.m_FillEffect, m_Segment.m_LineProps);
					scene.EndTransform();
					break;
				case LineSeriesStyle.Ellipsoid:
					fRadius = this.GetLineDepth();
					m_CurDataPoint.GetCenter( ref v1  );
					m_NextDataPoint.GetCenter( ref v2 );
					dif.Subtract( ref v1, ref v2);
					fLen = dif.GetLength();
					
					scene.BeginTransform();
					scene.Sphere.Center.SetXYZ( 0, 0, 0);
					scene.Sphere.Dimensions.SetXYZ( fRadius, fLen, fRadius );
					scene.RenderPrimitive( scene.Sphere, m_Segment.m_FillEffect, m_Segment.m_LineProps);
					scene.EndTransform();
					break;
			}
		}

		/// <summary>
		/// Line and Tape draw a plain 2D line and skip it when the border cannot render; Tube and
		/// Ellipsoid draw a rotated shape.
		/// </summary>
		internal override void RenderSegment2D( SceneGDI scene, RenderPass rp )
		{
			switch ( this.m_LineStyle )
			{
				case ( LineSeriesStyle.Line ):
				case ( LineSeriesStyle.Tape ):
					// No need to Render the segment if no LineBorder has been specified.
					if ( !m_Segment.m_LineProps.CanRender() )
						return;

					// Set the line to the segment's position.
					scene.Line.v1 = scene.ModelScaleNR( m_CurDataPoint.GetXCenter(), m_CurDataPoint.GetYCenter() );
					scene.Line.v2 = scene.ModelScaleNR( m_NextDataPoint.GetXCenter(), m_NextDataPoint.GetYCenter() );

					// Render the main pass.
					if ( rp != RenderPass.Shadow )
					{
						// Activate the Line properties
						scene.ActivateLineProperties( m_Segment.m_LineProps, 0 );
						// Round caps apply only to lines wider than 1.
						if ( m_Segment.m_LineProps.Width > 1 )
						{
							// Set the cap style to round for the segment.
							Pen Pen = scene.m_ActivePen.PrimaryPen; 
							Pen.StartCap = System.Drawing.Drawing2D.LineCap.Round; 
							Pen.EndCap = System.Drawing.Drawing2D.LineCap.Round; 
						}
	
						// Render the line without activating its properties.
						scene.Line.Render();
					}
					// Render the shadow pass.
					else
						scene.Line.RenderShadow( m_Segment.m_LineProps );

					break;
				case ( LineSeriesStyle.Tube ):
					this.RenderRotatedSegment2D( scene, scene.Rectangle, rp );
					break;
				case ( LineSeriesStyle.Ellipsoid ):
					this.RenderRotatedSegment2D( scene, scene.Ellipse, rp );
					break;
			}
		}

		// Renders the segment as the shape (a rectangle for tubes, an ellipse for ellipsoids) laid
		// along the line from the current to the next data point, LineWidth thick.
		internal void RenderRotatedSegment2D( SceneGDI scene, Xceed.Chart.Graphics2D.Shapes.ShapeBase shape, RenderPass rp )
		{
			// A segment from (0,0) to (3,4) gives a length of 5 and an angle of about 53.13°. The
			// thickness is LineWidth scaled by the model; the graphics transform is saved and then
			// restored.
			PointF ptBegin = scene.ModelScaleNR( m_CurDataPoint.GetXCenter(), m_CurDataPoint.GetYCenter() );
			PointF ptEnd = scene.ModelScaleNR( m_NextDataPoint.GetXCenter(), m_NextDataPoint.GetYCenter() );
			float fDX = ptEnd.X - ptBegin.X;
			float fDY = ptEnd.Y - ptBegin.Y;
			float fLength = (float)Math.Sqrt( fDX * fDX + fDY * fDY );
			float fThickness = Math.Abs( scene.ModelScaleSizeNR( 0, m_fLineWidth ).Height );

			// Draw the shape in the frame of the segment: origin at its begin, x along it.
			System.Drawing.Drawing2D.Matrix savedTransform = scene.m_Graphics.Transform;
			scene.m_Graphics.TranslateTransform( ptBegin.X, ptBegin.Y );
			scene.m_Graphics.RotateTransform( (float)( Math.Atan2( fDY, fDX ) * 180 / Math.PI ) );

			shape.m_Rect = new RectangleF( 0, -fThickness / 2, fLength, fThickness );

			if ( rp == RenderPass.Shadow )
				shape.RenderShadow();
			else
			{
				scene.ActivateFillEffect( m_Segment.m_FillEffect );
				scene.ActivateLineProperties( m_Segment.m_LineProps, 0 );
				shape.Render();
			}

			scene.m_Graphics.Transform = savedTransform;
			savedTransform.Dispose();
		}

		#endregion

		#region OVERRIDDEN METHODS: SetDataSeries

		/// <summary>
		/// The Z series is picked by its mask and assigned through the property, so back-pointers
		/// are updated.
		/// </summary>
		internal override void SetDataSeries( DataSeriesCollection col )
		{
			base.SetDataSeries( col );
			foreach ( DataSeries ds in col )
			{
				if ( ds.m_DataSeriesMask == DataSeriesMask.ZValues )
					ZValues = ds;
			}
		}

		#endregion

		#region PUBLIC PROPERTIES: LineStyle Group

		[ Category( "Options" ), DefaultValue( LineSeriesStyle.Line ) ]
		[ Description("Controls the style of the lines.") ]
		public LineSeriesStyle LineStyle
		{
			get { return m_LineStyle; }
			set { m_LineStyle = value; }
		}

		/// <summary>
		/// Used as the Z thickness when Z values are on, and as the shape thickness in 2D.
		/// </summary>
		[ Category( "Options" ), DefaultValue( 1f ) ]
		[ Description( "Controls the width of the line in model units." ) ]
		public float LineWidth
		{
			get { return m_fLineWidth; }
			set { m_fLineWidth = value; }
		}

		[ Category( "Options" ), DefaultValue( 50 ) ]
		[ Description("Controls the depth of the line in percents of the series depth when the LineStyle is set to Tape, Tube or Ellipsoid.") ]
		public int DepthPercent
		{
			get { return m_nDepthPercent; }
			set {
				m_nDepthPercent = value;
			}
		}

		#endregion

		#region PUBLIC PROPERTIES: MultiLineMode Group

		[ Category( "Options" ), DefaultValue( MultiLineMode.Series ) ]
		[ Description("Controls the multi line mode of the line series." ) ]
		public MultiLineMode MultiLineMode
		{
	
			get { return m_MultiLineMode; }
			// Any mode other than Series needs an earlier line series in Series mode; the search
			// walks backward through the line series and throws if it finds none. The series must
			// already be in a collection.
			set { 
				if ( value == MultiLineMode.Overlaped || 
					 value == MultiLineMode.Stacked ||
					 value == MultiLineMode.StackedPercent )
				{
					int i = this.m_SeriesCollection.GetIndexFromSeries(this);
					int nPrevSeriesIndex = this.m_SeriesCollection.GetPrevFromType( SeriesType.Line, i);
					while ( nPrevSeriesIndex != -1 )
					{
						if ( ((LineSeries)this.m_SeriesCollection[nPrevSeriesIndex]).MultiLineMode == MultiLineMode.Series )
							break;

						nPrevSeriesIndex = this.m_Chart.Series.GetPrevFromType( SeriesType.Line, nPrevSeriesIndex);
					}
					if ( nPrevSeriesIndex == -1 )
						throw new Exception("Preceding series of type LineSeries with MultiLineMode set to Series was not found in the series collection");
				}
				m_MultiLineMode = value; 
			}
		}

		#endregion

		#region PUBLIC PROPERTIES: Series Appearance

		[ Category( "Series Appearance" ) ]
		[ Description( "Controls the fill effect applied on the lines." ) ]
		public FillEffect LineFillEffect
		{
			get { return m_LineFillEffect; }
			set { m_LineFillEffect = value; }
		}

		[ Category( "Series Appearance" ) ]
		[ Description( "Controls the appearance of the line borders." ) ]
		public LineProperties LineBorder
		{
			get { return m_LineBorder; }
			set { m_LineBorder= value; }
		}

		#endregion

		#region PUBLIC PROPERTIES: Z Value Series Group

		[ Category( "Options" ), DefaultValue( false ) ]
		[ Description("Specifies whether custom Z positions should be used.") ]
		public bool UseZValues
		{
			get { return m_bUseZValues; }
			set { m_bUseZValues = value; }
		}

		[ Category( "Data Series" ) ]
		[ Description("z values data series.") ]
		public DataSeries ZValues
		{
			get { return(m_ZValues); }
			// Replaces the Z series, then runs a back-pointer update over this series.
			set {
				DataSeries.ReplaceDataSeries( this, ref m_ZValues, value );
				new Xceed.Chart.Utilities.ReflectorReplicator().UpdateBackpointers( this, this );
			}
		}

		#endregion
	}
}
