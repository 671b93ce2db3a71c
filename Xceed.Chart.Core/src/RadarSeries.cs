/*
 * A series drawn on the radar axis and no other. Each segment between the current and the next
 * data point is drawn as a line, or in the FilledArea style as a wedge that starts at the chart
 * center. The constructor leaves the radar axis as the only entry in the axis lists.
 * PrepareForRender binds the live axis objects the same way, and DisplayOnAxis refuses any change.
 * The segment renderers read the m_CurDataPoint, m_NextDataPoint and m_Segment scratch objects
 * that CreateNonSerializedObjects creates, so those objects must exist and be filled before each
 * call. The legend methods choose line and mark appearance from Style and from marker visibility.
 */
namespace Xceed.Chart.Core
{
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Security.Permissions;

	using System;
	using System.Drawing;
	using Xceed.Chart.GraphicsGL;
	using Xceed.Chart.Graphics2D;
	using Xceed.Chart.Graphics2D.Shapes;
	using Xceed.Chart.GraphicsCore;
	using Xceed.Chart.Standard;

#region RadarSeries
	/// <summary>
	/// Summary description for RadarSeries.
	/// </summary>
	[Serializable, ClassInterface( ClassInterfaceType.AutoDual )]
	public class RadarSeries : Series
	{
		/// <summary>
		/// Selects Line or FilledArea drawing; the segment and legend methods branch on it.
		/// </summary>
		internal RadarStyle         m_Style = RadarStyle.Line;
		/// <summary>
		/// Used only when building the legend item; segments draw with m_Segment's line properties.
		/// </summary>
		internal LineProperties     m_RadarBorder = new LineProperties(); 
		/// <summary>
		/// Used only by the legend for the FilledArea style; segments fill with m_Segment's fill
		/// effect.
		/// </summary>
		internal FillEffect         m_RadarFillEffect = new FillEffect();
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public RadarSeries()
		{
			// The default area fill is solid red.
			m_RadarFillEffect.SetSolidColor(Color.Red);
			m_Style = RadarStyle.Line;

			// The axis lists are emptied first so the radar axis ends up as the only vertical axis
			// and no horizontal axis is listed.
			m_arrHorizontalAxes.Clear();
			m_arrVerticalAxes.Clear();
			m_arrVerticalAxes.Add((int)StandardAxis.Radar);
		}
#region RadarSeries Private Method BeforeRender2D
		internal override bool BeforeRender2D(SceneGDI scene)
		{
			// In FilledArea mode the shared polygon's rectangle becomes the plot area mapped to
			// points. The normal pass keeps this whole-plot rectangle for every wedge, while the
			// shadow pass replaces it per wedge through SetRectFromPoints. The method always
			// returns true.
			if (m_Style == RadarStyle.FilledArea)
			{
				scene.Polygon.m_Rect = scene.MapNormRectPoints(
					m_Chart.m_fBeginX, m_Chart.m_fBeginY, m_Chart.m_fEndX, m_Chart.m_fEndY);
			}
			return true;
    }
#endregion RadarSeries Private Method BeforeRender2D

#region RadarSeries Public Method CreateNonSerializedObjects
		[EditorBrowsableAttribute( EditorBrowsableState.Never )]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects ();
			
