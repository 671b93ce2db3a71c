/*
 * A design-time dialog that finds every DataSet and DbDataAdapter component in the designer
 * container and registers each one with the chart's binding manager. The developer can create,
 * edit, delete and preview those sources, then bind each data series of a chart series to a column
 * of a chosen source. Loading fills the source lists first and then the chart list. Picking a
 * chart fills the series list, and picking a series rebuilds a panel with one label, combo box and
 * checkbox per data series. Edits in that panel are written straight into the DataSeries objects.
 * Only the two-argument constructor sets up the site, designer host and control lists that the
 * handlers rely on.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Xceed.Chart.UIControls;

namespace Xceed.Chart.Core
{
  [ EditorBrowsable( EditorBrowsableState.Never ) ]
  public class DataBindingWizardForm : System.Windows.Forms.Form
  {
    #region Private Fields
    private System.Windows.Forms.Button buttonClose;
    private System.Windows.Forms.Button buttonDeleteDataSource;
    private System.Windows.Forms.Button buttonEditDataSource;
    private System.Windows.Forms.Button buttonNewDataSource;
    private System.Windows.Forms.CheckBox checkBoxPreviewData;
    private System.Windows.Forms.ComboBox comboBoxCharts;
    private System.Windows.Forms.ComboBox comboBoxDataSource;
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.DataGrid dataGridPreviw;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.ListBox listBoxDataSources;
    private System.Windows.Forms.ListBox listBoxSeries;
    /// <summary>
    /// Combo boxes created by CreateControls, one per data series, in the same order as
    /// m_CurrDataSeriesCollection.
    /// </summary>
    private ArrayList m_arrCheckBoxes;
    private ArrayList m_arrComboBoxes;
    private ChartControlBase m_ChartControlBase;
    private Chart m_CurrChart;
    /// <summary>
    /// Schema of the current chart's data source, taken from the binding manager; when it is null
    /// or has no tables, the column combos offer only the empty entry.
    /// </summary>
    private DataSet m_CurrDataScheme;
    private DataSeriesCollection m_CurrDataSeriesCollection;
    /// <summary>
    /// Component picked in the data source list; it drives the Edit and Delete buttons and the
    /// preview, and is reset to null after a delete.
    /// </summary>
    private IComponent m_CurrentDataSource;
    private SeriesBase m_CurrSeries;
    private IDesignerHost m_DesignerHost;
    private ISite m_Site;
    private System.Windows.Forms.Panel panelDataSeries;
    private Xceed.Chart.UIControls.TabControl tabControl1;
    private Xceed.Chart.UIControls.TabPage tabPageDataSeries;
    private Xceed.Chart.UIControls.TabPage tabPagePreviewData;
    #endregion

    /// <summary>
    /// Builds only the controls; the site, designer host and control lists are set only by the
    /// other constructor.
    /// </summary>
    [ EditorBrowsable( EditorBrowsableState.Never ) ]
    public DataBindingWizardForm()
    {
      //
      // Required for Windows Form Designer support
      //
      this.InitializeComponent();
    }

    public DataBindingWizardForm( ChartControlBase chartControlBase, ISite site )
    {
      //
      // Required for Windows Form Designer support
      //
      this.InitializeComponent();

      this.m_CurrentDataSource = null;
      this.m_CurrChart = null;
      this.m_CurrSeries = null;
      this.m_CurrDataScheme = null;
      this.m_arrComboBoxes = new ArrayList();
      this.m_arrCheckBoxes = new ArrayList();

      this.m_ChartControlBase = chartControlBase;
      this.m_Site = site;
      // The site must not be null because it is used directly here; the host it yields is checked
      // for null only in CreateNewConnection.
      this.m_DesignerHost = (IDesignerHost)m_Site.GetService( typeof( IDesignerHost ) );
    }

    private void buttonCancel_Click( object sender, System.EventArgs e )
    {
      this.Close();
    }

    private void buttonDeleteDataSource_Click( object sender, System.EventArgs e )
    {
      // Delete is enabled only when the current source is a DbDataAdapter (see UpdateButtons), so
      // this cast yields an adapter.
      System.Data.IDbDataAdapter dbAdapter = m_CurrentDataSource as System.Data.IDbDataAdapter;

      //we have to destroy connection as well, but only if it's not used by other providers
      if( dbAdapter.SelectCommand != null && dbAdapter.SelectCommand.Connection != null )
      {
        IDbConnection connection = dbAdapter.SelectCommand.Connection;
        IComponent tempComponent = null;
        bool bUsed = false;
        // Looks up every other listed source by its site name and marks the connection as shared
        // if another adapter's select command refers to the same connection instance.
        foreach( object component in this.listBoxDataSources.Items )
        {
          tempComponent = m_DesignerHost.Container.Components[ component.ToString() ];
          if( tempComponent != m_CurrentDataSource )
          {
            if( tempComponent is System.Data.Common.DbDataAdapter )
            {
              System.Data.IDbDataAdapter tempDbAdapter = tempComponent as System.Data.IDbDataAdapter;
              if( tempDbAdapter.SelectCommand != null )
              {
                if( tempDbAdapter.SelectCommand.Connection != null )
                {
                  if( tempDbAdapter.SelectCommand.Connection == connection )
                  {
                    bUsed = true;
                    break;
                  }
                }
              }
            }
          }
        }

        // Components are destroyed in the order connection, command, adapter, and the connection
        // is kept whenever another adapter still uses it.
        if( bUsed == false )
          m_DesignerHost.DestroyComponent( dbAdapter.SelectCommand.Connection as System.ComponentModel.IComponent );
      }

      //destroy command if there is any
      if( dbAdapter.SelectCommand != null )
        m_DesignerHost.DestroyComponent( dbAdapter.SelectCommand as System.ComponentModel.IComponent );
      
      m_DesignerHost.DestroyComponent( this.m_CurrentDataSource );
      this.m_CurrentDataSource = null;
      // Rebuilding the lists also re-registers the remaining sources with the binding manager.
      // With the current source now null, both buttons are disabled and the preview binds an empty
      // DataSet.
      this.FillDataSourceCollections();
      this.UpdateButtons();
      this.UpdateDataPreview();
    }


    private void buttonEditDataSource_Click( object sender, System.EventArgs e )
    {
      // We have to use Excel wizard for Excel connection
      if( m_CurrentDataSource is System.Data.OleDb.OleDbDataAdapter )
      {
        System.Data.OleDb.OleDbDataAdapter dataAdapter = (System.Data.OleDb.OleDbDataAdapter)m_CurrentDataSource;
        // A spreadsheet connection is recognised only by an exact, case-sensitive ".xls" extension
        // on the connection's DataSource, and it is edited in the Excel wizard instead of through
        // the designer verb.
        if( dataAdapter.SelectCommand != null && dataAdapter.SelectCommand.Connection != null
            && Path.GetExtension( dataAdapter.SelectCommand.Connection.DataSource ) == ".xls" )
        {
          this.ShowExcelWizard( dataAdapter );
          this.UpdateDataPreview();
          return;
        }
      }

      // Every other source is edited by invoking the first verb of its component designer.
      DesignerVerb verb = (DesignerVerb)this.m_DesignerHost.GetDesigner( this.m_CurrentDataSource ).Verbs[ 0 ];
      verb.Invoke();
      this.UpdateDataPreview();
    }

    private void buttonNewDataSource_Click( object sender, System.EventArgs e )
    {
      SelectDataAdapterForm dataAdapterForm = new SelectDataAdapterForm();
      // Because of short-circuit evaluation, a component is created only after the selection form
      // returns OK.
      if( dataAdapterForm.ShowDialog() == System.Windows.Forms.DialogResult.OK  
          && this.CreateNewConnection( dataAdapterForm.GetDataAdapterType() ) )
      {
        this.FillDataSourceCollections();
        // Selecting the last entry raises the list's selection handler, so the buttons and the
        // preview follow the new selection.
        this.listBoxDataSources.SelectedIndex = this.listBoxDataSources.Items.Count - 1;
      }

      dataAdapterForm.Dispose();
    }

    private void checkBox_CheckedChanged( object sender, System.EventArgs e )
    {
      System.Windows.Forms.CheckBox checkBox = sender as System.Windows.Forms.CheckBox;
      // Checkbox names are "CH" plus the data series name, so Substring(2) restores it; for
      // example "CHValues" gives "Values".
      DataSeries dataSeries = this.m_CurrDataSeriesCollection.FindByName( checkBox.Name.Substring( 2 ) );
      dataSeries.m_bIsBind = checkBox.Checked;
    }

    private void checkBoxPreviewData_CheckedChanged( object sender, System.EventArgs e )
    {
      this.UpdateDataPreview();
    }

    private void comboBox_TextChanged( object sender, System.EventArgs e )
    {
      System.Windows.Forms.ComboBox comboBox = sender as System.Windows.Forms.ComboBox;
      // Combo names are "C" plus the data series name, so Substring(1) strips the prefix. Both
      // SelectedIndexChanged and TextChanged call this handler, so picked and typed column names
      // are both stored.
      DataSeries dataSeries = this.m_CurrDataSeriesCollection.FindByName( comboBox.Name.Substring( 1 ) );
      dataSeries.m_sColumnName = comboBox.Text;
    }

    private void comboBoxCharts_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      this.FillChartSeries();
    }

    private void comboBoxDataSource_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      if( this.m_CurrChart != null )
      {
        // Item 0 is "(none)" and maps to -1; other items are shifted by one, so SelectedIndex 2
        // stores data source index 1.
        if( this.comboBoxDataSource.SelectedIndex == 0 )
          this.m_CurrChart.m_nDataSourceIndex = -1;
        else
          this.m_CurrChart.m_nDataSourceIndex = this.comboBoxDataSource.SelectedIndex - 1;

        // The schema is reloaded and the panel rebuilt, so the combos list only columns of the
        // newly chosen source.
        this.m_CurrDataScheme = this.m_ChartControlBase.m_DataBindingManager.GetDataScheme( this.m_CurrChart.m_nDataSourceIndex );
        this.FillDataSeriesPanel();
      }
    }

    private void CreateControls()
    {
      // Only the lists are reset here; FillDataSeriesPanel has already cleared the panel's
      // controls.
      this.m_arrComboBoxes.Clear();
      this.m_arrCheckBoxes.Clear();

      Size comboSize = new Size( 102, 21 );
      Size seriesListSize = new Size( 156, 21 );
      Size checkSize = new Size( 48, 21 );
      int top = 8;

      Label label;
      ComboBox comboBox;
      CheckBox checkBox;
      DataSeries dataSeries;
      // Rows are 24 pixels apart, starting at 8. The label sits at x 2, the combo at 112 and the
      // checkbox at 276, so the third row's top is 8 + 2 × 24 = 56.
      for( int i = 0; i < this.m_CurrDataSeriesCollection.Count; i++ )
      {
        dataSeries = (DataSeries)this.m_CurrDataSeriesCollection[ i ];
        
        label = new Label();
        comboBox = new ComboBox();
        checkBox = new CheckBox();

        label.Location = new Point( 2, top );
        label.Size = comboSize;
        label.Text = dataSeries.Name;
        label.TextAlign = ContentAlignment.MiddleRight;

        comboBox.Location = new Point( 112, top );
        comboBox.Size = seriesListSize;
        this.FillComboCollection( comboBox, dataSeries );
        // Text and Checked are set before the handlers are attached, so loading the stored values
        // does not write them back.
        comboBox.Text = dataSeries.m_sColumnName;
        comboBox.Name = "C" + dataSeries.Name;
        comboBox.SelectedIndexChanged += new System.EventHandler( this.comboBox_TextChanged );
        comboBox.TextChanged += new System.EventHandler( this.comboBox_TextChanged );

        checkBox.Location = new Point( 276, top );
        checkBox.Name = "CH" + dataSeries.Name;
        checkBox.Size = checkSize;
        checkBox.Text = "Bind";
        checkBox.Checked = dataSeries.m_bIsBind;
        checkBox.CheckedChanged += new System.EventHandler( this.checkBox_CheckedChanged ); 

        this.panelDataSeries.Controls.Add( label );
        this.panelDataSeries.Controls.Add( comboBox );
        this.panelDataSeries.Controls.Add( checkBox );
        
        m_arrComboBoxes.Add( comboBox );
        m_arrCheckBoxes.Add( checkBox );
        
        top += 24;
      }
    }

    private bool CreateNewConnection( Type dataAdapterType )
    {
      //can not open designer
      if( this.m_DesignerHost == null )
        return false;

      //show excel wizard for Excel connection
      if( dataAdapterType == typeof( DBNull ) )
        return this.ShowExcelWizard( null );
    
      System.Data.Common.DbDataAdapter oleDbDataAdapter = null;
      // The new adapter is created inside a designer transaction and committed as one unit. A
      // string "Text" property, if it has one, is set to the adapter's site name.
      using( DesignerTransaction transaction = this.m_DesignerHost.CreateTransaction( "Creating new " + dataAdapterType.ToString() ) )
      {
        oleDbDataAdapter = (System.Data.Common.DbDataAdapter)this.m_DesignerHost.CreateComponent( dataAdapterType );
        PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties( oleDbDataAdapter )[ "Text" ];
        if( propertyDescriptor != null )
        {
          if( propertyDescriptor.PropertyType == typeof( string ) )
            propertyDescriptor.SetValue( oleDbDataAdapter, oleDbDataAdapter.Site.Name );
        }
        transaction.Commit();
      }

      m_DesignerHost.Activate();

      if( oleDbDataAdapter != null ) 
      {
        DesignerVerb verb = (DesignerVerb)this.m_DesignerHost.GetDesigner( oleDbDataAdapter ).Verbs[ 0 ];
        verb.Invoke();
      }

      // If the adapter still has no select command after its verb has run, it is destroyed and
      // false is returned, so the lists are not refreshed.
      if( ( oleDbDataAdapter as System.Data.IDbDataAdapter ).SelectCommand == null )
      {
        this.m_DesignerHost.DestroyComponent( oleDbDataAdapter );
        return false;
      }

      return true;
    }

    private void DatabaseWizard_Load( object sender, System.EventArgs e )
    {
      // Sources are filled before charts, so comboBoxDataSource already has its items when
      // FillChartSeries maps the chart's source index onto it.
      this.FillDataSourceCollections();
      this.FillChartCombo();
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

    private void FillChartCombo()
    {
      this.comboBoxCharts.Items.Clear();
      // "(none)" takes index 0, which is why FillChartSeries uses SelectedIndex - 1 as the chart
      // index.
      this.comboBoxCharts.Items.Add( "(none)" );
      string sName;
      foreach( Chart chart in m_ChartControlBase.m_Charts )
      {
        sName = chart.m_sName;
        this.comboBoxCharts.Items.Add( sName );
      }
      // Setting the index raises SelectedIndexChanged, which calls FillChartSeries with no chart
      // and so leaves an empty panel.
      this.comboBoxCharts.SelectedIndex = 0;
    }

    private void FillChartSeries()
    {
      this.listBoxSeries.Items.Clear();
      int charIndex = this.comboBoxCharts.SelectedIndex - 1;
      if( charIndex < 0 )
      {
        this.m_CurrChart = null;
        this.FillDataSeriesPanel();
        return;
      }

      this.m_CurrChart = m_ChartControlBase.m_Charts[ charIndex ];
      //don't want to update dataScheme if it's not needing
      if( this.comboBoxDataSource.SelectedIndex - 1 != m_CurrChart.m_nDataSourceIndex || m_CurrDataScheme == null )
      {
        this.m_CurrDataScheme = m_ChartControlBase.m_DataBindingManager.GetDataScheme( this.m_CurrChart.m_nDataSourceIndex );
        // A stored index is valid from 0 to Items.Count - 2, because item 0 is "(none)". With
        // three sources (four items), index 2 selects item 3; anything outside that range selects
        // "(none)".
        if( m_CurrChart.m_nDataSourceIndex > -1 && m_CurrChart.m_nDataSourceIndex < comboBoxDataSource.Items.Count - 1 )
          this.comboBoxDataSource.SelectedIndex = m_CurrChart.m_nDataSourceIndex + 1;
        else
          this.comboBoxDataSource.SelectedItem = "(none)";
      }

      foreach( SeriesBase series in m_CurrChart.m_Series )
        this.listBoxSeries.Items.Add( series.m_sName );
      
      // Selecting the first series raises the series list's handler, which builds the data series
      // panel.
      if( this.listBoxSeries.Items.Count > 0 )
        this.listBoxSeries.SelectedIndex = 0;
    }

    private void FillComboCollection( System.Windows.Forms.ComboBox comboBox, DataSeries dataSeries )
    {
      // The empty first entry lets a data series be left without a column.
      comboBox.Items.Add( "" );

      // Only the schema's first table is offered, and only columns whose type the data series
      // accepts through IsCompatibleType.
      if( this.m_CurrDataScheme != null && this.m_CurrDataScheme.Tables.Count >= 1 )
      {
        foreach( DataColumn dataColumn in this.m_CurrDataScheme.Tables[ 0 ].Columns )
        {
          if( dataSeries.IsCompatibleType( dataColumn.DataType ) )
            comboBox.Items.Add( dataColumn.ColumnName );
        }
      }
    }

    private void FillDataSeriesPanel()
    {
      this.panelDataSeries.Visible = false;
      this.panelDataSeries.Controls.Clear();
      // With no chart or no selected series the panel stays empty and m_CurrSeries is null, while
      // m_CurrDataSeriesCollection keeps its previous value.
      if( this.m_CurrChart == null || this.listBoxSeries.SelectedIndex == -1 )
      {
        this.m_CurrSeries = null;
        this.panelDataSeries.Visible = true;
        return;
      }

      this.m_CurrSeries = this.m_CurrChart.m_Series[ this.listBoxSeries.SelectedIndex ];
      this.m_CurrDataSeriesCollection = this.m_CurrSeries.GetDataSeries( DataSeriesMask.All, DataSeriesMask.None, false );
      // The back pointers are updated to the chart control before CreateControls reads the
      // collection.
      this.m_CurrDataSeriesCollection.UpdateBackpointers( m_ChartControlBase );
      this.CreateControls();
      this.panelDataSeries.Visible = true;
    }

    private void FillDataSourceCollections()
    {
      // The selected source name is kept so it can be selected again after the rebuild; if it is
      // gone, the selection falls back to "(none)".
      string sTemp = "";
      if( this.comboBoxDataSource.SelectedIndex != -1 )
        sTemp = this.comboBoxDataSource.SelectedItem.ToString();

      this.comboBoxDataSource.Items.Clear();
      this.listBoxDataSources.Items.Clear();
      // The manager's list is refilled in the same order as the combo items, so combo index minus
      // one remains the manager's data source index.
      m_ChartControlBase.DataBindingManager.m_DataSources.Clear();
      comboBoxDataSource.Items.Add( "(none)" );

      foreach( IComponent component in this.m_Site.Container.Components )
      {
        if( this.IsDataSource( component ) )
        {
          string sName = component.Site.Name;
          this.comboBoxDataSource.Items.Add( sName );
          this.listBoxDataSources.Items.Add( sName );
          m_ChartControlBase.DataBindingManager.AddDataSource( component );
        }
      }

      // Changing the selection raises the combo's handler, which updates the current chart's data
      // source index if a chart is selected.
      if( this.comboBoxDataSource.Items.Contains( sTemp ) )
        this.comboBoxDataSource.SelectedItem = sTemp;
      else
        this.comboBoxDataSource.SelectedIndex = 0;
    }

    private DataSet GetCurDataSet()
    {
      // With no current source an empty DataSet is returned. A DataSet source is returned as it
      // is, without filling. An adapter fills a new DataSet only when its select command has text.
      DataSet dataSet = new DataSet();
      if( this.m_CurrentDataSource != null )
      {
        // If the current data source is a DataSet
        // Returns the DataSet reference
        if( this.m_CurrentDataSource is DataSet )
          dataSet = (DataSet)this.m_CurrentDataSource;

        //if the current data source isn't a DbAdapter
        if( !( this.m_CurrentDataSource is System.Data.Common.DbDataAdapter ) )
          //return current data set reference
          return dataSet;

        //cast to IDbDataAdapter for access to properties
        System.Data.IDbDataAdapter dataAdapter = this.m_CurrentDataSource as System.Data.IDbDataAdapter;
        if( dataAdapter.SelectCommand != null && dataAdapter.SelectCommand.CommandText.Length > 0 )
        {
          //fill dataset
          try
          {
            ( this.m_CurrentDataSource as System.Data.Common.DbDataAdapter ).Fill( dataSet );
          }
          catch( Exception ex )
          {
            // A failed fill is reported in a message box, and whatever the DataSet holds at that
            // point is still returned.
            System.Windows.Forms.MessageBox.Show( ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
          }
        }
      }
      return dataSet;
    }

    #region Methods Controls
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( DataBindingWizardForm ) );

      this.dataGridPreviw = new System.Windows.Forms.DataGrid();
      this.tabControl1 = new Xceed.Chart.UIControls.TabControl();
      this.tabPagePreviewData = new Xceed.Chart.UIControls.TabPage();
      this.buttonDeleteDataSource = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.checkBoxPreviewData = new System.Windows.Forms.CheckBox();
      this.listBoxDataSources = new System.Windows.Forms.ListBox();
      this.buttonEditDataSource = new System.Windows.Forms.Button();
      this.buttonNewDataSource = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.tabPageDataSeries = new Xceed.Chart.UIControls.TabPage();
      this.label5 = new System.Windows.Forms.Label();
      this.panelDataSeries = new System.Windows.Forms.Panel();
      this.label6 = new System.Windows.Forms.Label();
      this.comboBoxDataSource = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.listBoxSeries = new System.Windows.Forms.ListBox();
      this.comboBoxCharts = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.buttonClose = new System.Windows.Forms.Button();
      this.dataGridPreviw.BeginInit();
      this.tabControl1.SuspendLayout();
      this.tabPagePreviewData.SuspendLayout();
      this.tabPageDataSeries.SuspendLayout();
      this.SuspendLayout();
      // 
      // dataGridPreviw
      // 
      this.dataGridPreviw.CaptionVisible = false;
      this.dataGridPreviw.DataMember = "";
      this.dataGridPreviw.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.dataGridPreviw.Location = new System.Drawing.Point( 160, 35 );
      this.dataGridPreviw.Name = "dataGridPreviw";
      this.dataGridPreviw.ReadOnly = true;
      this.dataGridPreviw.Size = new System.Drawing.Size( 384, 293 );
      this.dataGridPreviw.TabIndex = 6;
      // 
      // tabControl1
      // 
      this.tabControl1.AllowTabReorder = false;
      this.tabControl1.Controls.Add( this.tabPagePreviewData );
      this.tabControl1.Controls.Add( this.tabPageDataSeries );
      this.tabControl1.Location = new System.Drawing.Point( 0, 0 );
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.SelectedTab = this.tabPagePreviewData;
      this.tabControl1.Size = new System.Drawing.Size( 552, 384 );
      this.tabControl1.TabIndex = 1;
      // 
      // tabPagePreviewData
      // 
      this.tabPagePreviewData.Caption = "Data Sources";
      this.tabPagePreviewData.Controls.Add( this.buttonDeleteDataSource );
      this.tabPagePreviewData.Controls.Add( this.label1 );
      this.tabPagePreviewData.Controls.Add( this.checkBoxPreviewData );
      this.tabPagePreviewData.Controls.Add( this.listBoxDataSources );
      this.tabPagePreviewData.Controls.Add( this.dataGridPreviw );
      this.tabPagePreviewData.Controls.Add( this.buttonEditDataSource );
      this.tabPagePreviewData.Controls.Add( this.buttonNewDataSource );
      this.tabPagePreviewData.Controls.Add( this.label2 );
      this.tabPagePreviewData.Name = "tabPagePreviewData";
      this.tabPagePreviewData.TabIndex = 0;
      this.tabPagePreviewData.Text = "Preview Data";
      // 
      // buttonDeleteDataSource
      // 
      this.buttonDeleteDataSource.Enabled = false;
      this.buttonDeleteDataSource.Location = new System.Drawing.Point( 104, 328 );
      this.buttonDeleteDataSource.Name = "buttonDeleteDataSource";
      this.buttonDeleteDataSource.Size = new System.Drawing.Size( 48, 21 );
      this.buttonDeleteDataSource.TabIndex = 4;
      this.buttonDeleteDataSource.Text = "Delete";
      this.buttonDeleteDataSource.Click += new System.EventHandler( this.buttonDeleteDataSource_Click );
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point( 160, 8 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 100, 21 );
      this.label1.TabIndex = 5;
      this.label1.Text = "Data:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // checkBoxPreviewData
      // 
      this.checkBoxPreviewData.Location = new System.Drawing.Point( 160, 328 );
      this.checkBoxPreviewData.Name = "checkBoxPreviewData";
      this.checkBoxPreviewData.Size = new System.Drawing.Size( 120, 21 );
      this.checkBoxPreviewData.TabIndex = 7;
      this.checkBoxPreviewData.Text = "Preview Data";
      this.checkBoxPreviewData.CheckedChanged += new System.EventHandler( this.checkBoxPreviewData_CheckedChanged );
      // 
      // listBoxDataSources
      // 
      this.listBoxDataSources.Location = new System.Drawing.Point( 8, 35 );
      this.listBoxDataSources.Name = "listBoxDataSources";
      this.listBoxDataSources.Size = new System.Drawing.Size( 144, 290 );
      this.listBoxDataSources.TabIndex = 1;
      this.listBoxDataSources.SelectedIndexChanged += new System.EventHandler( this.listBoxDataSources_SelectedIndexChanged );
      // 
      // buttonEditDataSource
      // 
      this.buttonEditDataSource.Enabled = false;
      this.buttonEditDataSource.Location = new System.Drawing.Point( 56, 328 );
      this.buttonEditDataSource.Name = "buttonEditDataSource";
      this.buttonEditDataSource.Size = new System.Drawing.Size( 48, 21 );
      this.buttonEditDataSource.TabIndex = 3;
      this.buttonEditDataSource.Text = "Edit";
      this.buttonEditDataSource.Click += new System.EventHandler( this.buttonEditDataSource_Click );
      // 
      // buttonNewDataSource
      // 
      this.buttonNewDataSource.Location = new System.Drawing.Point( 8, 328 );
      this.buttonNewDataSource.Name = "buttonNewDataSource";
      this.buttonNewDataSource.Size = new System.Drawing.Size( 48, 21 );
      this.buttonNewDataSource.TabIndex = 2;
      this.buttonNewDataSource.Text = "New";
      this.buttonNewDataSource.Click += new System.EventHandler( this.buttonNewDataSource_Click );
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point( 8, 8 );
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size( 88, 21 );
      this.label2.TabIndex = 0;
      this.label2.Text = "Data Sources:";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tabPageDataSeries
      // 
      this.tabPageDataSeries.Caption = "Binding Data";
      this.tabPageDataSeries.Controls.Add( this.label5 );
      this.tabPageDataSeries.Controls.Add( this.panelDataSeries );
      this.tabPageDataSeries.Controls.Add( this.label6 );
      this.tabPageDataSeries.Controls.Add( this.comboBoxDataSource );
      this.tabPageDataSeries.Controls.Add( this.label4 );
      this.tabPageDataSeries.Controls.Add( this.listBoxSeries );
      this.tabPageDataSeries.Controls.Add( this.comboBoxCharts );
      this.tabPageDataSeries.Controls.Add( this.label3 );
      this.tabPageDataSeries.Name = "tabPageDataSeries";
      this.tabPageDataSeries.TabIndex = 0;
      this.tabPageDataSeries.Text = "Binding Data";
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point( 160, 56 );
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size( 88, 16 );
      this.label5.TabIndex = 6;
      this.label5.Text = "Data Series:";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelDataSeries
      // 
      this.panelDataSeries.AutoScroll = true;
      this.panelDataSeries.AutoScrollMargin = new System.Drawing.Size( 0, 8 );
      this.panelDataSeries.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.panelDataSeries.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panelDataSeries.Location = new System.Drawing.Point( 160, 76 );
      this.panelDataSeries.Name = "panelDataSeries";
      this.panelDataSeries.Size = new System.Drawing.Size( 384, 277 );
      this.panelDataSeries.TabIndex = 7;
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point( 160, 24 );
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size( 112, 21 );
      this.label6.TabIndex = 4;
      this.label6.Text = "Bind to data source:";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // comboBoxDataSource
      // 
      this.comboBoxDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxDataSource.Location = new System.Drawing.Point( 272, 24 );
      this.comboBoxDataSource.Name = "comboBoxDataSource";
      this.comboBoxDataSource.Size = new System.Drawing.Size( 152, 21 );
      this.comboBoxDataSource.TabIndex = 5;
      this.comboBoxDataSource.SelectedIndexChanged += new System.EventHandler( this.comboBoxDataSource_SelectedIndexChanged );
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point( 8, 56 );
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size( 88, 16 );
      this.label4.TabIndex = 2;
      this.label4.Text = "Chart Series:";
      // 
      // listBoxSeries
      // 
      this.listBoxSeries.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.listBoxSeries.Location = new System.Drawing.Point( 8, 76 );
      this.listBoxSeries.Name = "listBoxSeries";
      this.listBoxSeries.Size = new System.Drawing.Size( 144, 277 );
      this.listBoxSeries.TabIndex = 3;
      this.listBoxSeries.SelectedIndexChanged += new System.EventHandler( this.listBoxSeries_SelectedIndexChanged );
      // 
      // comboBoxCharts
      // 
      this.comboBoxCharts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxCharts.Location = new System.Drawing.Point( 8, 24 );
      this.comboBoxCharts.Name = "comboBoxCharts";
      this.comboBoxCharts.Size = new System.Drawing.Size( 144, 21 );
      this.comboBoxCharts.TabIndex = 1;
      this.comboBoxCharts.SelectedIndexChanged += new System.EventHandler( this.comboBoxCharts_SelectedIndexChanged );
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point( 8, 8 );
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size( 40, 16 );
      this.label3.TabIndex = 0;
      this.label3.Text = "Chart";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // buttonClose
      // 
      this.buttonClose.Location = new System.Drawing.Point( 448, 392 );
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size( 104, 24 );
      this.buttonClose.TabIndex = 0;
      this.buttonClose.Text = "Close";
      this.buttonClose.Click += new System.EventHandler( this.buttonCancel_Click );
      // 
      // DataBindingWizardForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
      this.ClientSize = new System.Drawing.Size( 554, 423 );
      this.Controls.Add( this.buttonClose );
      this.Controls.Add( this.tabControl1 );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DataBindingWizardForm";
      this.ShowInTaskbar = false;
      this.Text = "Xceed Chart DataBinding Wizard";
      this.Load += new System.EventHandler( this.DatabaseWizard_Load );
      this.dataGridPreviw.EndInit();
      this.tabControl1.ResumeLayout( false );
      this.tabPagePreviewData.ResumeLayout( false );
      this.tabPageDataSeries.ResumeLayout( false );
      this.ResumeLayout( false );

    }
    #endregion

    private bool IsDataSource( IComponent component )
    {
      return ( component is DataSet || component is System.Data.Common.DbDataAdapter );
    }

    private void listBoxDataSources_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      // Looks up the selected component by its site name in the designer container; none while
      // the list is cleared for a rebuild.
      this.m_CurrentDataSource = this.listBoxDataSources.SelectedItem == null ? null : this.m_DesignerHost.Container.Components[ this.listBoxDataSources.SelectedItem.ToString() ];
      this.UpdateButtons();
      this.UpdateDataPreview();
    }

    private void listBoxSeries_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      this.FillDataSeriesPanel();
    }

    private bool ShowExcelWizard( System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter )
    {
      using (ExcelDataWizard excelWizard = new ExcelDataWizard( m_Site, oleDbDataAdapter ))
      {
        // Only DialogResult.No counts as failure; any other result returns true, so the caller
        // refreshes the lists.
        if( excelWizard.ShowDialog() == DialogResult.No )
          return false;

        return true;
      }
    }

    private void UpdateButtons()
    {
      this.buttonEditDataSource.Enabled = false;
      this.buttonDeleteDataSource.Enabled = false;
      // Only adapters enable Edit and Delete; a DataSet can be previewed but not changed here.
      if( this.m_CurrentDataSource != null && this.m_CurrentDataSource is System.Data.Common.DbDataAdapter )
      {
        this.buttonEditDataSource.Enabled = true;
        this.buttonDeleteDataSource.Enabled = true;
      }
    }

    private void UpdateDataPreview()
    {
      // Unchecking the box does not clear the grid, which keeps showing the last preview.
      if( this.checkBoxPreviewData.Checked )
      {
        DataSet dataSet = this.GetCurDataSet();
        string tableName = "";
        // A single table is bound directly; otherwise the empty data member lets the grid show the
        // DataSet's list of tables.
        if( dataSet.Tables.Count == 1 )
          tableName = dataSet.Tables[ 0 ].TableName;
        this.dataGridPreviw.SetDataBinding( dataSet, tableName );
      }
    }
  }
}
