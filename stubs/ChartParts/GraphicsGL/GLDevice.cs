// Stand-in for Xceed.Chart.GraphicsGL.GLDevice: the OpenGL render device of the chart control.
// There is no OpenGL here: the device keeps the state the scene sets and reads back (current
// pass, alpha pass request, active line properties and light model, 2D / alpha / line / polygon
// modes, polygon offset, two-sided rendering, colour material, clip planes, transforms) and hands
// out primitives that keep their vertices but draw nothing, so the GL render code runs to its end.
// A frame, to the window or to a bitmap, is left cleared to the background colour (the fill
// colour of the control's background, white before it is known; clear with a transparent
// background): a plain picture.
using System;
using System.Collections;
using System.Drawing;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.GraphicsGL
{
	public class GLDevice : GraphicsDeviceBase
	{
		#region State

		internal RenderPass m_nCurrentPass = RenderPass.PolygonPass;
		internal bool m_bAlphaPassIsRequested;
		internal LineProperties m_ActiveLineProperties;
		internal LightModel m_ActiveLightModel;
		internal GLTexture m_Texture = new GLTexture();

		internal bool m_b2DRendering;
		internal bool m_b2DLines;
		internal bool m_b2DLinesSmooth;
		internal bool m_b2DPolygons;
		internal bool m_b2DPolygonsTransparent;
		internal bool m_bAlphaRendering;
		internal bool m_bLineRendering;
		internal bool m_bPolygonRendering;

		internal bool m_bColorMaterial;
		internal bool m_bPolygonOffset = true;
		internal float m_fPolygonOffsetFactor;
		internal float m_fPolygonOffsetUnits;
		internal bool m_bTwoSidedRendering;
		internal int m_nEnabledClipPlanes;

		/// <summary>
		/// The model transform (column major 4x4), and the ones BeginTransform saved.
		/// </summary>
		internal float[] m_arrTransform = Identity();
		private Stack m_TransformStack = new Stack();

		/// <summary>
		/// The target of the frame being rendered (null between frames).
		/// </summary>
		private Graphics m_FrameGraphics;

		#endregion

		#region Primitives

		private GLBar m_Bar = new GLBar();
		private GLAxisParallelPrimitive m_Cone = new GLAxisParallelPrimitive();
		private GLAxisParallelPrimitive m_Cross = new GLAxisParallelPrimitive();
		private GLEdgeBar m_CutEdgeBar = new GLEdgeBar();
		private GLAxisParallelPrimitive m_Cylinder = new GLAxisParallelPrimitive();
		private GLAxisParallelPrimitive m_DiagonalCross = new GLAxisParallelPrimitive();
		private GLAxisParallelPrimitive m_Diamond2D = new GLAxisParallelPrimitive();
		private GLEllipse m_Ellipse = new GLEllipse();
		private GLAxisParallelPrimitive m_Ellipse2D = new GLAxisParallelPrimitive();
		private GLIntersectedPrimitive m_IntersectedCone = new GLIntersectedPrimitive();
		private GLIntersectedPrimitive m_IntersectedPyramid = new GLIntersectedPrimitive();
		private GLAxisParallelPrimitive m_InvertedCone = new GLAxisParallelPrimitive();
		private GLAxisParallelPrimitive m_InvertedPyramid = new GLAxisParallelPrimitive();
		private GLAxisParallelPrimitive m_InvertedTriangle2D = new GLAxisParallelPrimitive();
		private GLLine m_Line = new GLLine();
		private GLLineArray m_LineArray = new GLLineArray();
		private GLSegmentPrimitive m_Pie = new GLSegmentPrimitive();
		private GLPoint m_Point = new GLPoint();
		private GLAxisParallelPrimitive m_Pyramid = new GLAxisParallelPrimitive();
		private GLQuad m_Quad = new GLQuad();
		private GL2SidedQuad m_Quad2S = new GL2SidedQuad();
		private GLAxisParallelPrimitive m_Rectangle2D = new GLAxisParallelPrimitive();
		private GLEdgeBar m_SmoothEdgeBar = new GLEdgeBar();
		private GLSegmentPrimitive m_SmoothEdgePie = new GLSegmentPrimitive();
		private GLAxisParallelPrimitive m_Sphere = new GLAxisParallelPrimitive();
		private GLAxisParallelPrimitive m_Sphere1 = new GLAxisParallelPrimitive();
		private GLAxisParallelPrimitive m_Sphere2 = new GLAxisParallelPrimitive();
		private GLAxisParallelPrimitive m_Sphere3 = new GLAxisParallelPrimitive();
		private GLAxisParallelPrimitive m_Star = new GLAxisParallelPrimitive();
		private GLSurfacePolygon m_SurfacePolygon = new GLSurfacePolygon();
		private GLSegmentPrimitive m_TorusSegment = new GLSegmentPrimitive();
		private GLTriangle m_Triangle = new GLTriangle();
		private GLAxisParallelPrimitive m_Triangle2D = new GLAxisParallelPrimitive();
		private GLTriangle m_Triangle2S = new GLTriangle();

		public GLBar Bar { get { return m_Bar; } }
		public GLAxisParallelPrimitive Cone { get { return m_Cone; } }
		public GLAxisParallelPrimitive Cross { get { return m_Cross; } }
		public GLEdgeBar CutEdgeBar { get { return m_CutEdgeBar; } }
		public GLAxisParallelPrimitive Cylinder { get { return m_Cylinder; } }
		public GLAxisParallelPrimitive DiagonalCross { get { return m_DiagonalCross; } }
		public GLAxisParallelPrimitive Diamond2D { get { return m_Diamond2D; } }
		public GLEllipse Ellipse { get { return m_Ellipse; } }
		public GLAxisParallelPrimitive Ellipse2D { get { return m_Ellipse2D; } }
		public GLIntersectedPrimitive IntersectedCone { get { return m_IntersectedCone; } }
		public GLIntersectedPrimitive IntersectedPyramid { get { return m_IntersectedPyramid; } }
		public GLAxisParallelPrimitive InvertedCone { get { return m_InvertedCone; } }
		public GLAxisParallelPrimitive InvertedPyramid { get { return m_InvertedPyramid; } }
		public GLAxisParallelPrimitive InvertedTriangle2D { get { return m_InvertedTriangle2D; } }
		public GLLine Line { get { return m_Line; } }
		public GLLineArray LineArray { get { return m_LineArray; } }
		public GLSegmentPrimitive Pie { get { return m_Pie; } }
		public GLPoint Point { get { return m_Point; } }
		public GLAxisParallelPrimitive Pyramid { get { return m_Pyramid; } }
		public GLQuad Quad { get { return m_Quad; } }
		public GL2SidedQuad Quad2S { get { return m_Quad2S; } }
		public GLAxisParallelPrimitive Rectangle2D { get { return m_Rectangle2D; } }
		public GLEdgeBar SmoothEdgeBar { get { return m_SmoothEdgeBar; } }
		public GLSegmentPrimitive SmoothEdgePie { get { return m_SmoothEdgePie; } }
		public GLAxisParallelPrimitive Sphere { get { return m_Sphere; } }
		public GLAxisParallelPrimitive Sphere1 { get { return m_Sphere1; } }
		public GLAxisParallelPrimitive Sphere2 { get { return m_Sphere2; } }
		public GLAxisParallelPrimitive Sphere3 { get { return m_Sphere3; } }
		public GLAxisParallelPrimitive Star { get { return m_Star; } }
		public GLSurfacePolygon SurfacePolygon { get { return m_SurfacePolygon; } }
		public GLSegmentPrimitive TorusSegment { get { return m_TorusSegment; } }
		public GLTriangle Triangle { get { return m_Triangle; } }
		public GLAxisParallelPrimitive Triangle2D { get { return m_Triangle2D; } }
		public GLTriangle Triangle2S { get { return m_Triangle2S; } }

		#endregion

		#region Passes

		public RenderPass CurrentPass
		{
			get { return m_nCurrentPass; }
			set { m_nCurrentPass = value; }
		}

		/// <summary>
		/// Set when a fill met in the polygon pass is transparent: the chart then renders an
		/// alpha pass for it.
		/// </summary>
		public bool AlphaPassIsRequested
		{
			get { return m_bAlphaPassIsRequested; }
			set { m_bAlphaPassIsRequested = value; }
		}

		/// <summary>
		/// Whether a fill is rendered in the current pass: opaque fills in the polygon pass (a
		/// transparent one requests the alpha pass instead), transparent fills in the alpha pass,
		/// any fill in the other passes.
		/// </summary>
		public bool CanRenderFE(FillEffect fillEffect)
		{
			switch (m_nCurrentPass)
			{
				case RenderPass.PolygonPass:
					if (fillEffect.IsTransparent())
					{
						m_bAlphaPassIsRequested = true;
						return false;
					}
					return true;

				case RenderPass.AlphaPass:
					return fillEffect.IsTransparent();

				default:
					return true;
			}
		}

		public void ActivatePolygonRendering()
		{
			m_bPolygonRendering = true;
		}

		public void DeactivatePolygonRendering()
		{
			m_bPolygonRendering = false;
		}

		public void ActivateAlphaRendering()
		{
			m_bAlphaRendering = true;
		}

		public void DeactivateAlphaRendering()
		{
			m_bAlphaRendering = false;
		}

		public void ActivateLineRendering()
		{
			m_bLineRendering = true;
		}

		public void DeactivateLineRendering()
		{
			m_bLineRendering = false;
		}

		#endregion

		#region 2D rendering

		public void Activate2DRendering()
		{
			m_b2DRendering = true;
		}

		public void Deactivate2DRendering()
		{
			m_b2DRendering = false;
		}

		public void Activate2DLines(bool bSmooth)
		{
			m_b2DLines = true;
			m_b2DLinesSmooth = bSmooth;
		}

		public void Deactivate2DLines()
		{
			m_b2DLines = false;
		}

		public void Activate2DPolygons(bool bTransparent)
		{
			m_b2DPolygons = true;
			m_b2DPolygonsTransparent = bTransparent;
		}

		public void Deactivate2DPolygons()
		{
			m_b2DPolygons = false;
		}

		#endregion

		#region Fill, lines and lights

		/// <summary>
		/// The texture of the active fill effect: fills other than a solid colour are textures.
		/// </summary>
		public GLTexture CurrentTexture
		{
			get
			{
				FillEffect fillEffect = m_ActiveFillEffect as FillEffect;
				if (fillEffect == null || fillEffect.Type == FillEffectType.Solid)
				{
					return null;
				}
				return m_Texture;
			}
		}

		public void ActivateLineProperties(LineProperties lineProps)
		{
			m_ActiveLineProperties = lineProps;
		}

		/// <summary>
		/// Offsets the fills drawn next behind their border, by half the border width (no offset
		/// when the border is not drawn).
		/// </summary>
		public void ActivateOffsetNF(LineProperties lineProps)
		{
			if (lineProps.CanRender())
			{
				PolygonOffsetNF(lineProps.Width * 0.5f, 1f);
			}
			else
			{
				PolygonOffsetNF(0f, 0f);
			}
		}

		public void ActivateLightModel(LightModel lightModel)
		{
			m_ActiveLightModel = lightModel;
		}

		public void EnableColorMaterialNF()
		{
			m_bColorMaterial = true;
		}

		public void DisableColorMaterialNF()
		{
			m_bColorMaterial = false;
		}

		#endregion

		#region Polygon offset, two-sided rendering, clip planes

		public void PolygonOffsetNF(float fFactor, float fUnits)
		{
			m_fPolygonOffsetFactor = fFactor;
			m_fPolygonOffsetUnits = fUnits;
		}

		public void EnablePolygonOffsetNF()
		{
			m_bPolygonOffset = true;
		}

		public void DisablePolygonOffsetNF()
		{
			m_bPolygonOffset = false;
		}

		/// <summary>
		/// Turns two-sided rendering on and returns whether it was on before, for
		/// DisableTwoSidedRenderingNF to restore.
		/// </summary>
		public bool EnableTwoSidedRenderingNF()
		{
			bool bPrevState = m_bTwoSidedRendering;
			m_bTwoSidedRendering = true;
			return bPrevState;
		}

		public void DisableTwoSidedRenderingNF(bool bPrevState)
		{
			m_bTwoSidedRendering = bPrevState;
		}

		public void EnableClipPlaneNF(int nPlane, Vector vNormal, Vector vOffset)
		{
			m_nEnabledClipPlanes |= 1 << nPlane;
		}

		public void DisableClipPlaneNF(int nPlane)
		{
			m_nEnabledClipPlanes &= ~(1 << nPlane);
		}

		/// <summary>
		/// Sends the pending line batch (the primitives draw nothing here).
		/// </summary>
		public void FlushArrays()
		{
			m_LineArray.RenderBorder();
		}

		#endregion

		#region Transforms

		public void BeginTransform()
		{
			m_TransformStack.Push(m_arrTransform.Clone());
		}

		public void EndTransform()
		{
			m_arrTransform = (float[])m_TransformStack.Pop();
		}

		public void SetTranslationNF(float x, float y, float z)
		{
			float[] arrTranslation = Identity();
			arrTranslation[12] = x;
			arrTranslation[13] = y;
			arrTranslation[14] = z;
			MultiplyTransform(arrTranslation);
		}

		/// <summary>
		/// Rotates by fAngle degrees around the axis (x, y, z).
		/// </summary>
		public void SetRotationNF(float fAngle, float x, float y, float z)
		{
			Vector axis = new Vector(x, y, z);
			axis.Normalize();
			x = axis.x;
			y = axis.y;
			z = axis.z;

			double dAngle = fAngle * Math.PI / 180.0;
			float c = (float)Math.Cos(dAngle);
			float s = (float)Math.Sin(dAngle);
			float t = 1 - c;

			MultiplyTransform(new float[] {
				t * x * x + c,     t * x * y + s * z, t * x * z - s * y, 0,
				t * x * y - s * z, t * y * y + c,     t * y * z + s * x, 0,
				t * x * z + s * y, t * y * z - s * x, t * z * z + c,     0,
				0,                 0,                 0,                 1 });
		}

		private void MultiplyTransform(float[] arrRight)
		{
			float[] arrResult = new float[16];
			for (int nCol = 0; nCol < 4; nCol++)
			{
				for (int nRow = 0; nRow < 4; nRow++)
				{
					float fSum = 0;
					for (int k = 0; k < 4; k++)
					{
						fSum += m_arrTransform[k * 4 + nRow] * arrRight[nCol * 4 + k];
					}
					arrResult[nCol * 4 + nRow] = fSum;
				}
			}
			m_arrTransform = arrResult;
		}

		private static float[] Identity()
		{
			return new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
		}

		#endregion

		#region Frames

		/// <summary>
		/// True while the frame being rendered goes to a bitmap rather than to the window.
		/// </summary>
		public bool IsBitmapRenderSurface()
		{
			return m_RenderSurface.IsBitmap;
		}

		/// <summary>
		/// Keeps the target of the frame, cleared to white, while the scene runs on it.
		/// </summary>
		protected override void RenderFrame(Graphics g, Size size, bool bWindow)
		{
			m_FrameGraphics = g;
			ClearFrame(Color.White);
			try
			{
				base.RenderFrame(g, size, bWindow);
			}
			finally
			{
				m_FrameGraphics = null;
			}
		}

		/// <summary>
		/// Clears the frame being rendered to the background colour (the control's background
		/// calls it with its fill colour); a transparent background stays clear.
		/// </summary>
		internal void ClearFrame(Color color)
		{
			if (m_FrameGraphics != null && !m_bTransparentBackground)
			{
				m_FrameGraphics.Clear(color);
			}
		}

		#endregion
	}
}
