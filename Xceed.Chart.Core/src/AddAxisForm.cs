/*
 * Modal dialog of the axis collection editor's Add button: the user picks the orientation of the
 * new custom axis and one of the predefined positions of that orientation. After it closes, the
 * caller reads the selected indices of OrientationComboBox and PositionComboBox.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Summary description for AddAxisForm.
  /// </summary>
  internal class AddAxisForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    public System.Windows.Forms.ComboBox OrientationComboBox;
    public System.Windows.Forms.ComboBox PositionComboBox;
    private System.ComponentModel.Container components = null;

    public AddAxisForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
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
      this.label2 = new System.Windows.Forms.Label();
      this.OrientationComboBox = new System.Windows.Forms.ComboBox();
      this.PositionComboBox = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(56, 72);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.TabIndex = 2;
      this.buttonOK.Text = "OK";
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(144, 72);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabIndex = 3;
      this.buttonCancel.Text = "Cancel";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 8);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(72, 21);
      this.label1.TabIndex = 4;
      this.label1.Text = "Orientation:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(8, 38);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(72, 21);
      this.label2.TabIndex = 5;
      this.label2.Text = "Position:";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // OrientationComboBox
      // 
      this.OrientationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.OrientationComboBox.Location = new System.Drawing.Point(88, 8);
      this.OrientationComboBox.Name = "OrientationComboBox";
      this.OrientationComboBox.Size = new System.Drawing.Size(131, 21);
      this.OrientationComboBox.TabIndex = 0;
      this.OrientationComboBox.SelectedIndexChanged += new System.EventHandler(this.OrientationComboBox_SelectedIndexChanged);
      // 
      // PositionComboBox
      // 
      this.PositionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.PositionComboBox.Location = new System.Drawing.Point(88, 38);
      this.PositionComboBox.Name = "PositionComboBox";
      this.PositionComboBox.Size = new System.Drawing.Size(131, 21);
      this.PositionComboBox.TabIndex = 1;
      // 
      // AddAxisForm
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(227, 103);
      this.Controls.Add(this.PositionComboBox);
      this.Controls.Add(this.OrientationComboBox);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddAxisForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Add Custom Axis";
      this.Load += new System.EventHandler(this.AddAxisForm_Load);
      this.ResumeLayout(false);
    }
    #endregion

    private void AddAxisForm_Load(object sender, System.EventArgs e)
    {
      // The order of both lists must match the switch in AxisCollectionForm.OnAddButtonClicked.
      this.OrientationComboBox.Items.Add("Vertical");
      this.OrientationComboBox.Items.Add("Horizontal");
      this.OrientationComboBox.SelectedIndex = 0;
    }

    private void OrientationComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.PositionComboBox.Items.Clear();

      if( this.OrientationComboBox.SelectedIndex == 0 )
      {
        this.PositionComboBox.Items.Add("Front Left");
        this.PositionComboBox.Items.Add("Front Right");
        this.PositionComboBox.Items.Add("Back Right");
      }
      else
      {
        this.PositionComboBox.Items.Add("Front Bottom");
        this.PositionComboBox.Items.Add("Front Top");
        this.PositionComboBox.Items.Add("Back Top");
      }

      this.PositionComboBox.SelectedIndex = 0;
    }
  }
}
