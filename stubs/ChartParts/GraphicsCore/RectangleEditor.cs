// Stand-in for Xceed.Chart.GraphicsCore.RectangleEditor: the property-grid editor of a RectangleF
// (the chart margins): a dialog with its left, top, width and height.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Xceed.Chart.GraphicsCore
{
	public class RectangleEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			RectangleF rect = value is RectangleF ? (RectangleF)value : RectangleF.Empty;
			string[] arrNames = { "Left", "Top", "Width", "Height" };
			float[] arrValues = { rect.X, rect.Y, rect.Width, rect.Height };
			NumericUpDown[] arrEdits = new NumericUpDown[4];

			using (Form form = new Form())
			{
				form.Text = "Rectangle";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterParent;
				form.MinimizeBox = form.MaximizeBox = false;
				form.ClientSize = new Size(220, 160);

				for (int i = 0; i < 4; i++)
				{
					Label label = new Label();
					label.Text = arrNames[i];
					label.SetBounds(10, 12 + i * 28, 60, 20);
					arrEdits[i] = new NumericUpDown();
					arrEdits[i].DecimalPlaces = 2;
					arrEdits[i].Minimum = -100000;
					arrEdits[i].Maximum = 100000;
					arrEdits[i].Value = (decimal)arrValues[i];
					arrEdits[i].SetBounds(80, 10 + i * 28, 130, 20);
					form.Controls.Add(label);
					form.Controls.Add(arrEdits[i]);
				}

				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.SetBounds(50, 125, 75, 25);
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.SetBounds(135, 125, 75, 25);
				form.Controls.Add(ok);
				form.Controls.Add(cancel);
				form.AcceptButton = ok;
				form.CancelButton = cancel;

				if (form.ShowDialog() != DialogResult.OK)
				{
					return value;
				}
			}

			return new RectangleF((float)arrEdits[0].Value, (float)arrEdits[1].Value,
				(float)arrEdits[2].Value, (float)arrEdits[3].Value);
		}
	}
}
