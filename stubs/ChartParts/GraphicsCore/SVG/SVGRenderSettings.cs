// Stand-in for Xceed.Chart.GraphicsCore.SVG.SVGRenderSettings: the settings object passed with an
// SVG export (GraphicsDeviceBase.RenderSVGDocument); the stand-in export embeds the chart as an
// image, so it has nothing to set.
using System;

namespace Xceed.Chart.GraphicsCore.SVG
{
	[Serializable]
	public class SVGRenderSettings
	{
	}
}
