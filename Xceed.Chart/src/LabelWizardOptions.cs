using System.Runtime.InteropServices;
using System.Drawing;

namespace Xceed.Chart
{
  [ClassInterface( ClassInterfaceType.AutoDual )]
  internal class LabelWizardOptions
  {
    internal int     m_nHorzPositionIndex;
    internal int     m_nBackplaneStyleIndex;
    internal string  m_sLabelText;
    internal Color   m_BackplaneColor;
    internal Color   m_Color;
    internal Font    m_Font;   
  }
}
