/*
 * Plots points given by radius and angle, keeping radii in the base value series and angles in a
 * parallel Angles data series, with optional per-point labels, fills and borders. The series is
 * bound only to the polar axis: the constructor and PrepareForRender set that axis as the vertical
 * axis and clear the others, and DisplayOnAxis refuses any change. Render and Render2D hand off to
 * RenderDataPointsAndSegments. The segment methods draw the piece between m_CurDataPoint and
 * m_NextDataPoint as a line and, in FilledArea style, as a wedge to the origin. The closing
 * segment is drawn only when CloseContour is set. The legend, format-string and min/max overrides
 * adapt base Series behaviour to the chosen PolarStyle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;


namespace Xceed.Chart.Core
{
	// PolarSeries Class
	[ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Serializable()]
	public class PolarSeries : Series
	{
    // Series class Interface
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PolarSeries()
		{
			// The default axis lists are emptied so that the polar axis, registered as the
			// vertical axis, is the only one the series is bound to.
			m_arrVerticalAxes.Clear();
			m_arrHorizontalAxes.Clear();
			m_arrVerticalAxes.Add( ( int ) StandardAxis.Polar );
		}


		/// <summary>
		/// Radius and angle are appended at the same position. GetCategoriesCount uses the shorter
		/// of the two series, so adding one without the other hides the extra point.
		/// </summary>
		public void AddPolar( double radius, double angle )
		{
			m_Values.Add( radius );
			m_Angles.Add( angle );
		}

		public void AddPolar( double radius, double angle, string label )
		{
			m_Values.Add( radius );
			m_Angles.Add( angle );
			m_Labels.Add( label );
		}

		/// <summary>
		/// A null fill effect is skipped rather than added, so FillEffects grows only for points
		/// that supply one.
		/// </summary>
		public void AddPolar( double radius, double angle, string label, FillEffect pointFE )
		{
			m_Values.Add( radius );
			m_Angles.Add( angle );
			m_Labels.Add( label );		
			if ( pointFE != null )
				m_Appearance.FillEffects.Add( pointFE );
		}

		public void AddPolar( double radius, double angle, string label, FillEffect pointFE, LineProperties pointBorder )
		{
			m_Values.Add( radius );
			m_Angles.Add( angle );
			m_Labels.Add( label );
			if ( pointFE != null )
				m_Appearance.FillEffects.Add( pointFE );
			// A null border is likewise skipped, so LineProperties grows only for points that
			// supply one.
			if ( pointBorder != null )
				m_Appearance.LineProperties.Add( pointBorder );
		}



	  // Series class Interface
		override internal bool BeforeRender2D( SceneGDI scene )
		{
			// In FilledArea style, the shared GDI polygon's bounding rectangle is set to the
			// chart's plot area mapped to device coordinates, the same rectangle PolarWall uses
			// for its ellipse.
			if( m_Style == PolarStyle.FilledArea )
			{
				GraphicsDeviceGDI gd2 = (GraphicsDeviceGDI)scene;
				gd2.Polygon.m_Rect = scene.MapNormRectPoints( m_Chart.m_fBeginX, m_Chart.m_fBeginY, m_Chart.m_fEndX, m_Chart.m_fEndY );
			}
			return true;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			// Each holder is created only if it is missing, after the base creates its own
			// objects. The segment render methods read m_CurDataPoint, m_NextDataPoint and
			// m_Segment, so these must exist before rendering.
			if ( m_PrevDataPoint == null )
				m_PrevDataPoint = new PolarDataPoint();
			if ( m_CurDataPoint == null )
				m_CurDataPoint = new PolarDataPoint();
			if ( m_NextDataPoint == null )
				m_NextDataPoint = new PolarDataPoint();

			if ( m_Segment == null )
				m_Segment = new Segment();
		}

	  // Series class Interface
		override public void DisplayOnAxis( int axisId, bool display )
		{
			// This throws for every axis id, including the polar one.
			throw( new Exception( "The polar series are always displayed on the one and only polar axis" ) );
		}

		// returns the amount of categories to use in the rendering.
		// It always return the amount of available categories up to a maximum of the number of angles.
		override internal int GetCategoriesCount()
		{
			// If the base reports 10 categories and Angles holds 8 values, only 8 points are
			// rendered.
			return Math.Min( base.GetCategoriesCount(), Angles.Count );
		}

		override public DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
		{
			DataSeriesCollection arrDataSeries = base.GetDataSeries( included, excluded, forceAlign );
			// Angles is appended only when the masks include it. Alignment then runs only if the
			// caller forces it and the collection is not already aligned.
			if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.Angles ) )
				arrDataSeries.Add( Angles );
				
			if( ! arrDataSeries.IsAligned() )
			{
				if( forceAlign )
					arrDataSeries.Align();
			}
			
			return arrDataSeries;
		}

	  // Series class Interface
		override internal void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
		{
			// The range is widened by one on each side; for example, rMin = rMax = 5 becomes 4 and
			// 6.
			rMin -= 1; 
			rMax += 1;
		}


		override internal string GetFormattedString( int index, string sFormatString )
		{
			if( sFormatString == null )
				return "";

			string s = sFormatString;

			// The stored angle is treated as degrees. The radians text is angle·π/180, so 90 is
			// formatted as about 1.5708. Both use the Angles value formatting, and the polar
			// tokens are replaced before the base formats the remaining ones.
			double angle = CommonFunctions.ToDouble ( Angles.GetValueForIndex( index ));

			string angleInDegrees = Angles.ValueFormatting.FormatValue( angle );
			string angleInRadians = Angles.ValueFormatting.FormatValue( angle * Math.PI / 180 );
			s = s.Replace( "<angle_in_degrees>", angleInDegrees ).Replace( "<angle_in_radians>", angleInRadians );

			s = base.GetFormattedString( index, s );
			return s;
		}

	  // Series class Interface
		override internal void GetInflateMinMax( Axis axis, InflateInfo info )
		{
			// With margin inflation off, info is left untouched. Otherwise it is reset and
			// inflated by the larger marker dimension, since markers can fall along either X or Y;
			// for example, width 4 and height 6 inflate by 6.
			if ( m_bInflateMargins )
			{
				info.Reset();

				if ( m_Markers.m_bVisible )
				{
					// take the max of width and height as we dont know on which axis X-Y
					// the markers will be displayed it is a polar series
					float fSize = System.Math.Max( m_Markers.m_fHeight, m_Markers.m_fWidth );
					info.InflateWithSizeHeight( axis, fSize );
					// Depth is added only when marker depth is fixed rather than automatic.
					if ( !m_Markers.AutoDepth )
						info.InflateWithSizeDepth( axis, m_Markers.m_fDepth );
				}
			}
		}

	  // Series class Interface
		override internal void GetLegendLineInfo( out LineProperties lp )
		{
			// The base line info is used only when the style is not Line and markers are hidden.
			// Otherwise the current data point's line properties serve.
			if ( ( m_Style != PolarStyle.Line ) && !m_Markers.m_bVisible )
			{
				base.GetLegendLineInfo( out lp );
			}
			else
			{
				// take the data point props
				lp = m_CurDataPoint.m_LineProps;
			}
		}


	  // Series class Interface
		override internal LegendMarkShape GetLegendMarkShape()
		{
			// Visible markers take priority and set the shape. Without them, FilledArea shows a
			// rectangle and every other style shows no mark.
			if ( m_Markers.m_bVisible )
				return SeriesBase.GetShapeFromPointStyle( m_Markers.m_Style );

			if ( m_Style != PolarStyle.FilledArea )
				return LegendMarkShape.None;

      return LegendMarkShape.Rectangle;
		}

		internal int GetPolarSeriesIndex()
		{
			int index = 0;
			// Walks the polar series in collection order and counts those before this one. The
			// result is this series' zero-based rank among polar series (the third one returns 2),
			// or -1 if it is absent from the collection.
			int tmpIndex = m_SeriesCollection.GetFirstFromType( SeriesType.Polar );
			while( tmpIndex != -1 )
			{
				PolarSeries ps = (PolarSeries)( m_SeriesCollection[ tmpIndex ] );
				if ( ps == this )
				{
					return index;
				}

				tmpIndex = m_SeriesCollection.GetNextFromType( SeriesType.Polar, tmpIndex );
				++index;
			}		
			return -1;
		}

		internal float GetPolarSeriesZOffset()
		{
			float zOffset = 0f;			
			// The offset is half the fixed marker depth, plus 0.5, plus 0.5 per polar series ahead
			// of this one. For example, visible markers with fixed depth 4 on the second polar
			// series give 2 + 0.5 + 0.5 = 3.
			if ( m_Markers.m_bVisible && !this.Markers.m_bAutoDepth )
			{
				zOffset = this.Markers.Depth/2f;
			}
			zOffset += 0.5f;

			return ( zOffset + GetPolarSeriesIndex() * 0.5f );
		}

	  // Series class Interface
		override internal SeriesTolerance GetSeriesTolerance()
		{
			return SeriesTolerance.SelfAlike;
		}


	  // Series class Interface
		override internal SeriesType GetSeriesType()
		{
			return SeriesType.Polar;
		}


	  // Series class Interface
		override internal string GetSeriesTypeStr()
		{
			return "Polar";
		}


	  // Series class Interface
		override internal bool HasLegendLine()
		{
			// Only the Line style draws a legend line.
			return ( m_Style == PolarStyle.Line );
		}


	  // Series class Interface
		override public bool IsDisplayedOnAxis( int axisId )
		{
			return axisId == ( int ) StandardAxis.Polar;
		}


	  // Series class Interface
		override internal void PopulateLegendSeries()
		{
			LegendDataItem di = new LegendDataItem( this.GetLegendMarkShape() );

			di.Text = m_sName;
							
			// With visible markers, the legend item gets the polar border as its line plus the
			// marker's border and fill. Otherwise Line gets just the line, FilledArea gets a mark
			// painted with the polar border and fill, and any other style gets only text and
			// shape.
			if ( m_Markers.m_bVisible )
			{
				di.m_LineProps = m_PolarBorder;
				di.m_MarkLineProps = this.m_Markers.Border;
				di.m_MarkFillEffect = this.m_Markers.FillEffect;
			}
			else
			{
				switch( m_Style )
				{
					case PolarStyle.Line:
					{
						di.m_LineProps = m_PolarBorder;
					}
					break;

					case PolarStyle.FilledArea:  // use a marker to represent the filled area
					{
						di.m_MarkLineProps = m_PolarBorder;
						di.m_MarkFillEffect = m_PolarFillEffect;
					}
					break;

					default:
					break;
				}
			}


			m_Chart.m_Legend.Data.Items.AddEx( di );
		}


		internal override void PrepareForRender()
		{
			// The polar axis is fetched from the chart on each render. The horizontal and depth
			// axes are cleared, so only the vertical slot is set.
			m_VerticalAxis = (VerticalAxis)m_Chart.Axis( StandardAxis.Polar );
			m_HorizontalAxis = null;
			m_DepthAxis = null;
		}


	  // Series class Interface
		override internal void Render( SceneGL scene, RenderPass rp )
		{
			RenderDataPointsAndSegments( scene, rp );
		}


	  // Series class Interface
		override internal void Render2D( SceneGDI scene, RenderPass rp )
		{
			RenderDataPointsAndSegments2D( scene, rp );
		}

	  // Series class Interface
		override internal void RenderLoopSegment( SceneGL scene )
		{
			// This draws the segment that joins the last point to the first, and only when
			// CloseContour is true.
			if ( m_bCloseContour == false )
			{
				return;
			}
			RenderPolarLineSegment( scene );
			RenderPolarPolygonSegment( scene );

		}

	  // Series class Interface
		override internal void RenderLoopSegment2D( SceneGDI scene, RenderPass rp )
		{
			if ( m_bCloseContour == false )
			{
				return;
			}
			// GDI draws the wedge before the line, so the line stays visible over the fill. The
			// OpenGL version calls them in the opposite order.
			RenderPolarPolygonSegment2D( scene, rp );
			RenderPolarLineSegment2D( scene, rp );
		}


		protected void RenderPolarLineSegment( SceneGL scene )
		{
			// In OpenGL the line work is done only in the PickReporting pass, while
			// RenderPolarPolygonSegment skips that pass, so each pass draws only one part. A point
			// sized to the line width is also drawn at the current center.
			if( m_RenderPass != RenderPass.PickReporting )
				return;

			if ( m_Segment.m_LineProps.CanRender() )
			{
				m_CurDataPoint.GetCenter( ref scene.Point.v );
				scene.Point.PointSize = (float)(m_CurDataPoint.m_LineProps.Width);
				scene.Point.RenderBorder();

				m_CurDataPoint.GetCenter( ref scene.Line.v1 );

				m_NextDataPoint.GetCenter( ref scene.Line.v2 );

				scene.ActivateLineProperties( m_Segment.m_LineProps );
				scene.Line.RenderBorder();
			}
		}

		protected void RenderPolarLineSegment2D( SceneGDI scene, RenderPass rp )
		{
			if ( m_Segment.m_LineProps.CanRender() )
			{			
				GraphicsDeviceGDI gd2 = (GraphicsDeviceGDI)scene;
				// The line ends use ModelScaleXNR/YNR, while the wedge in
				// RenderPolarPolygonSegment2D uses ModelScaleX/Y.
				gd2.Line.v1.X = scene.ModelScaleXNR( m_CurDataPoint.GetXCenter() );
				gd2.Line.v1.Y = scene.ModelScaleYNR( m_CurDataPoint.GetYCenter() );
				gd2.Line.v2.X = scene.ModelScaleXNR( m_NextDataPoint.GetXCenter() );
				gd2.Line.v2.Y = scene.ModelScaleYNR( m_NextDataPoint.GetYCenter() );

				// The drop-shadow pass draws only the line's shadow. Other passes clear the fill
				// and apply the segment's line properties before drawing.
				if( rp == RenderPass.DropShadow )
				{
					gd2.Line.RenderShadow( m_Segment.m_LineProps );
				}
				else
				{
					gd2.ActivateFillEffect( null );
					gd2.ActivateLineProperties( m_Segment.m_LineProps, 0 );	
					gd2.Line.Render();
				}
			}
		}

		protected void RenderPolarPolygonSegment( SceneGL scene )
		{
			if( m_RenderPass == RenderPass.PickReporting )
				return;

			if ( m_Style == PolarStyle.FilledArea ) 
			{
				m_CurDataPoint.GetCenter( ref scene.Triangle.v2 );
				m_NextDataPoint.GetCenter( ref scene.Triangle.v3 );

				// The triangle's apex is the origin at the next point's z. Each segment therefore
				// fills a wedge from the center, and consecutive wedges make up the polar area.
				scene.Triangle.v1.SetXYZ( 0, 0, scene.Triangle.v3.z );
				scene.RenderPrimitive( scene.Triangle, m_Segment.m_FillEffect, m_Segment.m_LineProps );
			}
		}

		protected void RenderPolarPolygonSegment2D( SceneGDI scene, RenderPass rp )
		{
			if ( m_Style != PolarStyle.FilledArea )
				return;

			float x1 = scene.ModelScaleX( m_CurDataPoint.GetXCenter() );
			float y1 = scene.ModelScaleY( m_CurDataPoint.GetYCenter() );

			float x2 = scene.ModelScaleX( m_NextDataPoint.GetXCenter() );
			float y2 = scene.ModelScaleY( m_NextDataPoint.GetYCenter() );

			GraphicsDeviceGDI gd2 = (GraphicsDeviceGDI)scene;
			Xceed.Chart.Graphics2D.Shapes.Polygon polygon = gd2.Polygon;
			// A fresh three-point array replaces the shared polygon's points for every segment,
			// with (0,0) as the apex and the scaled current and next centers as the other two
			// vertices.
			polygon.m_arrPoints = new System.Drawing.PointF[ 3 ] {
				new System.Drawing.PointF( 0, 0 ),
				new System.Drawing.PointF( x1, y1 ),
				new System.Drawing.PointF( x2, y2 ) };

			// The shadow pass needs the polygon's rectangle computed from the new points before
			// the shadow is rendered.
			if( rp == RenderPass.DropShadow )
			{
				((GraphicsDeviceGDI)scene).Polygon.SetRectFromPoints();
				((GraphicsDeviceGDI)scene).Polygon.RenderShadow();
			}
			else
			{
				// The wedge is filled with no outline. The caller's smoothing mode is saved and
				// restored, so later drawing is unaffected.
				gd2.ActivateFillEffect( m_Segment.m_FillEffect );
				gd2.ActivateLineProperties( null, 0 );

				System.Drawing.Drawing2D.SmoothingMode saveSmoothingMode;
				saveSmoothingMode = gd2.SmoothingMode;

				// Draw the filled area without antialiasing.
				gd2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
				gd2.Polygon.Render();
				gd2.SmoothingMode = saveSmoothingMode;
			}

		}


	  // Series class Interface
		override internal void RenderSegment( SceneGL scene )
		{
			RenderPolarLineSegment( scene );
			RenderPolarPolygonSegment( scene );
		}


	  // Series class Interface
		override internal void RenderSegment2D( SceneGDI scene, RenderPass rp )
		{
			RenderPolarPolygonSegment2D( scene, rp );
			RenderPolarLineSegment2D( scene, rp );
		}

	  // Series class Interface
		override internal void SetDataSeries( DataSeriesCollection col )
		{
			base.SetDataSeries( col );

			// After the base assigns its series, every series carrying the Angles mask is assigned
			// to Angles in turn, so if there are several the last one wins.
			foreach( DataSeries ds in col )
			{
				if( ds.m_DataSeriesMask == DataSeriesMask.Angles )
					Angles = ds;
			}
		}


    // properties
		[Category("Data Series"), Description("data series holding the polar angles.")]
		public DataSeries Angles
		{
			get { return m_Angles; }
			set 
			{
				// The old series is swapped out via ReplaceDataSeries, then back-pointers are
				// refreshed across the object graph so the new series refers to this one.
				DataSeries.ReplaceDataSeries( this, ref m_Angles, value );
				ReflectorReplicator copier = new ReflectorReplicator();
				copier.UpdateBackpointers( this, this );
			}
		}

		[Category("Options"), DefaultValue(false), Description("Instructs the polar series to connect the first and last polar points.")]
		public bool CloseContour
		{
			get { return m_bCloseContour; }
			set { m_bCloseContour = value; }
		}


		[Category("Series Appearance"), Description("line properties applied on the polar line.")]
		public LineProperties PolarBorder
		{
			get { return m_PolarBorder; }
			set { m_PolarBorder = value; }
		}

		[Category("Series Appearance"), Description("Fill Effect controlling the filling of the polar area.")]
		public FillEffect PolarFillEffect
		{
			get { return m_PolarFillEffect; }
			set { m_PolarFillEffect = value; }
		}

		[Category("Options"), DefaultValue(0), Description("Controls the polar style.")]
		public PolarStyle Style
		{
			get { return m_Style; }
			set { m_Style = value; }
		}


		// internal members

		internal DataSeries m_Angles = new DataSeries( DataSeriesType.Double, "Angle", DataSeriesMask.Angles );

		// by default does not close the polar contour.
		internal bool m_bCloseContour = false;

		/// <summary>
		/// By default the style is Line, with a new border and fill effect.
		/// </summary>
		internal LineProperties m_PolarBorder = new LineProperties();
		internal FillEffect m_PolarFillEffect = new FillEffect();
		internal PolarStyle m_Style = PolarStyle.Line;
		
	}
}
