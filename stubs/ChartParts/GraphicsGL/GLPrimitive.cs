// Stand-in for the primitives of Xceed.Chart.GraphicsGL: the shapes the GL scene hands out
// (lines, line arrays, quads, triangles, points, axis parallel solids, edge bars, intersected
// solids, pie and torus segments). There is no OpenGL here: a primitive keeps the vertices and
// settings the chart code gives it, and Render/RenderBorder draw nothing.
using System;
using System.Collections;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	public class GLPrimitive
	{
		/// <summary>
		/// Fills the primitive with the device's active fill effect (no OpenGL here: nothing is drawn).
		/// </summary>
		public virtual void Render()
		{
		}

		/// <summary>
		/// Outlines the primitive with the device's active line properties (no OpenGL here: nothing
		/// is drawn).
		/// </summary>
		public virtual void RenderBorder()
		{
		}
	}

	/// <summary>
	/// A line from v1 to v2.
	/// </summary>
	public class GLLine : GLPrimitive
	{
		public Vector v1;
		public Vector v2;

		/// <summary>
		/// Outlines the line over a fill it borders; drawn as RenderBorder.
		/// </summary>
		public void RenderBorderOverlap()
		{
			RenderBorder();
		}

		/// <summary>
		/// Outlines the line in one pass (2D lines); drawn as RenderBorder.
		/// </summary>
		public void RenderBorderSinglePass()
		{
			RenderBorder();
		}
	}

	/// <summary>
	/// A batch of lines: AddLine collects them, RenderBorder (or the device's FlushArrays) draws
	/// the batch and empties it.
	/// </summary>
	public class GLLineArray : GLPrimitive
	{
		internal ArrayList m_arrVertices = new ArrayList();

		public void AddLine(float x1, float y1, float z1, float x2, float y2, float z2)
		{
			m_arrVertices.Add(new Vector(x1, y1, z1));
			m_arrVertices.Add(new Vector(x2, y2, z2));
		}

		public void AddLine(ref Vector v1, ref Vector v2)
		{
			m_arrVertices.Add(v1);
			m_arrVertices.Add(v2);
		}

		public override void RenderBorder()
		{
			m_arrVertices.Clear();
		}
	}

	/// <summary>
	/// A quad v1, v2, v3, v4.
	/// </summary>
	public class GLQuad : GLPrimitive
	{
		public Vector v1;
		public Vector v2;
		public Vector v3;
		public Vector v4;

		/// <summary>
		/// Renders the floor rectangle from (x1, y1, z1) to (x2, y2, z2).
		/// </summary>
		public void FloorSpecialRender(float x1, float x2, float y1, float y2, float z1, float z2)
		{
			v1.SetXYZ(x1, y1, z1);
			v2.SetXYZ(x2, y1, z1);
			v3.SetXYZ(x2, y2, z2);
			v4.SetXYZ(x1, y2, z2);
			Render();
		}
	}

	/// <summary>
	/// A quad seen from both sides.
	/// </summary>
	public class GL2SidedQuad : GLQuad
	{
	}

	/// <summary>
	/// A triangle v1, v2, v3.
	/// </summary>
	public class GLTriangle : GLPrimitive
	{
		public Vector v1;
		public Vector v2;
		public Vector v3;
	}

	/// <summary>
	/// A point at v, or (BeginPoints/EndPoints) a batch of points given as surface vertices.
	/// </summary>
	public class GLPoint : GLPrimitive
	{
		public Vector v;
		public float PointSize = 1f;

		internal bool m_bInBatch;

		public void BeginPoints(float fSize)
		{
			PointSize = fSize;
			m_bInBatch = true;
		}

		public void EndPoints()
		{
			m_bInBatch = false;
		}
	}

	/// <summary>
	/// A solid (bar, cylinder, cone, pyramid, sphere, marker shape...) whose axes are parallel
	/// to the model axes: centered on Center, sized by Dimensions.
	/// </summary>
	public class GLAxisParallelPrimitive : GLPrimitive
	{
		public Vector Center;
		public Vector Dimensions;
	}

	public class GLBar : GLAxisParallelPrimitive
	{
	}

	public class GLEllipse : GLAxisParallelPrimitive
	{
	}

	/// <summary>
	/// A bar with smoothed or cut edges; EdgePercent is the size of the edge in percent of the
	/// smaller side.
	/// </summary>
	public class GLEdgeBar : GLAxisParallelPrimitive
	{
		public bool m_bHasTopEdge = true;
		public bool m_bHasBottomEdge = true;

		internal int m_nEdgePercent;

		public int EdgePercent
		{
			set { m_nEdgePercent = value; }
		}
	}

	/// <summary>
	/// A cone or pyramid cut by two planes at the coordinates m_fIntersectCoord1 and
	/// m_fIntersectCoord2 along its height (upside down when m_bInverted).
	/// </summary>
	public class GLIntersectedPrimitive : GLAxisParallelPrimitive
	{
		public bool m_bInverted;
		public float m_fIntersectCoord1;
		public float m_fIntersectCoord2;
	}

	/// <summary>
	/// A pie or torus segment around Center between two angles (degrees).
	/// </summary>
	public class GLSegmentPrimitive : GLPrimitive
	{
		public Vector Center;
		public int EdgePercent;
		public float m_fDepth;
		public float m_fRadius;
		public float m_fRadius1;
		public float m_fRadius2;

		internal float m_fBeginAngle;
		internal float m_fEndAngle;

		public void SetAngles(float fBeginAngle, float fEndAngle)
		{
			m_fBeginAngle = fBeginAngle;
			m_fEndAngle = fEndAngle;
		}
	}
}
