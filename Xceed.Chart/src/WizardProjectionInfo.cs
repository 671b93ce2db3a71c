/*
 * Pairs a display name with a predefined projection value. ToString returns the name, so a list
 * shows readable text while keeping the projection.
 */
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart
{
  internal class WizardProjectionInfo
  {
    public override string ToString()
    {
      return m_sName;
    }

    internal string m_sName;
    internal PredefinedProjection m_nProjection;

    internal WizardProjectionInfo(string sName, PredefinedProjection nProjection)
    {
      this.m_sName = sName;
      this.m_nProjection = nProjection;
    }
  }
}
