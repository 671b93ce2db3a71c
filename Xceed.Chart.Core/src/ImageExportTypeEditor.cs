/*
 * Property-grid editor that opens ImageExportDialog modally for an ImageExport and returns the
 * value unchanged.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System;

namespace Xceed.Chart.Core
{
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class ImageExportTypeEditor : UITypeEditor
	{
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj )
		{
			// The cast throws if the edited value is not an ImageExport.
			ImageExport imageExport = (ImageExport)inObj;
			using (ImageExportDialog imageExportDialog = new ImageExportDialog( imageExport, imageExport.m_BaseControl ))
			{
				imageExportDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				imageExportDialog.ShowDialog();
			}
			return inObj;
		}

		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
