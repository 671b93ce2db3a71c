/*
 * Modal dialog of the interactivity collection editor's Add button: the user picks one of the
 * eight interactivity operations. After it closes, m_nSelOp holds the selected index (0 =
 * Trackball ... 7 = Data Pan), or -1 when the dialog was cancelled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Summary description for AddInteractivityOperationForm.
  /// </summary>
  internal class AddInteractivityOperationForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.ComboBox comboBoxOperation;
    private System.Windows.Forms.Label label1;
    private System.ComponentModel.Container components = null;
    public int m_nSelOp = -1;

    public AddInteractivityOperationForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      m_nSelOp = -1;
    }

    private void buttonOK_Click(object sender, System.EventArgs e)
    {
      m_nSelOp = this.comboBoxOperation.SelectedIndex;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.comboBoxOperation = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(48, 64);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.TabIndex = 1;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(136, 64);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabIndex = 2;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 8);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(136, 23);
      this.label1.TabIndex = 3;
      this.label1.Text = "Interactivity Operation:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // comboBoxOperation
      // 
      this.comboBoxOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxOperation.Location = new System.Drawing.Point(8, 32);
      this.comboBoxOperation.Name = "comboBoxOperation";
      this.comboBoxOperation.Size = new System.Drawing.Size(203, 21);
      this.comboBoxOperation.TabIndex = 0;
      // 
      // AddInteractivityOperationForm
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(219, 95);
      this.Controls.Add(this.comboBoxOperation);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddInteractivityOperationForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Add Interactivity Operation";
      this.Load += new System.EventHandler(this.AddInteractivityOperationForm_Load);
      this.ResumeLayout(false);
    }
    #endregion

    private void AddInteractivityOperationForm_Load(object sender, System.EventArgs e)
    {
      // The order must match the switch in InteractivityOperationsCollectionForm.OnAddButtonClicked
      // (index 0 = Trackball).
      this.comboBoxOperation.Items.Add("Trackball");
      this.comboBoxOperation.Items.Add("Zoom");
      this.comboBoxOperation.Items.Add("Offset (Panning)");
      this.comboBoxOperation.Items.Add("Tooltips");
      this.comboBoxOperation.Items.Add("Cursor Change");
      this.comboBoxOperation.Items.Add("Data Zoom");
      this.comboBoxOperation.Items.Add("Data Cursor");
      this.comboBoxOperation.Items.Add("Data Pan");
      this.comboBoxOperation.SelectedIndex = 0;
    }
  }
}
