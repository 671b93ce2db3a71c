// Stand-in for Xceed.Chart.Standard.Backplane: the filled shape (with its shadow) drawn behind a
// text or a legend.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	public enum BackplaneStyle
	{
		Rectangle,
		CutEdgeRectangle,
		SmoothEdgeRectangle,
		Ellipse
	}

	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Backplane
	{
		internal bool m_bVisible = true;
		internal BackplaneStyle m_Style = BackplaneStyle.Rectangle;
		internal FillEffect m_FillEffect = new FillEffect(Color.White);
		internal Shadow m_Shadow = new Shadow();

		public Backplane()
		{
		}

		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		public BackplaneStyle Style
		{
			get { return m_Style; }
			set { m_Style = value; }
		}

		public FillEffect FillEffect
		{
			get { return m_FillEffect; }
		}

		public Shadow Shadow
		{
			get { return m_Shadow; }
		}

		/// <summary>
		/// Draws the backplane (and its shadow) around rect with the current transform of the device
		/// </summary>
		public void Render2D(GraphicsDeviceGDI device, RectangleF rect)
		{
			Graphics g = device.m_Graphics;

			using(GraphicsPath path = CreatePath(rect))
			{
				if(m_Shadow.m_nType != ShadowType.None)
				{
					using(GraphicsPath shadowPath = (GraphicsPath)path.Clone())
					using(Brush shadowBrush = new SolidBrush(m_Shadow.m_Color))
					{
						Matrix matrix = new Matrix();
						matrix.Translate(m_Shadow.m_Offset.X, m_Shadow.m_Offset.Y);
						shadowPath.Transform(matrix);
						g.FillPath(shadowBrush, shadowPath);
					}
				}

				using(Brush brush = m_FillEffect.CreateBrush(rect))
				{
					g.FillPath(brush, path);
				}
			}
		}

		private GraphicsPath CreatePath(RectangleF rc)
		{
			GraphicsPath path = new GraphicsPath();
			float fCut = Math.Min(rc.Width, rc.Height) / 4;

			switch(m_Style)
			{
				case BackplaneStyle.Ellipse:
					// the ellipse through the corners of the rectangle
					rc.Inflate(rc.Width * 0.2071f, rc.Height * 0.2071f);
					path.AddEllipse(rc);
					break;

				case BackplaneStyle.CutEdgeRectangle:
					path.AddPolygon(new PointF[] {
						new PointF(rc.Left + fCut, rc.Top), new PointF(rc.Right - fCut, rc.Top),
						new PointF(rc.Right, rc.Top + fCut), new PointF(rc.Right, rc.Bottom - fCut),
						new PointF(rc.Right - fCut, rc.Bottom), new PointF(rc.Left + fCut, rc.Bottom),
						new PointF(rc.Left, rc.Bottom - fCut), new PointF(rc.Left, rc.Top + fCut) });
					break;

				case BackplaneStyle.SmoothEdgeRectangle:
					if(fCut > 0)
					{
						path.AddArc(rc.Left, rc.Top, 2 * fCut, 2 * fCut, 180, 90);
						path.AddArc(rc.Right - 2 * fCut, rc.Top, 2 * fCut, 2 * fCut, 270, 90);
						path.AddArc(rc.Right - 2 * fCut, rc.Bottom - 2 * fCut, 2 * fCut, 2 * fCut, 0, 90);
						path.AddArc(rc.Left, rc.Bottom - 2 * fCut, 2 * fCut, 2 * fCut, 90, 90);
						path.CloseFigure();
						break;
					}
					path.AddRectangle(rc);
					break;

				default:
					path.AddRectangle(rc);
					break;
			}

			return path;
		}
	}
}
