/*
 * Modal dialog that lists five wizard names, preselects the first one on load, and closes from
 * either button. After it closes, the caller reads GetDataAdapterType, which maps the selected
 * list index to an ADO.NET data adapter type.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OracleClient;


namespace Xceed.Chart.Core
{
  /// <summary>
  /// Summary description for SelectDataAdapterForm.
  /// </summary>
  public class SelectDataAdapterForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonCreate;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ListBox listBox1;
    private System.ComponentModel.Container components = null;

    public SelectDataAdapterForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// The designer setup gives this button DialogResult OK, so after Close the caller can tell
    /// Create from Cancel.
    /// </summary>
    private void buttonCreate_Click(object sender, System.EventArgs e)
    {
      this.Close();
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

    public Type GetDataAdapterType()
    {
      // Indices follow the order in which items are added in SelectDataAdapterForm_Load; index 4
      // and no selection (-1) both return typeof(System.DBNull) rather than an adapter type.
      switch( this.listBox1.SelectedIndex)
      {
        case 0:
          return typeof(OleDbDataAdapter);
        case 1:
          return typeof(SqlDataAdapter);
        case 2:
          return typeof(OracleDataAdapter);
        case 3:
          return typeof(OdbcDataAdapter);
        case 4:
          return typeof(System.DBNull);
        default:
          return typeof(System.DBNull);
      }
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectDataAdapterForm));
      this.buttonCreate = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.listBox1 = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      // 
      // buttonCreate
      // 
      this.buttonCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonCreate.Location = new System.Drawing.Point(8, 144);
      this.buttonCreate.Name = "buttonCreate";
      this.buttonCreate.TabIndex = 0;
      this.buttonCreate.Text = "Create";
      this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(96, 144);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 8);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(136, 23);
      this.label1.TabIndex = 3;
      this.label1.Text = "Choose Wizard:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // listBox1
      // 
      this.listBox1.Location = new System.Drawing.Point(8, 32);
      this.listBox1.Name = "listBox1";
      this.listBox1.Size = new System.Drawing.Size(160, 108);
      this.listBox1.TabIndex = 4;
      // 
      // SelectDataAdapterForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(176, 175);
      this.Controls.Add(this.listBox1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonCreate);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelectDataAdapterForm";
      this.ShowInTaskbar = false;
      this.Text = "Create new data adapter";
      this.Load += new System.EventHandler(this.SelectDataAdapterForm_Load);
      this.ResumeLayout(false);
    }
    #endregion

    private void SelectDataAdapterForm_Load(object sender, System.EventArgs e)
    {
      // Adding, removing or reordering entries here must be matched in the GetDataAdapterType
      // switch.
      this.listBox1.Items.Add("OleDb Data Wizard");
      this.listBox1.Items.Add("Sql Data Wizard");
      this.listBox1.Items.Add("Oracle Data Wizard");
      this.listBox1.Items.Add("Odbc Data Wizard");
      this.listBox1.Items.Add("Excel Data Wizard"); //not supported, needs Jet.OleDB.4.0 to open excel documents
      // With index 0 selected, GetDataAdapterType yields OleDbDataAdapter unless the user picks
      // another entry.
      this.listBox1.SelectedIndex = 0;
    }
  }
}
