/*
 * Describes a chart type for the wizard: its name and whether the GDI and OpenGL render devices
 * support it. Types supported by only one device get a highlight colour, sea green for OpenGL-only
 * and royal blue for GDI-only, so a list can mark them.
 */
using System.Drawing;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart
{
  internal class WizardTypeInfo
  {
    internal string m_sName;

    internal WizardTypeInfo(string sName, bool bSupportsGL, bool bSupportsGDI)
    {
      this.m_sName = sName;
      this.m_bSupportsGL = bSupportsGL;
      this.m_bSupportsGDI = bSupportsGDI;
    }

    public override string ToString()
    {
      return m_sName;
    }

    internal Brush GetSpecialBrush()
    {
      // The Brushes members are shared system brushes, so callers must not dispose the returned
      // brush.
      if (m_bSupportsGL)
        return Brushes.SeaGreen;

      return Brushes.RoyalBlue;
    }

    internal Color GetSpecialColor()
    {
      if (m_bSupportsGL)
        return Color.SeaGreen;

      return Color.RoyalBlue;
    }

    /// <summary>
    /// True only when exactly one device is supported. A type that supports both or neither gets no
    /// highlight.
    /// </summary>
    internal bool NeedsSpecialColor()
    {
      return (m_bSupportsGL != m_bSupportsGDI);
    }

    /// <summary>
    /// Any render device other than GDI or OpenGL reports false.
    /// </summary>
    internal bool SupportsRenderDevice(RenderDevice nRenderDevice)
    {
      if (nRenderDevice == RenderDevice.GDI)
        return m_bSupportsGDI;
      else if (nRenderDevice == RenderDevice.OpenGL)
        return m_bSupportsGL;

      return false;
    }

    private bool m_bSupportsGL;
    private bool m_bSupportsGDI;
  }
}
