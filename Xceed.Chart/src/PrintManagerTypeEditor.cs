/*
 * Opens a modal print setup dialog for a chart's print manager from a property grid. The edited
 * value is passed to PrintManagerDialog, and the same object is returned.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Xceed.Chart
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal class PrintManagerTypeEditor : UITypeEditor
  {
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
    {
      // The cast throws InvalidCastException if the edited value is not a PrintManager. The
      // manager's own m_ChartControl field gives the dialog its chart.
      PrintManager printManager = (PrintManager)inObj;
      using (PrintManagerDialog dialog = new PrintManagerDialog(printManager, printManager.m_ChartControl))
        dialog.ShowDialog();
      // The same instance comes back, so the property keeps its reference and the dialog's changes
      // stay in that object.
      return inObj;
    }

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      // Displays a "..." type editor.
      return UITypeEditorEditStyle.Modal;
    }
  }
}
