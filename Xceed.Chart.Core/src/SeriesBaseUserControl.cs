/*
 * Edits one chart series at design time. UpdateFromObject stores the series in m_Series and
 * rebuilds the tab strip, adding a page only for each sub-object the series actually has. It then
 * fills the axis scaling panel and the data grid from the series. UpdateObject later writes the
 * panel choices and the grid values back. The toolbar handler and the scaling write-back both read
 * m_Series, so UpdateFromObject must run first with a non-null series. The position of each
 * custom-axis item in the checked list must match the order of the chart's axes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Xceed.Chart.Core;

using Xceed.Chart.Utilities;
using Xceed.Chart.UIControls;

using TabPage = Xceed.Chart.UIControls.TabPage;
using TabControl = Xceed.Chart.UIControls.TabControl;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Host panel for a single SeriesBase, tied to the editor through the UserControlBase members
  /// m_Container and m_Collection.
  /// </summary>
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal class SeriesBaseUserControl : UserControlBase
  {
    #region Class Control Members

    /// <summary>
    /// Docked along the bottom of the General page. It is hidden for pie, polar and radar series,
    /// and when UpdateFromObject receives null.
    /// </summary>
    private Panel ScalingPanel;
    /// <summary>
    /// Holds the toolbar's button image, which is loaded from the control's resources;
    /// EditDataSeriesButton uses image index 0.
    /// </summary>
    private ImageList DataSeriesToolbarImageList;
    /// <summary>
    /// Items are None, PrimaryY, SecondaryY and Both. The selected index encodes whether the series
    /// uses the primary Y axis, the secondary Y axis or both.
    /// </summary>
    private ComboBox YAxesCombo;
    /// <summary>
    /// Items are None, PrimaryX, SecondaryX and Both, in the same index order as YAxesCombo.
    /// </summary>
    private ComboBox XAxesCombo;
    /// <summary>
    /// Shows the series object itself. Its PropertyValueChanged handler refreshes the move and
    /// delete buttons of a hosting SeriesCollectionForm.
    /// </summary>
    private PropertyGrid GeneralPropertyGrid;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox groupBox2;
    /// <summary>
    /// This is the toolbar's only button, and the click handler compares e.Button against it.
    /// </summary>
    private System.Windows.Forms.ToolBarButton EditDataSeriesButton;
    /// <summary>
    /// Holds one item per custom axis, starting at the chart's first custom axis index. An item's
    /// position plus that index gives the axis index passed to DisplayOnAxis.
    /// </summary>
    private CheckedListBox CustomAxesCheckedListBox;
    private GroupBox groupBox3;
    /// <summary>
    /// Shows the series values. UpdateFromSeries fills it, UpdateSeries writes it back, and
    /// GetDataSeries builds the collection that the edit dialog receives.
    /// </summary>
    private DataSeriesGrid DataGrid;
    private System.Windows.Forms.ToolBar DataSeriesToolBar;
    /// <summary>
    /// Owns the image list and is disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #endregion Class Control Members

    #region Class Data Members

    /// <summary>
    /// Series being edited; it stays null until UpdateFromObject receives a non-null object, and
    /// the toolbar handler does nothing while it is null.
    /// </summary>
    private SeriesBase m_Series;
    /// <summary>
    /// Its pages are cleared and re-added for each series in UpdateFromObject. The order the user
    /// sees therefore comes from that method, not from the designer order in InitializeComponent.
    /// </summary>
    private TabControl SeriesTab;
    private TabPage GeneralPage;
    private TabPage MarkersPage;
    private TabPage DataLabelsPage;
    private TabPage EmptyDataPointsAppearancePage;
    private TabPage AppearancePage;
    private TabPage LegendPage;
    private TabPage InteractivityPage;
    /// <summary>
    /// Its contents are torn down and re-added by UpdateDataSeriesGrid each time a series is loaded
    /// or its data is replaced.
    /// </summary>
    private TabPage DataPage;
    /// <summary>
    /// Each of these grids shows one sub-object of the series, assigned in UpdateFromObject only
    /// when that sub-object is non-null. EmptyDataPointsPropertyGrid is always assigned.
    /// </summary>
    private PropertyGrid DataLabelsPropertyGrid;
    private PropertyGrid AppearancePropertyGrid;
    private PropertyGrid EmptyDataPointsPropertyGrid;
    private PropertyGrid MarkersPropertyGrid;
    private PropertyGrid LegendPropertyGrid;
    private PropertyGrid InteractivityPropertyGrid;
    /// <summary>
    /// Set up as disabled, so the height of the scaling panel below it cannot be dragged.
    /// </summary>
    private Splitter PropertiesPageSplitter;

    #endregion Class Data Members

    #region Constructor

    /// <summary>
    /// Only builds the controls. No series is attached until UpdateFromObject is called.
    /// </summary>
    public SeriesBaseUserControl( )
    {
      this.InitializeComponent( );
    }

    #endregion Constructor

    #region Event Handlers

    /// <summary>
    /// Grid edits are pushed into the series before the dialog opens, so the dialog starts from the
    /// values the user sees. A Cancel result leaves the series untouched.
    /// </summary>
    private void DataSeriesToolBar_ButtonClick( object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e )
    {
      // While no series is loaded, a click does nothing.
      if( m_Series != null )
      {
        if( e.Button == this.EditDataSeriesButton )
        {
          // Without this step, unsaved cell edits would be lost when SetDataSeries replaces the
          // data below.
          this.UpdateDataSeriesFromGrid( this.m_Series );

          // The using block disposes the dialog once it closes, whatever the result.
          using (DataSeriesCollectionForm collEditForm = new DataSeriesCollectionForm( true ))
          {

            // The dialog's input is whatever the grid returns for m_Series, which at this point
            // includes the edits just pushed from the grid.
            DataSeriesCollection collection = this.DataGrid.GetDataSeries( m_Series );
            collEditForm.m_CollectionIn = collection;
            // Any result other than Cancel is treated as acceptance of the dialog's output
            // collection.
            if( collEditForm.ShowDialog( ) != DialogResult.Cancel )
            {
              // All changes from the dialog are dropped when names repeat, so this path never writes
              // duplicate-named data series into the series.
              if( ((DataSeriesCollection)collEditForm.m_CollectionOut).HasDublicateSeriesNames( ) )
              {
                // After the message the method returns, so m_Series keeps its data and the grid is
                // not rebuilt.
                MessageBox.Show( "The collection of data series contains dublicate names - changes you have made will be discarded" );
                return;
              }
          
              // Replaces the series' data series with the dialog's output collection.
              this.m_Series.SetDataSeries( (DataSeriesCollection)collEditForm.m_CollectionOut );

              // The series' data was replaced, so the data page is rebuilt to show the new columns
              // and values.
              this.UpdateDataSeriesGrid( );
            }
          }

        }

      }
    }

    #endregion Event Handlers

    #region Methods

    /// <summary>
    /// Releases the container that owns the image list, then lets the base class release the rest.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Dispose of resources
      if( disposing )
      {
        if( this.components != null )
        {
          this.components.Dispose( );
        }
      }

      // Call the parent's Dispose method
      base.Dispose( disposing );
    }
    /// <summary>
    /// A property edit can change whether the selected series may be moved or deleted, so the
    /// collection form's buttons are re-evaluated. This only happens when the control is hosted in
    /// a SeriesCollectionForm.
    /// </summary>
    private void GeneralPropertyGrid_PropertyValueChanged( Object s, PropertyValueChangedEventArgs e )
    {
      if( this.m_Container != null && this.m_Container is SeriesCollectionForm )
      {
        // The cast is needed to reach the form's buttons and its selected index.
        SeriesCollectionForm coll = ( SeriesCollectionForm )m_Container;

        // With m_nSelObj = 2, Up checks a swap with 1 and Down checks a swap with 3.
        coll.MoveSeriesUpButton.Enabled = coll.CanTransposition( coll.m_nSelObj, coll.m_nSelObj - 1 );
        coll.MoveSeriesDownButton.Enabled = coll.CanTransposition( coll.m_nSelObj, coll.m_nSelObj + 1 );
        
        // Receives the reason a delete is refused; only the boolean result is used here.
        string strMessage = "";
        // m_Collection is cast to SeriesCollection, so a host with any other collection type
        // throws here.
        coll.DeleteButton.Enabled = ( ( SeriesCollection )m_Collection ).CanDeleteSeries( coll.m_nSelObj, ref strMessage );
      }
    }
    /// <summary>
    /// Builds the layout and wires the Load, toolbar-click and property-changed events. Each axis
    /// combo's item order (None, Primary, Secondary, Both) is the index contract used by
    /// UpdateScalingPanel and UpdateScalingFromPanel.
    /// </summary>
    private void InitializeComponent( )
    {
      this.components = new System.ComponentModel.Container( );
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( SeriesBaseUserControl ) );
      this.DataGrid = new DataSeriesGrid( );
      this.DataPage = new TabPage( );
      this.DataSeriesToolBar = new System.Windows.Forms.ToolBar( );
      this.EditDataSeriesButton = new System.Windows.Forms.ToolBarButton( );
      this.DataSeriesToolbarImageList = new System.Windows.Forms.ImageList( this.components );
      this.label2 = new System.Windows.Forms.Label( );
      this.PropertiesPageSplitter = new System.Windows.Forms.Splitter( );
      this.XAxesCombo = new System.Windows.Forms.ComboBox( );
      this.GeneralPropertyGrid = new System.Windows.Forms.PropertyGrid( );
      this.CustomAxesCheckedListBox = new System.Windows.Forms.CheckedListBox( );
      this.GeneralPage = new TabPage( );
      this.ScalingPanel = new System.Windows.Forms.Panel( );
      this.YAxesCombo = new System.Windows.Forms.ComboBox( );
      this.groupBox2 = new System.Windows.Forms.GroupBox( );
      this.label1 = new System.Windows.Forms.Label( );
      this.groupBox3 = new System.Windows.Forms.GroupBox( );
      this.SeriesTab = new TabControl( );
      this.DataLabelsPage = new TabPage( );
      this.DataLabelsPropertyGrid = new System.Windows.Forms.PropertyGrid( );
      this.AppearancePage = new TabPage( );
      this.AppearancePropertyGrid = new System.Windows.Forms.PropertyGrid( );
      this.MarkersPage = new TabPage( );
      this.MarkersPropertyGrid = new System.Windows.Forms.PropertyGrid( );
      this.EmptyDataPointsAppearancePage = new TabPage( );
      this.EmptyDataPointsPropertyGrid = new System.Windows.Forms.PropertyGrid( );
      this.LegendPage = new TabPage( );
      this.LegendPropertyGrid = new System.Windows.Forms.PropertyGrid( );
      this.InteractivityPage = new TabPage( );
      this.InteractivityPropertyGrid = new System.Windows.Forms.PropertyGrid( );
      ( ( System.ComponentModel.ISupportInitialize )( this.DataGrid ) ).BeginInit( );
      this.DataPage.SuspendLayout( );
      this.GeneralPage.SuspendLayout( );
      this.ScalingPanel.SuspendLayout( );
      this.groupBox2.SuspendLayout( );
      this.groupBox3.SuspendLayout( );
      this.SeriesTab.SuspendLayout( );
      this.DataLabelsPage.SuspendLayout( );
      this.AppearancePage.SuspendLayout( );
      this.MarkersPage.SuspendLayout( );
      this.EmptyDataPointsAppearancePage.SuspendLayout( );
      this.LegendPage.SuspendLayout( );
      this.InteractivityPage.SuspendLayout( );
      this.SuspendLayout( );
      // 
      // DataGrid
      // 
      this.DataGrid.AllowSorting = false;
      this.DataGrid.CaptionVisible = false;
      this.DataGrid.DataMember = "";
      this.DataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.DataGrid.ExcludedSeries = DataSeriesMask.None;
      this.DataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.DataGrid.IncludedSeries = DataSeriesMask.All;
      this.DataGrid.Name = "DataGrid";
      this.DataGrid.Size = new System.Drawing.Size( 463, 343 );
      this.DataGrid.TabIndex = 0;
      // 
      // DataPage
      // 
      this.DataPage.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                            this.DataGrid,
                                                                            this.DataSeriesToolBar} );
      this.DataPage.Location = new System.Drawing.Point( 4, 46 );
      this.DataPage.Name = "DataPage";
      this.DataPage.Size = new System.Drawing.Size( 463, 368 );
      this.DataPage.TabIndex = 1;
      this.DataPage.Caption = "Data Points";
      this.DataPage.Visible = false;
      // 
      // DataSeriesToolBar
      // 
      this.DataSeriesToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Normal;
      this.DataSeriesToolBar.Buttons.AddRange( new System.Windows.Forms.ToolBarButton[] {
                                                                                          this.EditDataSeriesButton} );
      this.DataSeriesToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.DataSeriesToolBar.DropDownArrows = true;
      this.DataSeriesToolBar.ImageList = this.DataSeriesToolbarImageList;
      this.DataSeriesToolBar.Location = new System.Drawing.Point( 0, 343 );
      this.DataSeriesToolBar.Name = "DataSeriesToolBar";
      this.DataSeriesToolBar.ShowToolTips = true;
      this.DataSeriesToolBar.Size = new System.Drawing.Size( 463, 25 );
      this.DataSeriesToolBar.TabIndex = 6;
      this.DataSeriesToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler( this.DataSeriesToolBar_ButtonClick );
      // 
      // EditDataSeriesButton
      // 
      this.EditDataSeriesButton.ImageIndex = 0;
      this.EditDataSeriesButton.ToolTipText = "Edit Data Series";
      // 
      // DataSeriesToolbarImageList
      // 
      this.DataSeriesToolbarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.DataSeriesToolbarImageList.ImageSize = new System.Drawing.Size( 16, 16 );
      this.DataSeriesToolbarImageList.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "DataSeriesToolbarImageList.ImageStream" ) ) );
      this.DataSeriesToolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point( 13, 60 );
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size( 47, 13 );
      this.label2.TabIndex = 1;
      this.label2.Text = "Y Axes:";
      // 
      // PropertiesPageSplitter
      // 
      this.PropertiesPageSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.PropertiesPageSplitter.Enabled = false;
      this.PropertiesPageSplitter.Location = new System.Drawing.Point( 0, 258 );
      this.PropertiesPageSplitter.MinExtra = 0;
      this.PropertiesPageSplitter.MinSize = 0;
      this.PropertiesPageSplitter.Name = "PropertiesPageSplitter";
      this.PropertiesPageSplitter.Size = new System.Drawing.Size( 463, 3 );
      this.PropertiesPageSplitter.TabIndex = 3;
      this.PropertiesPageSplitter.TabStop = false;
      // 
      // XAxesCombo
      // 
      this.XAxesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.XAxesCombo.ItemHeight = 13;
      this.XAxesCombo.Items.AddRange( new object[] {
                                                     "None",
                                                     "PrimaryX",
                                                     "SecondaryX",
                                                     "Both"} );
      this.XAxesCombo.Location = new System.Drawing.Point( 74, 33 );
      this.XAxesCombo.Name = "XAxesCombo";
      this.XAxesCombo.Size = new System.Drawing.Size( 121, 21 );
      this.XAxesCombo.TabIndex = 0;
      // 
      // GeneralPropertyGrid
      // 
      this.GeneralPropertyGrid.CommandsVisibleIfAvailable = true;
      this.GeneralPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.GeneralPropertyGrid.HelpVisible = false;
      this.GeneralPropertyGrid.LargeButtons = false;
      this.GeneralPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.GeneralPropertyGrid.Name = "GeneralPropertyGrid";
      this.GeneralPropertyGrid.Size = new System.Drawing.Size( 463, 258 );
      this.GeneralPropertyGrid.TabIndex = 1;
      this.GeneralPropertyGrid.Text = "Property Grid";
      this.GeneralPropertyGrid.ToolbarVisible = false;
      this.GeneralPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
      this.GeneralPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
      this.GeneralPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler( this.GeneralPropertyGrid_PropertyValueChanged );
      // 
      // CustomAxesCheckedListBox
      // 
      this.CustomAxesCheckedListBox.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
        | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.CustomAxesCheckedListBox.CheckOnClick = true;
      this.CustomAxesCheckedListBox.Location = new System.Drawing.Point( 11, 20 );
      this.CustomAxesCheckedListBox.Name = "CustomAxesCheckedListBox";
      this.CustomAxesCheckedListBox.Size = new System.Drawing.Size( 217, 64 );
      this.CustomAxesCheckedListBox.TabIndex = 0;
      // 
      // GeneralPage
      // 
      this.GeneralPage.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                               this.GeneralPropertyGrid,
                                                                               this.PropertiesPageSplitter,
                                                                               this.ScalingPanel} );
      this.GeneralPage.Location = new System.Drawing.Point( 4, 46 );
      this.GeneralPage.Name = "GeneralPage";
      this.GeneralPage.Size = new System.Drawing.Size( 463, 368 );
      this.GeneralPage.TabIndex = 0;
      this.GeneralPage.Caption = "General";
      // 
      // ScalingPanel
      // 
      this.ScalingPanel.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                                this.YAxesCombo,
                                                                                this.XAxesCombo,
                                                                                this.groupBox2,
                                                                                this.groupBox3} );
      this.ScalingPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.ScalingPanel.Location = new System.Drawing.Point( 0, 261 );
      this.ScalingPanel.Name = "ScalingPanel";
      this.ScalingPanel.Size = new System.Drawing.Size( 463, 107 );
      this.ScalingPanel.TabIndex = 2;
      // 
      // YAxesCombo
      // 
      this.YAxesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.YAxesCombo.ItemHeight = 13;
      this.YAxesCombo.Items.AddRange( new object[] {
                                                     "None",
                                                     "PrimaryY",
                                                     "SecondaryY",
                                                     "Both"} );
      this.YAxesCombo.Location = new System.Drawing.Point( 74, 63 );
      this.YAxesCombo.Name = "YAxesCombo";
      this.YAxesCombo.Size = new System.Drawing.Size( 121, 21 );
      this.YAxesCombo.TabIndex = 1;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                            this.label2,
                                                                            this.label1} );
      this.groupBox2.Location = new System.Drawing.Point( 10, 6 );
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size( 194, 93 );
      this.groupBox2.TabIndex = 2;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Scale Series on Standard Axes";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point( 13, 31 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 45, 13 );
      this.label1.TabIndex = 0;
      this.label1.Text = "X Axes:";
      // 
      // groupBox3
      // 
      this.groupBox3.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
        | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.groupBox3.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                            this.CustomAxesCheckedListBox} );
      this.groupBox3.Location = new System.Drawing.Point( 215, 6 );
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size( 238, 93 );
      this.groupBox3.TabIndex = 3;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Scale Series on Custom Axes";
      // 
      // SeriesTab
      // 
      this.SeriesTab.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                             this.GeneralPage,
                                                                             this.DataLabelsPage,
                                                                             this.AppearancePage,
                                                                             this.MarkersPage,
                                                                             this.EmptyDataPointsAppearancePage,
                                                                             this.LegendPage,
                                                                             this.InteractivityPage,
                                                                             this.DataPage} );
      this.SeriesTab.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SeriesTab.Name = "SeriesTab";
      this.SeriesTab.SelectedIndex = 0;
      this.SeriesTab.Size = new System.Drawing.Size( 471, 418 );
      this.SeriesTab.TabIndex = 3;
      // 
      // DataLabelsPage
      // 
      this.DataLabelsPage.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                                 this.DataLabelsPropertyGrid} );
      this.DataLabelsPage.Location = new System.Drawing.Point( 4, 25 );
      this.DataLabelsPage.Name = "DataLabelsPage";
      this.DataLabelsPage.Size = new System.Drawing.Size( 463, 389 );
      this.DataLabelsPage.TabIndex = 3;
      this.DataLabelsPage.Caption = "Labels";
      // 
      // DataLabelsPropertyGrid
      // 
      this.DataLabelsPropertyGrid.CommandsVisibleIfAvailable = true;
      this.DataLabelsPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.DataLabelsPropertyGrid.HelpVisible = false;
      this.DataLabelsPropertyGrid.LargeButtons = false;
      this.DataLabelsPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.DataLabelsPropertyGrid.Name = "DataLabelsPropertyGrid";
      this.DataLabelsPropertyGrid.Size = new System.Drawing.Size( 463, 389 );
      this.DataLabelsPropertyGrid.TabIndex = 3;
      this.DataLabelsPropertyGrid.Text = "Property Grid";
      this.DataLabelsPropertyGrid.ToolbarVisible = false;
      this.DataLabelsPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
      this.DataLabelsPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // AppearancePage
      // 
      this.AppearancePage.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                                 this.AppearancePropertyGrid} );
      this.AppearancePage.Location = new System.Drawing.Point( 4, 25 );
      this.AppearancePage.Name = "AppearancePage";
      this.AppearancePage.Size = new System.Drawing.Size( 463, 389 );
      this.AppearancePage.TabIndex = 7;
      this.AppearancePage.Caption = "Appearance";
      // 
      // AppearancePropertyGrid
      // 
      this.AppearancePropertyGrid.CommandsVisibleIfAvailable = true;
      this.AppearancePropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.AppearancePropertyGrid.HelpVisible = false;
      this.AppearancePropertyGrid.LargeButtons = false;
      this.AppearancePropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.AppearancePropertyGrid.Name = "AppearancePropertyGrid";
      this.AppearancePropertyGrid.Size = new System.Drawing.Size( 463, 389 );
      this.AppearancePropertyGrid.TabIndex = 3;
      this.AppearancePropertyGrid.Text = "Property Grid";
      this.AppearancePropertyGrid.ToolbarVisible = false;
      this.AppearancePropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
      this.AppearancePropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // MarkersPage
      // 
      this.MarkersPage.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                              this.MarkersPropertyGrid} );
      this.MarkersPage.Location = new System.Drawing.Point( 4, 25 );
      this.MarkersPage.Name = "MarkersPage";
      this.MarkersPage.Size = new System.Drawing.Size( 463, 389 );
      this.MarkersPage.TabIndex = 2;
      this.MarkersPage.Caption = "Markers";
      // 
      // MarkersPropertyGrid
      // 
      this.MarkersPropertyGrid.CommandsVisibleIfAvailable = true;
      this.MarkersPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MarkersPropertyGrid.HelpVisible = false;
      this.MarkersPropertyGrid.LargeButtons = false;
      this.MarkersPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.MarkersPropertyGrid.Name = "MarkersPropertyGrid";
      this.MarkersPropertyGrid.Size = new System.Drawing.Size( 463, 389 );
      this.MarkersPropertyGrid.TabIndex = 2;
      this.MarkersPropertyGrid.Text = "Property Grid";
      this.MarkersPropertyGrid.ToolbarVisible = false;
      this.MarkersPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
      this.MarkersPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // EmptyDataPointsAppearancePage
      // 
      this.EmptyDataPointsAppearancePage.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                                                 this.EmptyDataPointsPropertyGrid} );
      this.EmptyDataPointsAppearancePage.Location = new System.Drawing.Point( 4, 25 );
      this.EmptyDataPointsAppearancePage.Name = "EmptyDataPointsAppearancePage";
      this.EmptyDataPointsAppearancePage.Size = new System.Drawing.Size( 463, 389 );
      this.EmptyDataPointsAppearancePage.TabIndex = 4;
      this.EmptyDataPointsAppearancePage.Caption = "Empty Data Points";
      // 
      // EmptyDataPointsPropertyGrid
      // 
      this.EmptyDataPointsPropertyGrid.CommandsVisibleIfAvailable = true;
      this.EmptyDataPointsPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.EmptyDataPointsPropertyGrid.HelpVisible = false;
      this.EmptyDataPointsPropertyGrid.LargeButtons = false;
      this.EmptyDataPointsPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.EmptyDataPointsPropertyGrid.Name = "EmptyDataPointsPropertyGrid";
      this.EmptyDataPointsPropertyGrid.Size = new System.Drawing.Size( 463, 389 );
      this.EmptyDataPointsPropertyGrid.TabIndex = 4;
      this.EmptyDataPointsPropertyGrid.Text = "Property Grid";
      this.EmptyDataPointsPropertyGrid.ToolbarVisible = false;
      this.EmptyDataPointsPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
      this.EmptyDataPointsPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // LegendPage
      // 
      this.LegendPage.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                              this.LegendPropertyGrid} );
      this.LegendPage.Location = new System.Drawing.Point( 4, 25 );
      this.LegendPage.Name = "LegendPage";
      this.LegendPage.Size = new System.Drawing.Size( 463, 389 );
      this.LegendPage.TabIndex = 5;
      this.LegendPage.Caption = "Legend";
      // 
      // LegendPropertyGrid
      // 
      this.LegendPropertyGrid.CommandsVisibleIfAvailable = true;
      this.LegendPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.LegendPropertyGrid.HelpVisible = false;
      this.LegendPropertyGrid.LargeButtons = false;
      this.LegendPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.LegendPropertyGrid.Name = "LegendPropertyGrid";
      this.LegendPropertyGrid.Size = new System.Drawing.Size( 463, 389 );
      this.LegendPropertyGrid.TabIndex = 5;
      this.LegendPropertyGrid.Text = "Property Grid";
      this.LegendPropertyGrid.ToolbarVisible = false;
      this.LegendPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
      this.LegendPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // InteractivityPage
      // 
      this.InteractivityPage.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                                     this.InteractivityPropertyGrid} );
      this.InteractivityPage.Location = new System.Drawing.Point( 4, 25 );
      this.InteractivityPage.Name = "InteractivityPage";
      this.InteractivityPage.Size = new System.Drawing.Size( 463, 389 );
      this.InteractivityPage.TabIndex = 6;
      this.InteractivityPage.Caption = "Interactivity";
      // 
      // InteractivityPropertyGrid
      // 
      this.InteractivityPropertyGrid.CommandsVisibleIfAvailable = true;
      this.InteractivityPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.InteractivityPropertyGrid.HelpVisible = false;
      this.InteractivityPropertyGrid.LargeButtons = false;
      this.InteractivityPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.InteractivityPropertyGrid.Name = "InteractivityPropertyGrid";
      this.InteractivityPropertyGrid.Size = new System.Drawing.Size( 463, 389 );
      this.InteractivityPropertyGrid.TabIndex = 6;
      this.InteractivityPropertyGrid.Text = "Property Grid";
      this.InteractivityPropertyGrid.ToolbarVisible = false;
      this.InteractivityPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
      this.InteractivityPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // SeriesBaseUserControl
      // 
      this.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                  this.SeriesTab} );
      this.Name = "SeriesBaseUserControl";
      this.Size = new System.Drawing.Size( 471, 418 );
      this.Load += new System.EventHandler( this.SeriesBaseUserControl_Load );
      ( ( System.ComponentModel.ISupportInitialize )( this.DataGrid ) ).EndInit( );
      this.DataPage.ResumeLayout( false );
      this.GeneralPage.ResumeLayout( false );
      this.ScalingPanel.ResumeLayout( false );
      this.groupBox2.ResumeLayout( false );
      this.groupBox3.ResumeLayout( false );
      this.SeriesTab.ResumeLayout( false );
      this.DataLabelsPage.ResumeLayout( false );
      this.AppearancePage.ResumeLayout( false );
      this.MarkersPage.ResumeLayout( false );
      this.EmptyDataPointsAppearancePage.ResumeLayout( false );
      this.LegendPage.ResumeLayout( false );
      this.InteractivityPage.ResumeLayout( false );
      this.ResumeLayout( false );
    }

    /// <summary>
    /// The property grids are created with toolbar and help hidden; they are switched on only once
    /// the control loads.
    /// </summary>
    private void SeriesBaseUserControl_Load( object sender, EventArgs e )
    {
      // Lists all seven property grids so that one loop can turn their toolbar and help area on.
      System.Collections.ArrayList arrGrids = new System.Collections.ArrayList( );
      arrGrids.Add( this.GeneralPropertyGrid );
      arrGrids.Add( this.EmptyDataPointsPropertyGrid );
      arrGrids.Add( this.AppearancePropertyGrid );
      arrGrids.Add( this.DataLabelsPropertyGrid );
      arrGrids.Add( this.MarkersPropertyGrid );
      arrGrids.Add( this.LegendPropertyGrid );
      arrGrids.Add( this.InteractivityPropertyGrid );
      
      // Until Load runs, each grid shows neither its toolbar nor its help area.
      foreach( PropertyGrid grid in arrGrids )
      {
        grid.ToolbarVisible = true;
        grid.HelpVisible = true;
      }
    }
    /// <summary>
    /// Pushes the grid's current values into the given series; a null series does nothing. It is
    /// called before the edit dialog opens and from UpdateObject.
    /// </summary>
    private void UpdateDataSeriesFromGrid( SeriesBase series )
    {
      if( series != null )
      {
        this.DataGrid.UpdateSeries( series );
      }
    }
    /// <summary>
    /// The page is cleared first so that a series-specific control added for an earlier series does
    /// not stay. The grid and toolbar are then re-added, and a control from the series is added
    /// only if the series implements IDataUserControl.
    /// </summary>
    private void UpdateDataSeriesGrid( )
    {
      DataPage.Controls.Clear( );
      // Stays null when the series does not implement IDataUserControl, and then no extra control
      // is added.
      System.Windows.Forms.Control appearanceControl = null;

      DataPage.Controls.Add( this.DataGrid );
      DataPage.Controls.Add( this.DataSeriesToolBar );
      if( m_Series is IDataUserControl )
      {
        // The series builds its own control and is handed this grid.
        appearanceControl = ( ( IDataUserControl )m_Series ).GetUserControl( this.DataGrid );
        // Docked to the top, so the fill-docked grid takes the space left between this control and
        // the bottom-docked toolbar.
        appearanceControl.Dock = System.Windows.Forms.DockStyle.Top;

        DataPage.Controls.Add( appearanceControl );
      }
      // Fills the grid from m_Series last, after the page's controls are in place.
      DataGrid.UpdateFromSeries( this.m_Series );
    }

    /// <summary>
    /// A null object empties the general grid and the data grid and hides the scaling panel, but
    /// returns before touching the tab set. Otherwise General, Empty Data Points and Data Points
    /// are always added. The other pages appear only when the matching sub-object is non-null.
    /// </summary>
    public override void UpdateFromObject( object obj )
    {
      // In the null branch m_Series keeps whatever series was loaded before, so the toolbar
      // handler can still act on it.
      if( obj == null )
      {
        this.GeneralPropertyGrid.SelectedObject = null;
        
        this.ScalingPanel.Visible = false;
        // Passing null to the grid empties it.
        this.DataGrid.UpdateFromSeries( null );

        return;
      }


      // A non-SeriesBase object makes this cast throw InvalidCastException.
      this.m_Series = ( SeriesBase )obj;
      // The tab control is hidden and its layout suspended while pages are removed and re-added,
      // then restored at the end.
      this.SeriesTab.SuspendLayout();
      // Hiding the tab control while pages are removed avoids showing a half-built tab strip.
      this.SeriesTab.Visible = false;
      this.SeriesTab.TabPages.Clear();
      this.SeriesTab.TabPages.Add( this.GeneralPage );


      // The General page shows the series object itself.
      this.GeneralPropertyGrid.SelectedObject = this.m_Series;
      this.SeriesTab.TabPages.Add( this.EmptyDataPointsAppearancePage );
      // This page is added without checking m_EDPAppearance for null, unlike the optional pages
      // below.
      this.EmptyDataPointsPropertyGrid.SelectedObject = m_Series.m_EDPAppearance;

      // The resulting page order is General, Empty Data Points, then Appearance, Labels, Markers,
      // Legend and Interactivity where present, and Data Points last.
      if( this.m_Series.m_Appearance != null )
      {
        SeriesTab.TabPages.Add( this.AppearancePage );
        this.AppearancePropertyGrid.SelectedObject = m_Series.m_Appearance;
      }
      if( this.m_Series.m_DataLabels != null )
      {
        SeriesTab.TabPages.Add( this.DataLabelsPage );
        this.DataLabelsPropertyGrid.SelectedObject = m_Series.m_DataLabels;
      }
      if( this.m_Series.m_Markers != null )
      {
        SeriesTab.TabPages.Add( this.MarkersPage );
        this.MarkersPropertyGrid.SelectedObject = this.m_Series.m_Markers;
      }
      if( this.m_Series.m_Legend != null )
      {
        this.SeriesTab.TabPages.Add( this.LegendPage );
        this.LegendPropertyGrid.SelectedObject = this.m_Series.m_Legend;
      }
      if( this.m_Series.m_Interactivity != null )
      {
        SeriesTab.TabPages.Add( this.InteractivityPage );
        this.InteractivityPropertyGrid.SelectedObject = m_Series.m_Interactivity;
      }
      // Data Points is always the last page, whichever optional pages were added.
      this.SeriesTab.TabPages.Add( this.DataPage );

      // Both calls read m_Series, which must already hold the new series assigned above.
      this.UpdateScalingPanel( );
      this.UpdateDataSeriesGrid( );
      this.SeriesTab.ResumeLayout();
      // The tab control is shown again only after every page and grid has been filled.
      this.SeriesTab.Visible = true;
    }
    /// <summary>
    /// Writes the scaling choices and the grid values into obj; a null obj is ignored.
    /// </summary>
    public override void UpdateObject( ref object obj )
    {
      // The scaling choices are written before the grid values. A non-SeriesBase object makes the
      // casts throw.
      if( obj != null )
      {
        this.UpdateScalingFromPanel( ( SeriesBase )obj );
        this.UpdateDataSeriesFromGrid( ( SeriesBase )obj );
      }

    }
    
    /// <summary>
    /// Pie, polar and radar series are skipped, matching the panel being hidden for them. Both axis
    /// lists are cleared and rebuilt from the controls, so any custom axis left unchecked is
    /// dropped. An exception is only shown in a message box, and by then the lists may already be
    /// cleared.
    /// </summary>
    private void UpdateScalingFromPanel( SeriesBase series )
    {
      // For pie, polar and radar series the axis lists are left exactly as they were.
      if( ( series is PieSeries || series is PolarSeries || series is RadarSeries ) == false )
      {
        try{
        
        // Clearing both lists first means the series ends up on exactly the axes chosen in the
        // panel, and on no others.
        series.m_arrHorizontalAxes.Clear();
        series.m_arrVerticalAxes.Clear();

        // Index 0 (None) or -1 (no selection) adds no X axis.
        int selectedIndex = XAxesCombo.SelectedIndex;

        // The index follows the combo item order: 1 is PrimaryX, 2 is SecondaryX, and 3 is both.
        switch( selectedIndex )
        {
          case 1:
            series.DisplayOnAxis( StandardAxis.PrimaryX, true );
            break;
          case 2:
            series.DisplayOnAxis( StandardAxis.SecondaryX, true );
            break;
          // Both means two separate calls, one for each standard X axis.
          case 3:
            series.DisplayOnAxis( StandardAxis.PrimaryX, true );
            series.DisplayOnAxis( StandardAxis.SecondaryX, true );
            break;
        }
        // The Y combo uses the same index mapping, with the Y axes.
        selectedIndex = YAxesCombo.SelectedIndex;
        switch( selectedIndex )
        {
          case 1:
            series.DisplayOnAxis( StandardAxis.PrimaryY, true );
            break;
          case 2:
            series.DisplayOnAxis( StandardAxis.SecondaryY, true );
            break;
          case 3:
            series.DisplayOnAxis( StandardAxis.PrimaryY, true );
            series.DisplayOnAxis( StandardAxis.SecondaryY, true );
            break;
        }

        // The custom start index comes from m_Series.m_Chart, not from the series argument.
        // Example: if the first custom index is 4 and the third item is checked, 2 + 4 gives axis
        // 6.
        int nCustomStartIndex = m_Series.m_Chart.Axes.GetFirstCustomAxisIndex();
        // Only checked items are visited, so an unchecked custom axis stays off after the clear
        // above.
        foreach( object item in CustomAxesCheckedListBox.CheckedItems )
        {
          // IndexOf returns the first item equal to this one.
          int nCurrentIndex = CustomAxesCheckedListBox.Items.IndexOf( item );
          // Converts the item's position in the list into the chart's axis index.
          series.DisplayOnAxis( nCurrentIndex + nCustomStartIndex, true );
        }

        }
        catch(Exception ex)
        {
          // The exception is not rethrown, so UpdateObject still goes on to write the grid values.
          MessageBox.Show(ex.Message);
        
        }
      }
    }
    /// <summary>
    /// Two booleans map to one combo index: neither gives 0, primary only gives 1, secondary only
    /// gives 2, both give 3. The four tests exclude each other, so exactly one fires.
    /// </summary>
    private void UpdateScalingPanel( )
    {

      // Returns before touching the combos or the checked list, so they keep whatever an earlier
      // series put there.
      if( this.m_Series is PieSeries || this.m_Series is PolarSeries || this.m_Series is RadarSeries )
      {
        this.ScalingPanel.Visible = false;
        return;
      }
      this.ScalingPanel.Visible = true;

      // Example: a series on PrimaryX only gives true and false, and the third test below sets
      // index 1.
      bool blnPrimaryXSelected = m_Series.IsDisplayedOnAxis( StandardAxis.PrimaryX );
      bool blnSecondaryXSelected = m_Series.IsDisplayedOnAxis( StandardAxis.SecondaryX );
      if( ( blnPrimaryXSelected == false ) && ( blnSecondaryXSelected == false ) )
      {
        XAxesCombo.SelectedIndex = 0;
      }
      if( ( blnPrimaryXSelected == true ) && ( blnSecondaryXSelected == true ) )
      {
        XAxesCombo.SelectedIndex = 3;
      }
      if( ( blnPrimaryXSelected == true ) && ( blnSecondaryXSelected == false ) )
      {
        XAxesCombo.SelectedIndex = 1;
      }
      if( ( blnPrimaryXSelected == false ) && ( blnSecondaryXSelected == true ) )
      {
        XAxesCombo.SelectedIndex = 2;
      }
      
      // Example: a series on both Y axes gives true and true, and the second test below sets index
      // 3.
      bool blnPrimaryYSelected = m_Series.IsDisplayedOnAxis( StandardAxis.PrimaryY );
      bool blnSecondaryYSelected = m_Series.IsDisplayedOnAxis( StandardAxis.SecondaryY );
      if( ( blnPrimaryYSelected == false ) && ( blnSecondaryYSelected == false ) )
      {
        YAxesCombo.SelectedIndex = 0;
      }
      if( ( blnPrimaryYSelected == true ) && ( blnSecondaryYSelected == true ) )
      {
        YAxesCombo.SelectedIndex = 3;
      }
      if( ( blnPrimaryYSelected == true ) && ( blnSecondaryYSelected == false ) )
      {
        YAxesCombo.SelectedIndex = 1;
      }
      if( ( blnPrimaryYSelected == false ) && ( blnSecondaryYSelected == true ) )
      {
        YAxesCombo.SelectedIndex = 2;
      }

      // Rebuilt every time, so item i corresponds to axis (first custom index + i).
      this.CustomAxesCheckedListBox.Items.Clear( );

      // Runs from the first custom axis index up to Count - 1. If the first custom index is not
      // below Count, the list stays empty.
      for( int i = this.m_Series.m_Chart.Axes.GetFirstCustomAxisIndex( ); i < this.m_Series.m_Chart.Axes.Count; i++ )
      {
        // The collection element is cast to Axis to read its orientation and AxisId.
        Axis axis = ( Axis )this.m_Series.m_Chart.Axes[ i ];
        // Example label: "CustomAxis - Vertical - " followed by the AxisId; any other orientation
        // adds no middle part.
        string strName = "CustomAxis - ";
        // An orientation other than these three leaves the label with only its prefix and the
        // AxisId.
        switch( axis.m_AxisOrientation )
        {
          case AxisOrientation.Vertical:
            strName += "Vertical - ";
            break;
          case AxisOrientation.Horizontal:
            strName += "Horizontal - ";
            break;
          case AxisOrientation.Depth:
            strName += "Depth - ";
            break;
        }
        strName += axis.AxisId.ToString();

        bool blnChecked;
        // The check state reflects whether the series is already scaled on this axis.
        blnChecked = m_Series.IsDisplayedOnAxis( i );
        // Adds the label with its initial checked state in one call, so the item's position equals
        // i minus the first custom index.
        CustomAxesCheckedListBox.Items.Add( strName, blnChecked );
      }
    }
  #endregion Methods
  }

}
