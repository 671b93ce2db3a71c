/*
 * Draws a whole chart control through GDI in a fixed layer order: background, back watermarks,
 * series, texts, legends, front watermarks, labels and frame. The control is reached through
 * m_Parent, which SetParent or UpdateBackpointers must set before GetControl or OnRender is used.
 * Automatic legend items are rebuilt only on the first render after construction or after Refresh,
 * as tracked by m_bUpdateAutoLegendItems. The scene also maps bar and point styles to its shared
 * 2D shapes.
 */
namespace Xceed.Chart.Core
{
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Security.Permissions;

	using System.Drawing;
	using Xceed.Chart.GraphicsGL;
	using Xceed.Chart.Graphics2D;
	using Xceed.Chart.Standard;
	using Xceed.Chart.GraphicsCore;
	using Xceed.Chart.Graphics2D.Shapes;
	using Xceed.Chart.Utilities;

#region SceneGDI

	/// <summary>
	/// Xceed.Chart.Core.SceneGDI
	/// </summary>
	[EditorBrowsableAttribute (EditorBrowsableState.Never)]
	public class SceneGDI : ChartSceneBaseGDI, IRebindable
	{
		protected IRebindableParent m_Parent;
		/// <summary>
		/// Starts true so the first OnRender fills the legends.
		/// </summary>
		protected bool m_bUpdateAutoLegendItems = true;

#region SceneGDI Constructor
		internal SceneGDI()
		{ 
		} // ctor
#endregion SceneGDI Constructor

		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public void ClearBackpointers()
		{
			new ReflectorReplicator().ClearBackpointers(this);
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public void CreateNonSerializedObjects()
		{
		}

#region SceneGDI Protected Method GetControl
		protected ChartControlBase GetControl()
		{
			// The parent converts itself to the control, and the cast expects a ChartControlBase.
			return ((ChartControlBase) m_Parent.ConvertTo(typeof(ChartControlBase)));
		}
#endregion SceneGDI Protected Method GetControl

		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public IRebindableParent GetParent()
		{
			return m_Parent;
		}

#region SceneGDI Internal Method GetShapeFromBarStyle
		/// <summary>
		/// Unlisted styles fall back to a rectangle, like Bar and Cylinder.
		/// </summary>
		internal ShapeBase GetShapeFromBarStyle(BarStyle style)
		{
			switch (style)
			{
				case BarStyle.Bar:
				case BarStyle.Cylinder:
					return Rectangle;

				case BarStyle.Cone:
				case BarStyle.Pyramid:
					return Triangle;

				case BarStyle.InvertedCone:
				case BarStyle.InvertedPyramid:
					return InvertedTriangle;

				case BarStyle.Ellipsoid:
					return Ellipse;

				case BarStyle.SmoothEdgeBar :
					return SmoothEdgeBar;

				case BarStyle.CutEdgeBar :
					return CutEdgeBar;

				default:
					return Rectangle;
			}
		}
#endregion SceneGDI Internal Method GetShapeFromBarStyle

#region SceneGDI Internal Method GetShapeFromPointStyle
		/// <summary>
		/// Returns true for Bar, Cylinder, Cross and any unlisted style, and false for every other
		/// listed style.
		/// </summary>
		internal bool GetShapeFromPointStyle(PointStyle style, out ShapeBase shape)
		{
			switch (style)
			{
				case PointStyle.Bar:
				case PointStyle.Cylinder:
					shape = Rectangle;
					return true;

				case PointStyle.Cone:
				case PointStyle.Pyramid:
					shape = Triangle;
					return false;

				case PointStyle.InvertedCone:
				case PointStyle.InvertedPyramid:
					shape = InvertedTriangle;
					return false;

				case PointStyle.Sphere:
				case PointStyle.Ellipse:
					shape = Ellipse;
					return false;

				case PointStyle.Cross:
					shape = Cross;
					return true;

				case PointStyle.DiagonalCross:
					shape = DiagonalCross;
					return false;

				case PointStyle.Star:
					shape = Pentagram;
					return false;

				default:
					shape = Rectangle;
					return true;
			}
		}
#endregion SceneGDI Internal Method GetShapeFromPointStyle

		public override void OnRender()
		{
			ChartControlBase ctrlBase = GetControl();

			// The background is drawn between two camera activations; the second activation, with
			// true, stays in effect for the back watermarks and the series.
			this.Camera.Activate(null, false);
			ctrlBase.m_Background.Render(this);
			this.Camera.Activate(null, true);

			ctrlBase.m_Watermarks.Render(this, false );

			// Antialiasing is valid only for charting.
			this.SmoothingMode = m_bEnableAntialiasing ? 
				System.Drawing.Drawing2D.SmoothingMode.AntiAlias : System.Drawing.Drawing2D.SmoothingMode.None;

			// Draw the series
			foreach(Chart chart in ctrlBase.m_Charts)
			{
				// Every chart's series are drawn before any chart's texts, so texts from one chart
				// are never covered by another chart's series.
				chart.Render2D(this);
			}

			// Draw the labels and texts.
			this.Camera.Activate(null, false);
			foreach(Chart chart in ctrlBase.m_Charts)
			{
				chart.RenderTexts2D(this);
			}
			this.Camera.Activate(null, true);

			// Draw the legends.
			if(m_bUpdateAutoLegendItems)
			{
				// Populate the legend with automatic series.
				ctrlBase.m_Legends.ClearItemsFromAutoLegends();
				foreach(Chart chart in ctrlBase.m_Charts)
				{
					chart.PopulateLegend();
				}

				// Cleared so later renders reuse the same legend items until Refresh sets the flag
				// again.
				m_bUpdateAutoLegendItems = false;
			}

			ctrlBase.m_Legends.Render2D(this);

			// Draw the watermarks
			ctrlBase.m_Watermarks.Render(this, true);
			ctrlBase.m_Labels.Render2D(this);

			// Draw the control's frame.
			this.Camera.Activate(null, false);
			ctrlBase.m_Background.RenderFrameForeground(this);
		}

		public override void Refresh()
		{
			// The flag is set before the base refresh so that the render that follows rebuilds the
			// automatic legend items.
			m_bUpdateAutoLegendItems = true;

			base.Refresh();
		}

		public override void RenderOverlay()
		{
			this.Camera.Activate(null, false);

			// Interactivity operations are drawn in list order, each over the previous one.
			foreach(InteractivityOperation io in m_InteractivityOperations)
			{
				io.Render(this);
			}
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public void UpdateBackpointers(IRebindableParent parent)
		{
			// The parent is stored before the replicator walks the object graph with it.
			m_Parent = parent;
      new ReflectorReplicator().UpdateBackpointers(this, parent);
		}

	} // SceneGDI
#endregion SceneGDI
}
