// Stand-in for Xceed.Chart.Graphics2D.ChartSceneBaseGDI: the GDI chart scene. It maps model
// coordinates to pixels with the scale the camera computed (m_fModelScaleX/Y; y grows upwards in
// the model), relative to the model origin that the camera put at the graphics origin, and holds
// the shapes and the shadow the chart code draws with.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Graphics2D
{
	public class ChartSceneBaseGDI : GraphicsDeviceGDI
	{
		public float m_fModelScaleX = 1f;
		public float m_fModelScaleY = 1f;

		private ShapeBase m_Cross;
		private CutEdgeBar m_CutEdgeBar;
		private ShapeBase m_DiagonalCross;
		private IntersectedTriangle m_IntersectedTriangle;
		private ShapeBase m_InvertedTriangle;
		private ShapeBase m_Pentagram;
		private PieShape m_Pie;
		private ChartRectangle m_Rectangle;
		private RingSegment m_RingSegment;
		private CutEdgeBar m_SmoothEdgeBar;
		private ShapeBase m_Triangle;

		protected ChartSceneBaseGDI()
		{
			m_Cross = new Cross(this);
			m_CutEdgeBar = new CutEdgeBar(this, false);
			m_DiagonalCross = new DiagonalCross(this);
			m_IntersectedTriangle = new IntersectedTriangle(this);
			m_InvertedTriangle = new Triangle(this, true);
			m_Pentagram = new Pentagram(this);
			m_Pie = new PieShape(this);
			m_Rectangle = new ChartRectangle(this);
			m_RingSegment = new RingSegment(this);
			m_SmoothEdgeBar = new CutEdgeBar(this, true);
			m_Triangle = new Triangle(this, false);
		}

		#region Shapes

		public ShapeBase Cross
		{
			get { return m_Cross; }
		}

		public CutEdgeBar CutEdgeBar
		{
			get { return m_CutEdgeBar; }
		}

		public ShapeBase DiagonalCross
		{
			get { return m_DiagonalCross; }
		}

		public IntersectedTriangle IntersectedTriangle
		{
			get { return m_IntersectedTriangle; }
		}

		public ShapeBase InvertedTriangle
		{
			get { return m_InvertedTriangle; }
		}

		public ShapeBase Pentagram
		{
			get { return m_Pentagram; }
		}

		public PieShape Pie
		{
			get { return m_Pie; }
		}

		public ChartRectangle Rectangle
		{
			get { return m_Rectangle; }
		}

		public RingSegment RingSegment
		{
			get { return m_RingSegment; }
		}

		public CutEdgeBar SmoothEdgeBar
		{
			get { return m_SmoothEdgeBar; }
		}

		public ShapeBase Triangle
		{
			get { return m_Triangle; }
		}

		#endregion

		#region Shadows

		/// <summary>
		/// The shadow that RenderShadow of the shapes draws (none when null).
		/// </summary>
		public void ActivateShadow(Shadow shadow)
		{
			m_ActiveShadow = shadow;
		}

		/// <summary>
		/// The shadow that Line.RenderShadow draws lines with.
		/// </summary>
		public void ActivateShadowPen(Shadow shadow)
		{
			m_ActiveShadowPen = shadow;
		}

		#endregion

		#region Model scale

		public float ModelScaleXNR(float x)
		{
			return x * m_fModelScaleX;
		}

		public float ModelScaleYNR(float y)
		{
			return -y * m_fModelScaleY;
		}

		public float ModelScaleX(float x)
		{
			return (float)Math.Round(ModelScaleXNR(x));
		}

		public float ModelScaleY(float y)
		{
			return (float)Math.Round(ModelScaleYNR(y));
		}

		public PointF ModelScale(float x, float y)
		{
			return new PointF(ModelScaleX(x), ModelScaleY(y));
		}

		public PointF ModelScale(Vector v)
		{
			return ModelScale(v.x, v.y);
		}

		public PointF ModelScaleNR(float x, float y)
		{
			return new PointF(ModelScaleXNR(x), ModelScaleYNR(y));
		}

		public SizeF ModelScaleSizeNR(float w, float h)
		{
			return new SizeF(w * m_fModelScaleX, h * m_fModelScaleY);
		}

		/// <summary>
		/// The pixel rectangle of the model rectangle whose lower left corner is (x, y).
		/// </summary>
		public RectangleF MapRect(float x, float y, float w, float h)
		{
			return RectangleF.FromLTRB(ModelScaleX(x), ModelScaleY(y + h), ModelScaleX(x + w), ModelScaleY(y));
		}

		public RectangleF MapRectNR(float x, float y, float w, float h)
		{
			return RectangleF.FromLTRB(ModelScaleXNR(x), ModelScaleYNR(y + h), ModelScaleXNR(x + w), ModelScaleYNR(y));
		}

		/// <summary>
		/// The pixel rectangle spanned by two model points, in any order.
		/// </summary>
		public RectangleF MapNormRectPoints(float x1, float y1, float x2, float y2)
		{
			float fX1 = ModelScaleX(x1);
			float fX2 = ModelScaleX(x2);
			float fY1 = ModelScaleY(y1);
			float fY2 = ModelScaleY(y2);
			return RectangleF.FromLTRB(Math.Min(fX1, fX2), Math.Min(fY1, fY2), Math.Max(fX1, fX2), Math.Max(fY1, fY2));
		}

		#endregion

		#region Clipping

		/// <summary>
		/// Limits the drawing to a rectangle in model pixels.
		/// </summary>
		public void SetClipRect(RectangleF rect)
		{
			if (m_Graphics != null)
			{
				m_Graphics.SetClip(rect);
			}
		}

		public void ResetClipRect()
		{
			if (m_Graphics != null)
			{
				m_Graphics.ResetClip();
			}
		}

		#endregion
	}
}
