// Stand-in for Xceed.Chart.Utilities.ObjectForm: a dialog that edits a copy of m_ObjectIn in a property grid;
// OK hands the copy out in m_ObjectOut, Cancel leaves m_ObjectOut null.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.Utilities
{
	public class ObjectForm : Form
	{
		public object m_ObjectIn;
		public object m_ObjectOut;

		private PropertyGrid m_PropertyGrid;
		private object m_EditedObject;

		/// <param name="bTopLevel">true when the form is opened by the program, false when it is opened from
		/// another editor</param>
		public ObjectForm(bool bTopLevel)
		{
			m_PropertyGrid = new PropertyGrid();
			m_PropertyGrid.Dock = DockStyle.Fill;

			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.Location = new Point(214, 8);
			okButton.Click += new EventHandler(OnOK);

			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.Location = new Point(298, 8);

			Panel buttonPanel = new Panel();
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.Size = new Size(384, 40);
			buttonPanel.Controls.Add(okButton);
			buttonPanel.Controls.Add(cancelButton);

			Text = "Object Editor";
			ClientSize = new Size(384, 440);
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = bTopLevel;
			StartPosition = bTopLevel ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.Add(m_PropertyGrid);
			Controls.Add(buttonPanel);
		}

		protected override void OnLoad(EventArgs e)
		{
			ICloneable cloneable = m_ObjectIn as ICloneable;
			m_EditedObject = cloneable != null ? cloneable.Clone() : new ReflectorReplicator().Replicate(m_ObjectIn);
			m_PropertyGrid.SelectedObject = m_EditedObject;

			base.OnLoad(e);
		}

		private void OnOK(object sender, EventArgs e)
		{
			m_ObjectOut = m_EditedObject;
		}
	}
}
