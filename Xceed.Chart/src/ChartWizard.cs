using System.Runtime.InteropServices;

namespace Xceed.Chart
{
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class ChartWizard
  {
    protected ChartControl m_Control;
    
		// constructor
		public ChartWizard(ChartControl ctrl) 
		{
      m_Control = ctrl; 
		}

    public void ShowDialog()
    {
      using (Xceed.Chart.ChartWizardForm wizard=new ChartWizardForm(m_Control))
      {
        wizard.ShowDialog();
      }
    }
  }
}