			// Each scratch object is created only if absent, so objects that already exist are
			// kept.
			if (m_PrevDataPoint == null) {m_PrevDataPoint = new RadarDataPoint();}
			if (m_CurDataPoint == null) {m_CurDataPoint = new RadarDataPoint();}
			if (m_NextDataPoint == null) {m_NextDataPoint = new RadarDataPoint();}
			if (m_Segment == null) {m_Segment = new Segment();}
		}

#endregion RadarSeries Public Method CreateNonSerializedObjects

#region RadarSeries Public Method DisplayOnAxis
		public override void DisplayOnAxis (int axisId, bool display) 
		{
			// Throws for every axisId, including the radar axis itself.
			throw new Exception("The radar series are always displayed on the one and only radar axis");
		}
#endregion RadarSeries Public Method DisplayOnAxis

#region RadarSeries Internal Method GetEqualMinMaxInflate
		/// <summary>
		/// Widens a range whose min equals its max by one on each side, so 5..5 becomes 4..6.
		/// </summary>
		internal override void GetEqualMinMaxInflate(ref double rMin, ref double rMax)
		{
			rMin = rMin - 1; 
			rMax = rMax + 1;
		}
#endregion RadarSeries Internal Method GetEqualMinMaxInflate

#region RadarSeries Internal Method GetInflateMinMax
		internal override void GetInflateMinMax(Axis axis, InflateInfo info)
		{
			// When margin inflation is off, info is left exactly as passed in and is not reset.
			if (m_bInflateMargins)
			{
				info.Reset();
				Markers markers = m_Markers;
				if (markers.m_bVisible)
				{
					info.InflateWithSizeWidth(axis, markers.m_fWidth);
					info.InflateWithSizeHeight(axis, markers.m_fHeight);
					// Depth is added only when marker depth is set explicitly; with AutoDepth the
					// depth is not inflated.
					if (! markers.AutoDepth)
					{
						info.InflateWithSizeDepth(axis, markers.m_fDepth);
					}
				}
			}
		}
#endregion RadarSeries Internal Method GetInflateMinMax

#region RadarSeries Internal Method GetLegendLineInfo
		internal override void GetLegendLineInfo(out LineProperties lp)
		{
			// Line style or visible markers use the current data point's line properties, so
			// m_CurDataPoint must already exist.
			if (m_Style == RadarStyle.Line || m_Markers.m_bVisible)
			{
				lp = m_CurDataPoint.m_LineProps;
			}
			else
			{
				base.GetLegendLineInfo(out lp);
			}
		}
#endregion RadarSeries Internal Method GetLegendLineInfo

#region RadarSeries Internal Method GetLegendMarkShape
		internal override LegendMarkShape GetLegendMarkShape()
		{
			// Visible markers take precedence over the style; a Line style without markers shows
			// no mark.
			if (m_Markers.m_bVisible)
			{
				return SeriesBase.GetShapeFromPointStyle(m_Markers.m_Style);
			}
			else if (m_Style == RadarStyle.FilledArea)
			{
				return LegendMarkShape.Rectangle;
			}
			else
			{
				return LegendMarkShape.None;
			}
		}
#endregion RadarSeries Internal Method GetLegendMarkShape

#region RadarSeries Internal Method GetRadarSeriesIndex
		/// <summary>
		/// Returns the zero-based position of this series among the radar series only, in
		/// collection order. For example, with collection [Bar, Radar A, Radar B], B gets 1.
		/// Returns -1 if this series is not found.
		/// </summary>
		internal int GetRadarSeriesIndex()
		{
			int nCount = 0;
			
			for (
				int nSeriesIndex = m_SeriesCollection.GetFirstFromType(SeriesType.Radar);
				nSeriesIndex != -1; 
				nSeriesIndex = m_SeriesCollection.GetNextFromType(SeriesType.Radar, nSeriesIndex)
				) 
			{
				RadarSeries series = (RadarSeries) m_SeriesCollection[nSeriesIndex];

				if (series == this)
				{
					return nCount;
				}
				
				nCount++;
			}
			
			return -1;
		}
#endregion RadarSeries Internal Method GetRadarSeriesIndex

#region RadarSeries Internal Method GetRadarSeriesZOffset
		internal float GetRadarSeriesZOffset()
		{
			float fOffset = 0;

			// With markers shown and AutoDepth off, half the marker depth lifts the series above
			// its markers.
			if (m_Markers.m_bVisible && ! this.Markers.m_bAutoDepth)
			{
				fOffset = this.Markers.Depth / 2;
			}

			fOffset += 0.5f;
			// Each later radar series sits a further 0.5 higher. For example, marker depth 4 and
			// index 2 give 2 + 0.5 + 1.0 = 3.5. An index of -1 takes 0.5 away.
			return fOffset + GetRadarSeriesIndex() * 0.5f;
		}
#endregion RadarSeries Internal Method GetRadarSeriesZOffset

#region RadarSeries Internal Method GetSeriesTolerance
		internal override SeriesTolerance GetSeriesTolerance()
		{
			return SeriesTolerance.SelfAlike;
		}
#endregion RadarSeries Internal Method GetSeriesTolerance

#region RadarSeries Internal Method GetSeriesType
		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Radar;
		}
#endregion RadarSeries Internal Method GetSeriesType

#region RadarSeries Internal Method GetSeriesTypeStr
		internal override string GetSeriesTypeStr()
		{
			return "Radar";
		}
#endregion RadarSeries Internal Method GetSeriesTypeStr

#region RadarSeries Internal Method HasLegendLine
		internal override bool HasLegendLine()
		{
			// Only the Line style reports a legend line, even though GetLegendLineInfo also
			// returns one when markers are visible.
			return (m_Style == RadarStyle.Line);
		}
#endregion RadarSeries Internal Method HasLegendLine

#region RadarSeries Public Method IsDisplayedOnAxis
		public override bool IsDisplayedOnAxis(int axisId)
		{
			return (axisId == (int)StandardAxis.Radar);
		}
#endregion RadarSeries Public Method IsDisplayedOnAxis

