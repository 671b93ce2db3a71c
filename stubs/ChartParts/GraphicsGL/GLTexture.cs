// Stand-in for Xceed.Chart.GraphicsGL.GLTexture: the texture of the active fill effect of a GL
// device. There is no OpenGL here: it keeps the planes the chart code maps it on and applies
// nothing.
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	public class GLTexture
	{
		internal Vector m_vecOrigin;
		internal Vector m_vecVertDirection;
		internal Vector m_vecHorzDirection;

		/// <summary>
		/// Maps the texture with its origin at v1, its top edge towards v2 and its right edge
		/// towards v3.
		/// </summary>
		public void SetTextureGenerationPlanes(ref Vector v1, ref Vector v2, ref Vector v3)
		{
			m_vecOrigin = v1;
			m_vecVertDirection.Subtract(ref v2, ref v1);
			m_vecHorzDirection.Subtract(ref v3, ref v1);
		}
	}
}
