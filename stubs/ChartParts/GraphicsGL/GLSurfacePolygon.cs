// Stand-in for Xceed.Chart.GraphicsGL.GLSurfacePolygon: the immediate mode calls the surface
// series draw their polygons, lines and points with (Begin..., Color, Normal, Vertex, End).
// There is no OpenGL here: it keeps the current mode, colour and normal and counts the vertices
// given since the last Begin; nothing is drawn.
using System;
using System.Drawing;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	public class GLSurfacePolygon : GLPrimitive
	{
		internal enum Mode
		{
			None,
			Fan,
			Triangles,
			Lines
		}

		internal static Mode s_nMode = Mode.None;
		internal static Color s_Color = System.Drawing.Color.White;
		internal static Vector s_vecNormal = new Vector(0, 0, 1);
		internal static int s_nVertexCount;

		public static void BeginFan()
		{
			Begin(Mode.Fan);
		}

		public static void BeginTriangles()
		{
			Begin(Mode.Triangles);
		}

		public void BeginLines()
		{
			Begin(Mode.Lines);
		}

		public static void End()
		{
			s_nMode = Mode.None;
		}

		public static void Color(Color color)
		{
			s_Color = color;
		}

		/// <summary>
		/// Sets the current colour with an alpha from 0 (clear) to 1 (opaque).
		/// </summary>
		public static void Color(Color color, float fAlpha)
		{
			s_Color = System.Drawing.Color.FromArgb((int)(Math.Max(0f, Math.Min(1f, fAlpha)) * 255), color);
		}

		public static void Normal(float x, float y, float z)
		{
			s_vecNormal.SetXYZ(x, y, z);
		}

		public static void Vertex(float x, float y, float z)
		{
			s_nVertexCount++;
		}

		public static void Vertex(ref Vector v)
		{
			s_nVertexCount++;
		}

		private static void Begin(Mode nMode)
		{
			s_nMode = nMode;
			s_nVertexCount = 0;
		}
	}
}