#region RadarSeries Internal Method PopulateLegendSeries
		internal override void PopulateLegendSeries()
		{
			LegendDataItem ldi = new LegendDataItem(GetLegendMarkShape());
			ldi.Text = m_sName;
			// With markers, the radar border serves as the line and the marker's border and fill
			// serve as the mark. Without markers, Line gives a line only and FilledArea gives a
			// mark only.
			if (m_Markers.m_bVisible)
			{
				ldi.m_LineProps = m_RadarBorder;
				ldi.m_MarkLineProps = m_Markers.Border;
				ldi.m_MarkFillEffect = m_Markers.FillEffect;
			}
			else
			{
				switch (m_Style)
				{
				case RadarStyle.Line:
					ldi.m_LineProps = m_RadarBorder;
					break;
				case RadarStyle.FilledArea:
					ldi.m_MarkLineProps = m_RadarBorder;
					ldi.m_MarkFillEffect = m_RadarFillEffect;
					break;
				}
			}
			m_Chart.m_Legend.Data.Items.AddEx(ldi);
		}
#endregion RadarSeries Internal Method PopulateLegendSeries

#region RadarSeries Internal Method PrepareForRender
		internal override void PrepareForRender()
		{
			// The radar series is always attached to the radar axis.
			m_VerticalAxis = (VerticalAxis) m_Chart.Axis(StandardAxis.Radar);
			// Clearing the other axes leaves the radar axis as the only axis this series uses
			// during rendering.
			m_HorizontalAxis = null;
			m_DepthAxis = null;
		}
#endregion RadarSeries Internal Method PrepareForRender

#region RadarSeries Protected Method Render
		internal override void Render(SceneGL scene, RenderPass rp)
		{
			RenderDataPointsAndSegments(scene, rp);
		}
#endregion RadarSeries Protected Method Render

#region RadarSeries Protected Method Render2D
		internal override void Render2D(SceneGDI scene, RenderPass rp)
		{
			RenderDataPointsAndSegments2D(scene, rp);
		}
#endregion RadarSeries Protected Method Render2D

#region RadarSeries Internal Method RenderLoopSegment
		/// <summary>
		/// Closing the loop from the last point back to the first draws exactly like an ordinary
		/// segment.
		/// </summary>
		internal override void RenderLoopSegment(SceneGL scene)
		{
			RenderRadarLineSegment(scene);
			RenderRadarPolygonSegment(scene);
		}
#endregion RadarSeries Internal Method RenderLoopSegment

#region RadarSeries Internal Method RenderLoopSegment2D
		/// <summary>
		/// The 2D order is fill first and line second, so the line is painted over the wedge.
		/// </summary>
		internal override void RenderLoopSegment2D(SceneGDI scene, RenderPass rp)
		{
			RenderRadarPolygonSegment2D(scene, rp);
			RenderRadarLineSegment2D(scene, rp);
		}
#endregion RadarSeries Internal Method RenderLoopSegment2D

#region RadarSeries Protected Method RenderRadarLineSegment
		protected void RenderRadarLineSegment(SceneGL scene)
		{
			// Runs only in the normal pass. It draws a point at the current data point, sized by
			// that point's line width, and then the line to the next point.
			if ( m_RenderPass == RenderPass.Normal && m_Segment.m_LineProps.CanRender())
			{
				Color clrBorder = m_CurDataPoint.m_LineProps.Color;
				
				m_CurDataPoint.GetCenter(ref scene.Point.v);
				scene.Point.PointSize = (float) m_CurDataPoint.m_LineProps.Width;
				scene.Point.RenderBorder();

				m_CurDataPoint.GetCenter(ref scene.Line.v1);
				m_NextDataPoint.GetCenter(ref scene.Line.v2);
				
				scene.ActivateLineProperties(m_Segment.m_LineProps);
				scene.Line.RenderBorder();
			}
		}
#endregion RadarSeries Protected Method RenderRadarLineSegment

#region RadarSeries Protected Method RenderRadarLineSegment2D
		protected void RenderRadarLineSegment2D(SceneGDI scene, RenderPass rp)
		{
			// The shadow pass draws the line's shadow; every other pass draws the line itself with
			// no fill.
			if (m_Segment.m_LineProps.CanRender())
			{
				scene.Line.v1.X = scene.ModelScaleXNR(m_CurDataPoint.GetXCenter());
				scene.Line.v1.Y = scene.ModelScaleYNR(m_CurDataPoint.GetYCenter());
				scene.Line.v2.X = scene.ModelScaleXNR(m_NextDataPoint.GetXCenter());
				scene.Line.v2.Y = scene.ModelScaleYNR(m_NextDataPoint.GetYCenter());

				if (rp == RenderPass.Shadow)
				{
					scene.Line.RenderShadow(m_Segment.m_LineProps);
				}
				else
				{
					scene.ActivateFillEffect((FillEffectBase) null);
					scene.ActivateLineProperties(m_Segment.m_LineProps, 0);
					scene.Line.Render(); 
				}
			}
		}
