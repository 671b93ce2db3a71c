// Stand-in for Xceed.Chart.Utilities.ObjectEditor: edits an object in an ObjectForm from the property grid.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Xceed.Chart.Utilities
{
	public class ObjectEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			ObjectForm form = new ObjectForm(false);
			form.m_ObjectIn = value;

			if(form.ShowDialog() == DialogResult.Cancel)
				return value;

			return form.m_ObjectOut;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
