// Stand-in for Xceed.Chart.Graphics2D.Shapes.ShapeBase: a GDI shape laid out in m_Rect. Render
// fills it with the device's active fill effect, outlines it with the active pen and records its
// outline for hit testing; RenderShadow fills it, moved by the shadow offset, in the shadow colour.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Graphics2D.Shapes
{
	public abstract class ShapeBase
	{
		public RectangleF m_Rect;
		public float m_fElevation;

		protected GraphicsDeviceGDI m_Device;

		protected ShapeBase(GraphicsDeviceGDI device)
		{
			m_Device = device;
		}

		/// <summary>
		/// The outline of the shape in the current graphics coordinates.
		/// </summary>
		protected abstract GraphicsPath CreatePath();

		public virtual void Render()
		{
			Graphics g = m_Device.m_Graphics;
			if (g == null)
			{
				return;
			}

			using (GraphicsPath path = CreatePath())
			{
				FillEffectBase fillEffect = m_Device.m_ActiveFillEffect;
				if (fillEffect != null)
				{
					using (Brush brush = fillEffect.CreateBrush(BrushRect(path)))
					{
						g.FillPath(brush, path);
					}
				}

				Pen pen = m_Device.m_ActivePen.PrimaryPen;
				if (pen != null)
				{
					g.DrawPath(pen, path);
				}

				// a shape drawn as an outline alone is hit along its line, not inside
				if (fillEffect != null || pen != null)
				{
					RecordHit(path, fillEffect == null ? HitOutlineWidth(pen) : 0);
				}
			}
		}

		public void RenderShadow()
		{
			Graphics g = m_Device.m_Graphics;
			Shadow shadow = m_Device.m_ActiveShadow;
			if (g == null || shadow == null || shadow.m_nType == ShadowType.None)
			{
				return;
			}

			using (GraphicsPath path = CreatePath())
			using (Matrix offset = new Matrix())
			using (SolidBrush brush = new SolidBrush(shadow.Color))
			{
				offset.Translate(shadow.Offset.X, shadow.Offset.Y);
				path.Transform(offset);
				g.FillPath(brush, path);
			}
		}

		/// <summary>
		/// Records the outline, in surface pixels, for the device's current event sink; with
		/// fOutlineWidth above 0 the shape is hit only in a band of that width along its outline.
		/// </summary>
		protected void RecordHit(GraphicsPath path, float fOutlineWidth)
		{
			GraphicsPath hit = (GraphicsPath)path.Clone();
			using (Matrix transform = m_Device.m_Graphics.Transform)
			{
				hit.Transform(transform);
			}
			m_Device.AddHitRegion(hit, fOutlineWidth);
		}

		/// <summary>
		/// The band along a line drawn with the pen that hits it: the pen width plus two pixels on each side.
		/// </summary>
		protected static float HitOutlineWidth(Pen pen)
		{
			return pen.Width + 4;
		}

		private static RectangleF BrushRect(GraphicsPath path)
		{
			RectangleF rect = path.GetBounds();
			if (rect.Width < 1)
			{
				rect.Width = 1;
			}
			if (rect.Height < 1)
			{
				rect.Height = 1;
			}
			return rect;
		}
	}
}
