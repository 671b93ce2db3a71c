// Stand-in for Xceed.Chart.Graphics2D.GraphicsDeviceGDI: the render device that draws with
// System.Drawing into the control's window or a bitmap. m_Graphics is the target of the frame
// being drawn; the shapes fill with the active fill effect and outline with the active pen.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Graphics2D
{
	/// <summary>
	/// The pen that the GDI shapes outline with.
	/// </summary>
	public class PenInfo
	{
		public Pen PrimaryPen;
	}

	public class GraphicsDeviceGDI : GraphicsDeviceBase
	{
		public Graphics m_Graphics;
		public PenInfo m_ActivePen = new PenInfo();

		internal Shadow m_ActiveShadow;
		internal Shadow m_ActiveShadowPen;

		private SmoothingMode m_nSmoothingMode = SmoothingMode.None;
		private ShapeBase m_Ellipse;
		private Line m_Line;
		private Polygon m_Polygon;

		public GraphicsDeviceGDI()
		{
			m_Ellipse = new Ellipse(this);
			m_Line = new Line(this);
			m_Polygon = new Polygon(this);
			Camera.Activated += new EventHandler(OnCameraActivated);
		}

		public ShapeBase Ellipse
		{
			get { return m_Ellipse; }
		}

		public Line Line
		{
			get { return m_Line; }
		}

		public Polygon Polygon
		{
			get { return m_Polygon; }
		}

		public SmoothingMode SmoothingMode
		{
			get { return m_nSmoothingMode; }
			set
			{
				m_nSmoothingMode = value;
				if (m_Graphics != null)
				{
					m_Graphics.SmoothingMode = value;
				}
			}
		}

		/// <summary>
		/// Makes the line properties the outline of the shapes drawn next (none when null or not
		/// renderable); the width follows the device's 2D object scale.
		/// </summary>
		public void ActivateLineProperties(LineProperties lineProps, int nIndex)
		{
			if (m_ActivePen.PrimaryPen != null)
			{
				m_ActivePen.PrimaryPen.Dispose();
				m_ActivePen.PrimaryPen = null;
			}

			if (lineProps != null && lineProps.CanRender())
			{
				Pen pen = lineProps.CreatePen();
				pen.Width = pen.Width * m_fScale2DObjects;
				m_ActivePen.PrimaryPen = pen;
			}
		}

		protected override void RenderFrame(Graphics g, Size size, bool bWindow)
		{
			m_Graphics = g;
			g.SmoothingMode = m_nSmoothingMode;
			if (!m_bTransparentBackground)
			{
				g.Clear(Color.White);
			}

			try
			{
				base.RenderFrame(g, size, bWindow);
			}
			finally
			{
				m_Graphics = null;
			}
		}

		/// <summary>
		/// With a view, model coordinates are drawn relative to the pixel of the model origin,
		/// turned by the viewer rotation; without one, in surface pixels. The origin is a whole
		/// pixel, so that the rounded model scale (ModelScaleX/Y) puts the shapes on whole pixels.
		/// </summary>
		private void OnCameraActivated(object sender, EventArgs e)
		{
			if (m_Graphics == null)
			{
				return;
			}

			m_Graphics.ResetTransform();
			if (Camera.m_View != null)
			{
				m_Graphics.TranslateTransform((float)Math.Round(Camera.m_ptOrigin.X), (float)Math.Round(Camera.m_ptOrigin.Y));
				m_Graphics.RotateTransform(-Camera.m_View.ViewerRotation);
			}
		}
	}
}
