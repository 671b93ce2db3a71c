using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace Xceed.Chart
{
  internal class ChartToolbarControlDesigner : ControlDesigner
  {
    public ChartToolbarControlDesigner()
    {
      Licenser.Unlock();
    }

    public void OnClearAllButtons(object sender, System.EventArgs e)
    {
      Xceed.Chart.ChartToolbarControl aToolbar = ((Xceed.Chart.ChartToolbarControl)Control);

      aToolbar.ButtonsConfig.Clear();

      aToolbar.Invalidate();
    }

    public void OnEditButtons(object sender, System.EventArgs e)
    {
      Xceed.Chart.ChartToolbarControl aToolbar = ((Xceed.Chart.ChartToolbarControl)Control);

      using (Xceed.Chart.ChartToolbarConfigForm aConfigForm = new Xceed.Chart.ChartToolbarConfigForm())
      {
        aConfigForm.m_ButtonConfig = aToolbar.ButtonsConfig;

        if(aConfigForm.ShowDialog() != DialogResult.Cancel)
          aToolbar.ButtonsConfig = aConfigForm.m_ButtonConfig;
      }
    }

    public void OnResetDefaultButtons(object sender, System.EventArgs e)
    {
      ((Xceed.Chart.ChartToolbarControl)Control).ResetDefaults();
    }

    public override DesignerVerbCollection Verbs
    {
      get
      {
        DesignerVerbCollection aVerbs = new DesignerVerbCollection();

        EventHandler handler = new System.EventHandler(this.OnResetDefaultButtons);
        DesignerVerb verb = new DesignerVerb("Reset Default Buttons", handler );
        aVerbs.Add(verb);
        handler = new System.EventHandler(OnClearAllButtons);
        verb = new DesignerVerb("Clear All Buttons", handler );
        aVerbs.Add(verb);
        handler = new System.EventHandler(OnEditButtons);
        verb = new DesignerVerb("Edit Buttons...", handler );
        aVerbs.Add(verb);

        return aVerbs;
      }
    }
  }
}
