/*
 * Dialog that binds an OleDbDataAdapter to one sheet of an Excel workbook. The user picks an .xls
 * file; its sheets are read from the workbook's schema through the Jet OLE DB provider (the
 * provider must be installed, otherwise the error is shown and no sheet is listed), and the chosen
 * sheet becomes the adapter's select command. Without an adapter, one is created in the designer
 * of the given site. OK returns DialogResult.OK and Cancel returns DialogResult.No.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
  [ EditorBrowsable( EditorBrowsableState.Never ) ]
  internal class ExcelDataWizard : System.Windows.Forms.Form
  {
    #region Private Fields
    private System.Windows.Forms.Button buttonBrowse;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.ComboBox comboBoxSheets;
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox textBoxFile;
    /// <summary>
    /// The adapter being edited; null until OK when the wizard creates a new one.
    /// </summary>
    private OleDbDataAdapter m_DataAdapter;
    private ISite m_Site;
    #endregion

    public ExcelDataWizard( ISite site, OleDbDataAdapter dataAdapter )
    {
      InitializeComponent();

      this.m_Site = site;
      this.m_DataAdapter = dataAdapter;
    }

    private void buttonBrowse_Click( object sender, System.EventArgs e )
    {
      OpenFileDialog fileDialog = new OpenFileDialog();
      fileDialog.Filter = "Excel Workbooks (*.xls)|*.xls";
      fileDialog.FileName = this.textBoxFile.Text;

      if( fileDialog.ShowDialog( this ) == DialogResult.OK )
      {
        this.textBoxFile.Text = fileDialog.FileName;
        this.FillSheets();
      }

      fileDialog.Dispose();
    }

    private void buttonOK_Click( object sender, System.EventArgs e )
    {
      if( this.m_DataAdapter == null )
      {
        IDesignerHost designerHost = (IDesignerHost)this.m_Site.GetService( typeof( IDesignerHost ) );
        using( DesignerTransaction transaction = designerHost.CreateTransaction( "Creating new " + typeof( OleDbDataAdapter ).ToString() ) )
        {
          this.m_DataAdapter = (OleDbDataAdapter)designerHost.CreateComponent( typeof( OleDbDataAdapter ) );
          transaction.Commit();
        }
      }

      // Set through the property descriptor so that a designer sees the change.
      OleDbCommand selectCommand = new OleDbCommand( GetSelectCommandText( (string)this.comboBoxSheets.SelectedItem ),
                                                     new OleDbConnection( GetConnectionString( this.textBoxFile.Text ) ) );
      TypeDescriptor.GetProperties( this.m_DataAdapter )[ "SelectCommand" ].SetValue( this.m_DataAdapter, selectCommand );
    }

    private void comboBoxSheets_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      this.buttonOK.Enabled = this.comboBoxSheets.SelectedIndex != -1;
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    private void ExcelDataWizard_Load( object sender, System.EventArgs e )
    {
      // An adapter that already reads a workbook starts from its file and sheet.
      if( this.m_DataAdapter != null && this.m_DataAdapter.SelectCommand != null && this.m_DataAdapter.SelectCommand.Connection != null )
      {
        this.textBoxFile.Text = this.m_DataAdapter.SelectCommand.Connection.DataSource;
        this.FillSheets();

        foreach( string sheet in this.comboBoxSheets.Items )
        {
          if( GetSelectCommandText( sheet ) == this.m_DataAdapter.SelectCommand.CommandText )
            this.comboBoxSheets.SelectedItem = sheet;
        }
      }
    }

    /// <summary>
    /// Lists the tables of the workbook (its sheets and named ranges) and selects the first one.
    /// </summary>
    private void FillSheets()
    {
      this.comboBoxSheets.Items.Clear();

      try
      {
        using( OleDbConnection connection = new OleDbConnection( GetConnectionString( this.textBoxFile.Text ) ) )
        {
          connection.Open();
          DataTable tables = connection.GetOleDbSchemaTable( OleDbSchemaGuid.Tables, null );
          foreach( DataRow row in tables.Rows )
            this.comboBoxSheets.Items.Add( (string)row[ "TABLE_NAME" ] );
        }
      }
      catch( Exception exception )
      {
        MessageBox.Show( this, "Cannot read the workbook: " + exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
      }

      if( this.comboBoxSheets.Items.Count > 0 )
        this.comboBoxSheets.SelectedIndex = 0;
    }

    private static string GetConnectionString( string fileName )
    {
      OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
      builder.Provider = "Microsoft.Jet.OLEDB.4.0";
      builder.DataSource = fileName;
      builder[ "Extended Properties" ] = "Excel 8.0;HDR=Yes";
      return builder.ConnectionString;
    }

    /// <summary>
    /// A sheet name is an identifier, not a value, so it is bracketed rather than passed as a
    /// parameter; Excel does not allow brackets in sheet names.
    /// </summary>
    private static string GetSelectCommandText( string sheet )
    {
      return "SELECT * FROM [" + sheet + "]";
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.textBoxFile = new System.Windows.Forms.TextBox();
      this.buttonBrowse = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.comboBoxSheets = new System.Windows.Forms.ComboBox();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point( 8, 8 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 80, 21 );
      this.label1.TabIndex = 5;
      this.label1.Text = "Workbook:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBoxFile
      // 
      this.textBoxFile.Location = new System.Drawing.Point( 88, 8 );
      this.textBoxFile.Name = "textBoxFile";
      this.textBoxFile.ReadOnly = true;
      this.textBoxFile.Size = new System.Drawing.Size( 216, 20 );
      this.textBoxFile.TabIndex = 0;
      // 
      // buttonBrowse
      // 
      this.buttonBrowse.Location = new System.Drawing.Point( 312, 7 );
      this.buttonBrowse.Name = "buttonBrowse";
      this.buttonBrowse.TabIndex = 1;
      this.buttonBrowse.Text = "Browse...";
      this.buttonBrowse.Click += new System.EventHandler( this.buttonBrowse_Click );
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point( 8, 40 );
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size( 80, 21 );
      this.label2.TabIndex = 6;
      this.label2.Text = "Sheet:";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // comboBoxSheets
      // 
      this.comboBoxSheets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxSheets.Location = new System.Drawing.Point( 88, 40 );
      this.comboBoxSheets.Name = "comboBoxSheets";
      this.comboBoxSheets.Size = new System.Drawing.Size( 216, 21 );
      this.comboBoxSheets.TabIndex = 2;
      this.comboBoxSheets.SelectedIndexChanged += new System.EventHandler( this.comboBoxSheets_SelectedIndexChanged );
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Enabled = false;
      this.buttonOK.Location = new System.Drawing.Point( 232, 80 );
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.TabIndex = 3;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new System.EventHandler( this.buttonOK_Click );
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.No;
      this.buttonCancel.Location = new System.Drawing.Point( 312, 80 );
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabIndex = 4;
      this.buttonCancel.Text = "Cancel";
      // 
      // ExcelDataWizard
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size( 394, 111 );
      this.Controls.Add( this.buttonCancel );
      this.Controls.Add( this.buttonOK );
      this.Controls.Add( this.comboBoxSheets );
      this.Controls.Add( this.label2 );
      this.Controls.Add( this.buttonBrowse );
      this.Controls.Add( this.textBoxFile );
      this.Controls.Add( this.label1 );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ExcelDataWizard";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Excel Data Wizard";
      this.Load += new System.EventHandler( this.ExcelDataWizard_Load );
      this.ResumeLayout( false );
    }
    #endregion
  }
}