#endregion RadarSeries Protected Method RenderRadarLineSegment2D

#region RadarSeries Protected Method RenderRadarPolygonSegment
		protected void RenderRadarPolygonSegment(SceneGL scene)
		{
			// Runs in every pass except Normal, and only for FilledArea.
			if (
				m_RenderPass != RenderPass.Normal && m_Style == RadarStyle.FilledArea)
			{
				m_CurDataPoint.GetCenter(ref scene.Triangle.v3);
				m_NextDataPoint.GetCenter(ref scene.Triangle.v2);
				RadarAxis axis = (RadarAxis) m_Chart.Axis(StandardAxis.Radar);
				// The apex sits at the origin in x and y, raised to the axis center elevation plus
				// this series' offset. For example, elevation 0, no markers and index 1 give z =
				// 1.0, so stacked radar series do not share a plane.
				scene.Triangle.v1.SetXYZ(0, 0, Convert.ToSingle(axis.m_fCenterElevation) + GetRadarSeriesZOffset());
				scene.RenderPrimitive(scene.Triangle, m_Segment.m_FillEffect, m_Segment.m_LineProps);
			}
		}
#endregion RadarSeries Protected Method RenderRadarPolygonSegment

#region RadarSeries Protected Method RenderRadarPolygonSegment2D
		protected void RenderRadarPolygonSegment2D(SceneGDI scene, RenderPass rp)
		{
			if ( m_Style == RadarStyle.FilledArea)
			{
				float fX0 = scene.ModelScaleX(m_CurDataPoint.GetXCenter());
				float fY0 = scene.ModelScaleY(m_CurDataPoint.GetYCenter());
				float fX1 = scene.ModelScaleX(m_NextDataPoint.GetXCenter());
				float fY1 = scene.ModelScaleY(m_NextDataPoint.GetYCenter());

				Xceed.Chart.Graphics2D.Shapes.Polygon poly = scene.Polygon;
				// The first vertex is (0, 0) as given, not passed through ModelScaleX or
				// ModelScaleY like the other two vertices.
				poly.m_arrPoints = new System.Drawing.PointF[] {
																 new PointF(0, 0), new PointF(fX0, fY0), new PointF(fX1, fY1) };
				if (rp == RenderPass.Shadow)
				{
					scene.Polygon.SetRectFromPoints();
					scene.Polygon.RenderShadow();
				}
				else
				{
					// assign brush for first shape
					scene.ActivateFillEffect(m_Segment.m_FillEffect);
					// The wedge gets no outline; its edge is drawn by the line segment afterwards.
					scene.ActivateLineProperties(null, 0);
					// Smoothing is switched off only for the fill and then restored, so later
					// drawing keeps the antialias setting.
					System.Drawing.Drawing2D.SmoothingMode smtOld = scene.SmoothingMode;
					scene.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
					scene.Polygon.Render();
					scene.SmoothingMode = smtOld;
				}
			}
		}
#endregion RadarSeries Protected Method RenderRadarPolygonSegment2D

#region RadarSeries Internal Method RenderSegment
		internal override void RenderSegment(SceneGL scene)
		{
			RenderRadarLineSegment(scene);
			RenderRadarPolygonSegment(scene);
		}
#endregion RadarSeries Internal Method RenderSegment

#region RadarSeries Internal Method RenderSegment2D
		internal override void RenderSegment2D(SceneGDI scene, RenderPass rp)
		{
			RenderRadarPolygonSegment2D(scene, rp);
			RenderRadarLineSegment2D(scene, rp);
		}
#endregion RadarSeries Internal Method RenderSegment2D

#region RadarSeries Property RadarBorder
		[
			Category( "Series Appearance"),
			DescriptionAttribute("line properties applied on the radar line.")			
		]
		public LineProperties RadarBorder
		{
			// Replacing this object changes what the legend shows.
			get{ return m_RadarBorder; }
			set{ m_RadarBorder = value;}
		}
#endregion RadarSeries Property RadarBorder

#region RadarSeries Property RadarFillEffect
		[
			Category( "Series Appearance"),
			DescriptionAttribute("Fill Effect controlling the filling of the radar area.")
		]
		public FillEffect RadarFillEffect
		{
			get{ return m_RadarFillEffect; }
			set{ m_RadarFillEffect = value;}
		}
#endregion RadarSeries Property RadarFillEffect

#region RadarSeries Property Style
		[
			Category( "Options"),
			DefaultValueAttribute( RadarStyle.Line ),
			DescriptionAttribute("Controls the radar style.")
		]
		public RadarStyle Style
		{
			// The default matches the value set in the constructor.
			get{ return m_Style; }
			set{ m_Style = value;}
		}
#endregion RadarSeries Property Style
	}
#endregion RadarSeries
}
