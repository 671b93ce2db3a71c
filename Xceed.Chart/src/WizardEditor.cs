/*
 * Opens the chart wizard as a modal dialog from a property grid, then returns the same wizard
 * object.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Xceed.Chart
{
  internal class WizardEditor : UITypeEditor
  {
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
    {
      // The cast throws InvalidCastException if the edited value is not a ChartWizard.
      ChartWizard dlg = (ChartWizard)inObj;
      dlg.ShowDialog();
      return inObj;
    }

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      // Displays a "..." type editor.
      return UITypeEditorEditStyle.Modal;
    }
  }
}
