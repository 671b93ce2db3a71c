// Stand-in for Xceed.Chart.GraphicsGL.GLPreviewScene: the small GL device the editors preview
// with. There is no OpenGL here: a preview frame is the cleared surface of GLDevice.
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.GraphicsGL
{
	public class GLPreviewScene : GLDevice
	{
		public GLPreviewScene()
		{
			m_nRenderMode = DeviceRenderMode.Thumbnail;
		}
	}
}
