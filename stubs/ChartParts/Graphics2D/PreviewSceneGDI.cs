// Stand-in for Xceed.Chart.Graphics2D.PreviewSceneGDI: a small GDI device for previews; a frame
// shows the active fill effect and line properties on a rectangle that covers the surface.
using System;
using System.Drawing;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Graphics2D
{
	public class PreviewSceneGDI : ChartSceneBaseGDI
	{
		public PreviewSceneGDI()
		{
			m_nRenderMode = DeviceRenderMode.Thumbnail;
		}

		public override void OnRender()
		{
			Camera.Activate(null, false);

			Size size = m_RenderSurface.SurfaceDimensions;
			Rectangle.m_Rect = new RectangleF(2, 2, size.Width - 5, size.Height - 5);
			Rectangle.Render();
		}
	}
}
