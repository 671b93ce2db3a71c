// Stand-in for the shapes of Xceed.Chart.Graphics2D.Shapes that the GDI scene draws: rectangle,
// triangles, ellipse, pie, ring segment, cut and smooth edge bar, cross, diagonal cross,
// pentagram, intersected triangle, polygon and line.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Graphics2D.Shapes
{
	public class ChartRectangle : ShapeBase
	{
		internal ChartRectangle(GraphicsDeviceGDI device) : base(device)
		{
		}

		protected override GraphicsPath CreatePath()
		{
			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(m_Rect);
			return path;
		}
	}

	public class Ellipse : ShapeBase
	{
		internal Ellipse(GraphicsDeviceGDI device) : base(device)
		{
		}

		protected override GraphicsPath CreatePath()
		{
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(m_Rect);
			return path;
		}
	}

	/// <summary>
	/// A triangle with its apex at the top middle of the rectangle (inverted: at the bottom).
	/// </summary>
	public class Triangle : ShapeBase
	{
		private bool m_bInverted;

		internal Triangle(GraphicsDeviceGDI device, bool bInverted) : base(device)
		{
			m_bInverted = bInverted;
		}

		protected override GraphicsPath CreatePath()
		{
			float fCenter = m_Rect.Left + m_Rect.Width / 2;
			GraphicsPath path = new GraphicsPath();
			if (m_bInverted)
			{
				path.AddPolygon(new PointF[] { new PointF(m_Rect.Left, m_Rect.Top), new PointF(m_Rect.Right, m_Rect.Top), new PointF(fCenter, m_Rect.Bottom) });
			}
			else
			{
				path.AddPolygon(new PointF[] { new PointF(fCenter, m_Rect.Top), new PointF(m_Rect.Right, m_Rect.Bottom), new PointF(m_Rect.Left, m_Rect.Bottom) });
			}
			return path;
		}
	}

	/// <summary>
	/// The part of a triangle spanning m_Rect that lies between the heights m_fIntersectCoord1
	/// and m_fIntersectCoord2 (pixels), as a stacked cone or pyramid segment.
	/// </summary>
	public class IntersectedTriangle : ShapeBase
	{
		public bool m_bInverted;
		public float m_fIntersectCoord1;
		public float m_fIntersectCoord2;

		internal IntersectedTriangle(GraphicsDeviceGDI device) : base(device)
		{
		}

		protected override GraphicsPath CreatePath()
		{
			float fTop = Math.Max(m_Rect.Top, Math.Min(m_fIntersectCoord1, m_fIntersectCoord2));
			float fBottom = Math.Min(m_Rect.Bottom, Math.Max(m_fIntersectCoord1, m_fIntersectCoord2));
			float fCenter = m_Rect.Left + m_Rect.Width / 2;
			float fTopHalf = HalfWidthAt(fTop);
			float fBottomHalf = HalfWidthAt(fBottom);

			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(new PointF[] {
				new PointF(fCenter - fTopHalf, fTop), new PointF(fCenter + fTopHalf, fTop),
				new PointF(fCenter + fBottomHalf, fBottom), new PointF(fCenter - fBottomHalf, fBottom) });
			return path;
		}

		private float HalfWidthAt(float y)
		{
			if (m_Rect.Height <= 0)
			{
				return m_Rect.Width / 2;
			}
			float fFromApex = m_bInverted ? m_Rect.Bottom - y : y - m_Rect.Top;
			return m_Rect.Width / 2 * fFromApex / m_Rect.Height;
		}
	}

	/// <summary>
	/// A bar whose top and/or bottom corners are cut (or, smooth, rounded) by m_fEdgePercent
	/// percent of its half width or half height, whichever is smaller.
	/// </summary>
	public class CutEdgeBar : ShapeBase
	{
		public bool m_bHasTopEdge = true;
		public bool m_bHasBottomEdge = true;
		public int m_fEdgePercent = 15;

		private bool m_bSmooth;

		internal CutEdgeBar(GraphicsDeviceGDI device, bool bSmooth) : base(device)
		{
			m_bSmooth = bSmooth;
		}

		protected override GraphicsPath CreatePath()
		{
			RectangleF r = m_Rect;
			float e = Math.Min(r.Width, r.Height) / 2 * Math.Max(0, Math.Min(100, m_fEdgePercent)) / 100f;
			GraphicsPath path = new GraphicsPath();

			if (e <= 0)
			{
				path.AddRectangle(r);
				return path;
			}

			if (m_bSmooth)
			{
				float d = 2 * e;
				if (m_bHasTopEdge)
				{
					path.AddArc(r.Left, r.Top, d, d, 180, 90);
					path.AddArc(r.Right - d, r.Top, d, d, 270, 90);
				}
				else
				{
					path.AddLine(r.Left, r.Top, r.Right, r.Top);
				}
				if (m_bHasBottomEdge)
				{
					path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
					path.AddArc(r.Left, r.Bottom - d, d, d, 90, 90);
				}
				else
				{
					path.AddLine(r.Right, r.Bottom, r.Left, r.Bottom);
				}
				path.CloseFigure();
				return path;
			}

			PointF[] top = m_bHasTopEdge
				? new PointF[] { new PointF(r.Left, r.Top + e), new PointF(r.Left + e, r.Top), new PointF(r.Right - e, r.Top), new PointF(r.Right, r.Top + e) }
				: new PointF[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top) };
			PointF[] bottom = m_bHasBottomEdge
				? new PointF[] { new PointF(r.Right, r.Bottom - e), new PointF(r.Right - e, r.Bottom), new PointF(r.Left + e, r.Bottom), new PointF(r.Left, r.Bottom - e) }
				: new PointF[] { new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
			PointF[] points = new PointF[top.Length + bottom.Length];
			top.CopyTo(points, 0);
			bottom.CopyTo(points, top.Length);
			path.AddPolygon(points);
			return path;
		}
	}

	/// <summary>
	/// Shapes given as a polygon in the unit square, stretched over m_Rect.
	/// </summary>
	public abstract class UnitPolygonShape : ShapeBase
	{
		private PointF[] m_arrUnitPoints;

		protected UnitPolygonShape(GraphicsDeviceGDI device, PointF[] arrUnitPoints) : base(device)
		{
			m_arrUnitPoints = arrUnitPoints;
		}

		protected override GraphicsPath CreatePath()
		{
			PointF[] points = new PointF[m_arrUnitPoints.Length];
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = new PointF(m_Rect.Left + m_arrUnitPoints[i].X * m_Rect.Width, m_Rect.Top + m_arrUnitPoints[i].Y * m_Rect.Height);
			}
			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(points);
			return path;
		}
	}

	public class Cross : UnitPolygonShape
	{
		internal Cross(GraphicsDeviceGDI device) : base(device, new PointF[] {
			new PointF(1/3f, 0), new PointF(2/3f, 0), new PointF(2/3f, 1/3f), new PointF(1, 1/3f),
			new PointF(1, 2/3f), new PointF(2/3f, 2/3f), new PointF(2/3f, 1), new PointF(1/3f, 1),
			new PointF(1/3f, 2/3f), new PointF(0, 2/3f), new PointF(0, 1/3f), new PointF(1/3f, 1/3f) })
		{
		}
	}

	public class DiagonalCross : UnitPolygonShape
	{
		internal DiagonalCross(GraphicsDeviceGDI device) : base(device, new PointF[] {
			new PointF(0, 0.2f), new PointF(0.2f, 0), new PointF(0.5f, 0.3f), new PointF(0.8f, 0),
			new PointF(1, 0.2f), new PointF(0.7f, 0.5f), new PointF(1, 0.8f), new PointF(0.8f, 1),
			new PointF(0.5f, 0.7f), new PointF(0.2f, 1), new PointF(0, 0.8f), new PointF(0.3f, 0.5f) })
		{
		}
	}

	/// <summary>
	/// A five-pointed star with its top point up.
	/// </summary>
	public class Pentagram : UnitPolygonShape
	{
		internal Pentagram(GraphicsDeviceGDI device) : base(device, StarPoints())
		{
		}

		private static PointF[] StarPoints()
		{
			PointF[] points = new PointF[10];
			for (int i = 0; i < 10; i++)
			{
				double fAngle = -Math.PI / 2 + i * Math.PI / 5;
				float fRadius = (i % 2 == 0) ? 0.5f : 0.19f;
				points[i] = new PointF(0.5f + fRadius * (float)Math.Cos(fAngle), 0.5f + fRadius * (float)Math.Sin(fAngle));
			}
			return points;
		}
	}

	/// <summary>
	/// A pie slice of the ellipse in m_Rect, between two angles in degrees (clockwise from the
	/// positive x axis, as System.Drawing counts them).
	/// </summary>
	public class PieShape : ShapeBase
	{
		protected float m_fBeginAngle;
		protected float m_fEndAngle;

		internal PieShape(GraphicsDeviceGDI device) : base(device)
		{
		}

		public void SetAngles(float fBeginAngle, float fEndAngle)
		{
			m_fBeginAngle = fBeginAngle;
			m_fEndAngle = fEndAngle;
		}

		protected override GraphicsPath CreatePath()
		{
			GraphicsPath path = new GraphicsPath();
			if (m_Rect.Width > 0 && m_Rect.Height > 0)
			{
				path.AddPie(m_Rect.X, m_Rect.Y, m_Rect.Width, m_Rect.Height, m_fBeginAngle, m_fEndAngle - m_fBeginAngle);
			}
			return path;
		}
	}

	/// <summary>
	/// A segment of the ring between the ellipse in m_Rect and the inner ellipse of radii
	/// m_fInnerRadiusX/Y around the same center.
	/// </summary>
	public class RingSegment : PieShape
	{
		public float m_fInnerRadiusX;
		public float m_fInnerRadiusY;

		internal RingSegment(GraphicsDeviceGDI device) : base(device)
		{
		}

		protected override GraphicsPath CreatePath()
		{
			GraphicsPath path = new GraphicsPath();
			if (m_Rect.Width <= 0 || m_Rect.Height <= 0)
			{
				return path;
			}

			float fSweep = m_fEndAngle - m_fBeginAngle;
			RectangleF inner = new RectangleF(
				m_Rect.X + m_Rect.Width / 2 - m_fInnerRadiusX, m_Rect.Y + m_Rect.Height / 2 - m_fInnerRadiusY,
				2 * m_fInnerRadiusX, 2 * m_fInnerRadiusY);

			path.AddArc(m_Rect, m_fBeginAngle, fSweep);
			if (inner.Width > 0 && inner.Height > 0)
			{
				path.AddArc(inner, m_fEndAngle, -fSweep);
			}
			path.CloseFigure();
			return path;
		}
	}

	public class Polygon : ShapeBase
	{
		public PointF[] m_arrPoints = new PointF[0];

		internal Polygon(GraphicsDeviceGDI device) : base(device)
		{
		}

		/// <summary>
		/// Sets m_Rect to the bounds of the points.
		/// </summary>
		public void SetRectFromPoints()
		{
			using (GraphicsPath path = CreatePath())
			{
				m_Rect = path.GetBounds();
			}
		}

		protected override GraphicsPath CreatePath()
		{
			GraphicsPath path = new GraphicsPath();
			if (m_arrPoints != null && m_arrPoints.Length >= 3)
			{
				path.AddPolygon(m_arrPoints);
			}
			else if (m_arrPoints != null && m_arrPoints.Length == 2)
			{
				path.AddLines(m_arrPoints);
			}
			return path;
		}
	}

	/// <summary>
	/// A line from v1 to v2, drawn with the active pen.
	/// </summary>
	public class Line : ShapeBase
	{
		public PointF v1;
		public PointF v2;

		internal Line(GraphicsDeviceGDI device) : base(device)
		{
		}

		protected override GraphicsPath CreatePath()
		{
			GraphicsPath path = new GraphicsPath();
			path.AddLine(v1, v2);
			return path;
		}

		public override void Render()
		{
			Graphics g = m_Device.m_Graphics;
			Pen pen = m_Device.m_ActivePen.PrimaryPen;
			if (g == null || pen == null)
			{
				return;
			}

			g.DrawLine(pen, v1, v2);

			using (GraphicsPath path = CreatePath())
			{
				RecordHit(path, HitOutlineWidth(pen));
			}
		}

		/// <summary>
		/// Draws the line's shadow: the line properties' width, in the colour of the shadow that
		/// ActivateShadowPen (or else ActivateShadow) set, moved by its offset.
		/// </summary>
		public void RenderShadow(LineProperties lineProps)
		{
			Graphics g = m_Device.m_Graphics;
			Shadow shadow = m_Device.m_ActiveShadowPen != null ? m_Device.m_ActiveShadowPen : m_Device.m_ActiveShadow;
			if (g == null || shadow == null || shadow.m_nType == Xceed.Chart.GraphicsCore.ShadowType.None || lineProps == null)
			{
				return;
			}

			using (Pen pen = new Pen(shadow.Color, lineProps.Width * m_Device.m_fScale2DObjects))
			{
				g.DrawLine(pen, v1.X + shadow.Offset.X, v1.Y + shadow.Offset.Y, v2.X + shadow.Offset.X, v2.Y + shadow.Offset.Y);
			}
		}
	}
}
