/*
 * Modal dialog of the series collection editor's Add button: it lists the SeriesType values in
 * their declared order and preselects the first. After it closes with OK, m_nNewSeriesIndex holds
 * the selected index, which the caller casts to SeriesType.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Summary description for AddSeriesForm.
  /// </summary>
  internal class AddSeriesForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ListBox listBoxSeriesType;
    private System.ComponentModel.Container components = null;
    public int m_nNewSeriesIndex;

    public AddSeriesForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    private void buttonOK_Click(object sender, System.EventArgs e)
    {
      m_nNewSeriesIndex = this.listBoxSeriesType.SelectedIndex;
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
      this.listBoxSeriesType = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(8, 232);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.TabIndex = 1;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(96, 232);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabIndex = 2;
      this.buttonCancel.Text = "Cancel";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 8);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(136, 23);
      this.label1.TabIndex = 3;
      this.label1.Text = "Series Type:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // listBoxSeriesType
      // 
      this.listBoxSeriesType.Location = new System.Drawing.Point(8, 32);
      this.listBoxSeriesType.Name = "listBoxSeriesType";
      this.listBoxSeriesType.Size = new System.Drawing.Size(160, 186);
      this.listBoxSeriesType.TabIndex = 0;
      // 
      // AddSeriesForm
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(176, 263);
      this.Controls.Add(this.listBoxSeriesType);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddSeriesForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Add Series";
      this.Load += new System.EventHandler(this.AddSeriesForm_Load);
      this.ResumeLayout(false);
    }
    #endregion

    private void AddSeriesForm_Load(object sender, System.EventArgs e)
    {
      // One entry per SeriesType value in declared order, so a list index is the enum value.
      this.listBoxSeriesType.Items.AddRange(Enum.GetNames(typeof(SeriesType)));
      this.listBoxSeriesType.SelectedIndex = 0;
    }
  }
}
