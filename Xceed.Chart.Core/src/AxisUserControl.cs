/*
 * A tabbed Windows Forms editor for one chart axis, built from property grids and embedded
 * collection forms. UpdateFromObject takes an Axis and rebuilds the tab set. It points each grid
 * at the axis, or at one of its scale or ruler objects, limited to chosen property categories. It
 * also fills the wall checklists and the position table, and hosts fresh const-line, stripe and
 * label forms. UpdateObject later writes the wall checkboxes, the selected scale tab and the three
 * collections back, so UpdateFromObject must run first. The text-layout combo and the position
 * table instead change the axis at once through their handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Xceed.Chart.UIControls;
using Xceed.Chart.Utilities;
 
namespace Xceed.Chart.Core
{
	/// <summary>
	/// Editor control for the properties of a chart axis.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class AxisUserControl : UserControlBase
	{
		private System.Windows.Forms.PropertyGrid GeneralPropertyGrid;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ComboBox TextLayoutCombo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox MinorGridlinesList;
		private System.Windows.Forms.CheckedListBox MajorGridlinesList;
		private Xceed.Chart.UIControls.TabControl AxisTab;
		private Xceed.Chart.UIControls.TabPage GeneralPage;
		private Xceed.Chart.UIControls.TabPage ConstLinesPage;
		private Xceed.Chart.UIControls.TabPage ScalePage;
		private Xceed.Chart.UIControls.TabControl ScaleTab;
		private Xceed.Chart.UIControls.TabPage DimensionPage;
		private System.Windows.Forms.PropertyGrid DimensionPropertyGrid;
		private Xceed.Chart.UIControls.TabPage NumericPage;
		private System.Windows.Forms.PropertyGrid NumericPropertyGrid;
		private Xceed.Chart.UIControls.TabPage LogarithmicPage;
		private System.Windows.Forms.PropertyGrid LogarithmicPropertyGrid;
		private Xceed.Chart.UIControls.TabPage DateTimePage;
		private System.Windows.Forms.PropertyGrid DateTimePropertyGrid;
		private Xceed.Chart.UIControls.TabPage GridLinesPage;
		private Xceed.Chart.UIControls.TabPage TicksPage;
		private Xceed.Chart.UIControls.TabPage TextsPage;
		private Xceed.Chart.UIControls.TabPage PositionPage;
		private Xceed.Chart.UIControls.TabPage RulerPage;
		private System.Windows.Forms.PropertyGrid RulerPropertyGrid;
		private System.Windows.Forms.PropertyGrid PositionPropertyGrid;
		private System.Windows.Forms.Panel PosPanel;
		private System.Windows.Forms.PropertyGrid GridlinesPropertyGrid;
		private System.Windows.Forms.PropertyGrid TicksPropertyGrid;
		private System.Windows.Forms.PropertyGrid TextsPropertyGrid;
		private System.Windows.Forms.Panel panel2;
		private Xceed.Chart.UIControls.TabPage StripesPage;
		private Xceed.Chart.UIControls.TabPage LabelsPage;
		private System.Windows.Forms.Panel GridlinesPanel;
		private System.Windows.Forms.GroupBox groupBox1; 
		/// <summary>
		/// Null until UpdateFromObject assigns it; the combo and position-table handlers call
		/// methods on it directly.
		/// </summary>
		protected Axis m_Axis;

		/// <summary>
		/// Backs PosDataGrid; UpdatePositionPanel gives it a new table, and UpdateFromObject
		/// detaches the old one first. The designer forbids adding and deleting rows, so the grid
		/// only edits the rows the panel builds.
		/// </summary>
		private System.Data.DataView PosDataView;
		private System.Windows.Forms.DataGrid PosDataGrid;
		/// <summary>
		/// These three forms are created anew on each UpdateFromObject, which disposes the previous
		/// one. UpdateObject reads their output collections.
		/// </summary>
		protected AxisConstLineCollectionForm m_ConstLinesForm;
		protected AxisStripeCollectionForm m_StripesForm;
		protected AxisLabelCollectionForm m_LabelsForm;
		private System.ComponentModel.Container components = null;

		public AxisUserControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		private void AxisTab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}


		private void AxisUserControl_Load(object sender, System.EventArgs e)
		{
			ScaleTab.HasArrows = false;

			// lets assure that property grids shows toolbar
			ArrayList aL = new ArrayList();
			aL.Add( GeneralPropertyGrid );
			aL.Add( DimensionPropertyGrid );
			aL.Add( NumericPropertyGrid );
			aL.Add( LogarithmicPropertyGrid );
			aL.Add( DateTimePropertyGrid );
			aL.Add( GridlinesPropertyGrid );
			aL.Add( TicksPropertyGrid );
			aL.Add( PositionPropertyGrid );
			aL.Add( TextsPropertyGrid );
			aL.Add( RulerPropertyGrid );

			// The designer hides the toolbar and help pane on every grid; at load all ten grids
			// get both turned on.
			foreach( PropertyGrid pGrid in aL )
			{
				pGrid.ToolbarVisible = true;
				pGrid.HelpVisible = true;
			}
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
			this.GeneralPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.TextLayoutCombo = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.MinorGridlinesList = new System.Windows.Forms.CheckedListBox();
			this.MajorGridlinesList = new System.Windows.Forms.CheckedListBox();
			this.AxisTab = new Xceed.Chart.UIControls.TabControl();
			this.GeneralPage = new Xceed.Chart.UIControls.TabPage();
			this.ConstLinesPage = new Xceed.Chart.UIControls.TabPage();
			this.ScalePage = new Xceed.Chart.UIControls.TabPage();
			this.ScaleTab = new Xceed.Chart.UIControls.TabControl();
			this.DimensionPage = new Xceed.Chart.UIControls.TabPage();
			this.DimensionPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.NumericPage = new Xceed.Chart.UIControls.TabPage();
			this.NumericPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.LogarithmicPage = new Xceed.Chart.UIControls.TabPage();
			this.LogarithmicPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.DateTimePage = new Xceed.Chart.UIControls.TabPage();
			this.DateTimePropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.GridLinesPage = new Xceed.Chart.UIControls.TabPage();
			this.GridlinesPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.GridlinesPanel = new System.Windows.Forms.Panel();
			this.TicksPage = new Xceed.Chart.UIControls.TabPage();
			this.TicksPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.TextsPage = new Xceed.Chart.UIControls.TabPage();
			this.TextsPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.panel2 = new System.Windows.Forms.Panel();
			this.PositionPage = new Xceed.Chart.UIControls.TabPage();
			this.PositionPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.PosPanel = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.RulerPage = new Xceed.Chart.UIControls.TabPage();
			this.RulerPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.StripesPage = new Xceed.Chart.UIControls.TabPage();
			this.LabelsPage = new Xceed.Chart.UIControls.TabPage();
			this.PosDataGrid = new System.Windows.Forms.DataGrid();
			this.PosDataView = new System.Data.DataView();
			this.groupBox2.SuspendLayout();
			this.AxisTab.SuspendLayout();
			this.GeneralPage.SuspendLayout();
			this.ScalePage.SuspendLayout();
			this.ScaleTab.SuspendLayout();
			this.DimensionPage.SuspendLayout();
			this.NumericPage.SuspendLayout();
			this.LogarithmicPage.SuspendLayout();
			this.DateTimePage.SuspendLayout();
			this.GridLinesPage.SuspendLayout();
			this.GridlinesPanel.SuspendLayout();
			this.TicksPage.SuspendLayout();
			this.TextsPage.SuspendLayout();
			this.panel2.SuspendLayout();
			this.PositionPage.SuspendLayout();
			this.PosPanel.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.RulerPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PosDataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PosDataView)).BeginInit();
			this.SuspendLayout();
			// 
			// GeneralPropertyGrid
			// 
			this.GeneralPropertyGrid.CommandsVisibleIfAvailable = true;
			this.GeneralPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GeneralPropertyGrid.HelpVisible = false;
			this.GeneralPropertyGrid.LargeButtons = false;
			this.GeneralPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.GeneralPropertyGrid.Name = "GeneralPropertyGrid";
			this.GeneralPropertyGrid.Size = new System.Drawing.Size(365, 297);
			this.GeneralPropertyGrid.TabIndex = 2;
			this.GeneralPropertyGrid.Text = "PropertyGrid";
			this.GeneralPropertyGrid.ToolbarVisible = false;
			this.GeneralPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.GeneralPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point( 0, 341 );
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size( 373, 1 );
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// TextLayoutCombo
			// 
			this.TextLayoutCombo.Anchor = ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) );
			this.TextLayoutCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TextLayoutCombo.Items.AddRange( new object[] {
															"Horizontal",
															"Vertical",
															"Tilted Ascending",
															"Tilted Descending",
															"Staggered2",
															"Staggered3"} );
			this.TextLayoutCombo.Location = new System.Drawing.Point( 8, 29 );
			this.TextLayoutCombo.Name = "TextLayoutCombo";
			this.TextLayoutCombo.Size = new System.Drawing.Size( 346, 21 );
			this.TextLayoutCombo.TabIndex = 5;
			this.TextLayoutCombo.SelectedIndexChanged += new System.EventHandler( this.TextLayoutCombo_SelectedIndexChanged );
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point( 8, 8 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 146, 13 );
			this.label3.TabIndex = 4;
			this.label3.Text = "Set Predefined Text Layout:";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right );
			this.groupBox2.Controls.AddRange( new System.Windows.Forms.Control[] {
																			 this.label2,
																			 this.label1,
																			 this.MinorGridlinesList,
																			 this.MajorGridlinesList} );
			this.groupBox2.Location = new System.Drawing.Point( 8, 8 );
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size( 349, 102 );
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Gridlines Visibility";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 183, 15 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 116, 14 );
			this.label2.TabIndex = 2;
			this.label2.Text = "Show Minor At Walls:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 7, 16 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 121, 14 );
			this.label1.TabIndex = 1;
			this.label1.Text = "Show Major At Walls:";
			// 
			// MinorGridlinesList
			// 
			this.MinorGridlinesList.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right );
			this.MinorGridlinesList.CheckOnClick = true;
			this.MinorGridlinesList.Location = new System.Drawing.Point( 183, 32 );
			this.MinorGridlinesList.Name = "MinorGridlinesList";
			this.MinorGridlinesList.Size = new System.Drawing.Size( 159, 64 );
			this.MinorGridlinesList.TabIndex = 0;
			// 
			// MajorGridlinesList
			// 
			this.MajorGridlinesList.CheckOnClick = true;
			this.MajorGridlinesList.Location = new System.Drawing.Point( 7, 32 );
			this.MajorGridlinesList.Name = "MajorGridlinesList";
			this.MajorGridlinesList.Size = new System.Drawing.Size( 168, 64 );
			this.MajorGridlinesList.TabIndex = 2;
			// 
			// AxisTab
			// 
			this.AxisTab.Controls.AddRange( new System.Windows.Forms.Control[] {
																		   this.GeneralPage,
																		   this.ConstLinesPage,
																		   this.ScalePage,
																		   this.GridLinesPage,
																		   this.TicksPage,
																		   this.TextsPage,
																		   this.PositionPage,
																		   this.RulerPage,
																		   this.StripesPage,
																		   this.LabelsPage} );
			this.AxisTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AxisTab.Name = "AxisTab";
			this.AxisTab.SelectedIndex = 0;
			this.AxisTab.Size = new System.Drawing.Size( 373, 341 );
			this.AxisTab.TabIndex = 6;
			this.AxisTab.SelectedTabChanged += new System.EventHandler( this.AxisTab_SelectedIndexChanged );
			// 
			// GeneralPage
			// 
			this.GeneralPage.Controls.AddRange( new System.Windows.Forms.Control[] {
																				this.GeneralPropertyGrid} );
			this.GeneralPage.Location = new System.Drawing.Point( 4, 40 );
			this.GeneralPage.Name = "GeneralPage";
			this.GeneralPage.Size = new System.Drawing.Size( 365, 297 );
			this.GeneralPage.TabIndex = 0;
			this.GeneralPage.Caption = "General";
			// 
			// ConstLinesPage
			// 
			this.ConstLinesPage.Location = new System.Drawing.Point( 4, 40 );
			this.ConstLinesPage.Name = "ConstLinesPage";
			this.ConstLinesPage.Size = new System.Drawing.Size( 365, 297 );
			this.ConstLinesPage.TabIndex = 5;
			this.ConstLinesPage.Caption = "Const Lines";
			// 
			// ScalePage
			// 
			this.ScalePage.Controls.AddRange( new System.Windows.Forms.Control[] {
																			  this.ScaleTab} );
			this.ScalePage.Location = new System.Drawing.Point( 4, 40 );
			this.ScalePage.Name = "ScalePage";
			this.ScalePage.Size = new System.Drawing.Size( 365, 297 );
			this.ScalePage.TabIndex = 1;
			this.ScalePage.Caption = "Scale";
			// 
			// ScaleTab
			// 
			this.ScaleTab.Controls.AddRange( new System.Windows.Forms.Control[] {
																			this.DimensionPage,
																			this.NumericPage,
																			this.LogarithmicPage,
																			this.DateTimePage} );
			this.ScaleTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScaleTab.Name = "ScaleTab";
			this.ScaleTab.SelectedIndex = 0;
			this.ScaleTab.Size = new System.Drawing.Size( 365, 297 );
			this.ScaleTab.TabIndex = 0;
			// 
			// DimensionPage
			// 
			this.DimensionPage.Controls.AddRange( new System.Windows.Forms.Control[] {
																				  this.DimensionPropertyGrid} );
			this.DimensionPage.Location = new System.Drawing.Point( 4, 22 );
			this.DimensionPage.Name = "DimensionPage";
			this.DimensionPage.Size = new System.Drawing.Size( 357, 271 );
			this.DimensionPage.TabIndex = 0;
			this.DimensionPage.Caption = "Dimension";
			// 
			// DimensionPropertyGrid
			// 
			this.DimensionPropertyGrid.CommandsVisibleIfAvailable = true;
			this.DimensionPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DimensionPropertyGrid.HelpVisible = false;
			this.DimensionPropertyGrid.LargeButtons = false;
			this.DimensionPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.DimensionPropertyGrid.Name = "DimensionPropertyGrid";
			this.DimensionPropertyGrid.Size = new System.Drawing.Size( 357, 271 );
			this.DimensionPropertyGrid.TabIndex = 3;
			this.DimensionPropertyGrid.Text = "DimensionPropertyGrid";
			this.DimensionPropertyGrid.ToolbarVisible = false;
			this.DimensionPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.DimensionPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// NumericPage
			// 
			this.NumericPage.Controls.AddRange( new System.Windows.Forms.Control[] {
																				this.NumericPropertyGrid} );
			this.NumericPage.Location = new System.Drawing.Point( 4, 22 );
			this.NumericPage.Name = "NumericPage";
			this.NumericPage.Size = new System.Drawing.Size( 357, 271 );
			this.NumericPage.TabIndex = 1;
			this.NumericPage.Caption = "Numeric";
			// 
			// NumericPropertyGrid
			// 
			this.NumericPropertyGrid.CommandsVisibleIfAvailable = true;
			this.NumericPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NumericPropertyGrid.HelpVisible = false;
			this.NumericPropertyGrid.LargeButtons = false;
			this.NumericPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.NumericPropertyGrid.Name = "NumericPropertyGrid";
			this.NumericPropertyGrid.Size = new System.Drawing.Size( 357, 271 );
			this.NumericPropertyGrid.TabIndex = 4;
			this.NumericPropertyGrid.Text = "NumericPropertyGrid";
			this.NumericPropertyGrid.ToolbarVisible = false;
			this.NumericPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.NumericPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// LogarithmicPage
			// 
			this.LogarithmicPage.Controls.AddRange( new System.Windows.Forms.Control[] {
																					this.LogarithmicPropertyGrid} );
			this.LogarithmicPage.Location = new System.Drawing.Point( 4, 22 );
			this.LogarithmicPage.Name = "LogarithmicPage";
			this.LogarithmicPage.Size = new System.Drawing.Size( 357, 271 );
			this.LogarithmicPage.TabIndex = 2;
			this.LogarithmicPage.Caption = "Logarithmic";
			// 
			// LogarithmicPropertyGrid
			// 
			this.LogarithmicPropertyGrid.CommandsVisibleIfAvailable = true;
			this.LogarithmicPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LogarithmicPropertyGrid.HelpVisible = false;
			this.LogarithmicPropertyGrid.LargeButtons = false;
			this.LogarithmicPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.LogarithmicPropertyGrid.Name = "LogarithmicPropertyGrid";
			this.LogarithmicPropertyGrid.Size = new System.Drawing.Size( 357, 271 );
			this.LogarithmicPropertyGrid.TabIndex = 5;
			this.LogarithmicPropertyGrid.Text = "LogarithmicPropertyGrid";
			this.LogarithmicPropertyGrid.ToolbarVisible = false;
			this.LogarithmicPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.LogarithmicPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// DateTimePage
			// 
			this.DateTimePage.Controls.AddRange( new System.Windows.Forms.Control[] {
																				this.DateTimePropertyGrid} );
			this.DateTimePage.Location = new System.Drawing.Point( 4, 22 );
			this.DateTimePage.Name = "DateTimePage";
			this.DateTimePage.Size = new System.Drawing.Size( 357, 271 );
			this.DateTimePage.TabIndex = 3;
			this.DateTimePage.Caption = "Date Time";
			// 
			// DateTimePropertyGrid
			// 
			this.DateTimePropertyGrid.CommandsVisibleIfAvailable = true;
			this.DateTimePropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DateTimePropertyGrid.HelpVisible = false;
			this.DateTimePropertyGrid.LargeButtons = false;
			this.DateTimePropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.DateTimePropertyGrid.Name = "DateTimePropertyGrid";
			this.DateTimePropertyGrid.Size = new System.Drawing.Size( 357, 271 );
			this.DateTimePropertyGrid.TabIndex = 6;
			this.DateTimePropertyGrid.Text = "DateTimePropertyGrid";
			this.DateTimePropertyGrid.ToolbarVisible = false;
			this.DateTimePropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.DateTimePropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// GridLinesPage
			// 
			this.GridLinesPage.Controls.AddRange( new System.Windows.Forms.Control[] {
																				  this.GridlinesPropertyGrid,
																				  this.GridlinesPanel} );
			this.GridLinesPage.Location = new System.Drawing.Point( 4, 40 );
			this.GridLinesPage.Name = "GridLinesPage";
			this.GridLinesPage.Size = new System.Drawing.Size( 365, 297 );
			this.GridLinesPage.TabIndex = 2;
			this.GridLinesPage.Caption = "Grid Lines";
			// 
			// GridlinesPropertyGrid
			// 
			this.GridlinesPropertyGrid.CommandsVisibleIfAvailable = true;
			this.GridlinesPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridlinesPropertyGrid.HelpVisible = false;
			this.GridlinesPropertyGrid.LargeButtons = false;
			this.GridlinesPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.GridlinesPropertyGrid.Name = "GridlinesPropertyGrid";
			this.GridlinesPropertyGrid.Size = new System.Drawing.Size( 365, 182 );
			this.GridlinesPropertyGrid.TabIndex = 7;
			this.GridlinesPropertyGrid.Text = "GridLinesPropertyGrid";
			this.GridlinesPropertyGrid.ToolbarVisible = false;
			this.GridlinesPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.GridlinesPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// GridlinesPanel
			// 
			this.GridlinesPanel.Controls.AddRange( new System.Windows.Forms.Control[] {
																				  this.groupBox2} );
			this.GridlinesPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.GridlinesPanel.Location = new System.Drawing.Point( 0, 182 );
			this.GridlinesPanel.Name = "GridlinesPanel";
			this.GridlinesPanel.Size = new System.Drawing.Size( 365, 115 );
			this.GridlinesPanel.TabIndex = 4;
			// 
			// TicksPage
			// 
			this.TicksPage.Controls.AddRange( new System.Windows.Forms.Control[] {
																			  this.TicksPropertyGrid} );
			this.TicksPage.Location = new System.Drawing.Point( 4, 40 );
			this.TicksPage.Name = "TicksPage";
			this.TicksPage.Size = new System.Drawing.Size( 365, 297 );
			this.TicksPage.TabIndex = 3;
			this.TicksPage.Caption = "Ticks";
			// 
			// TicksPropertyGrid
			// 
			this.TicksPropertyGrid.CommandsVisibleIfAvailable = true;
			this.TicksPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TicksPropertyGrid.HelpVisible = false;
			this.TicksPropertyGrid.LargeButtons = false;
			this.TicksPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.TicksPropertyGrid.Name = "TicksPropertyGrid";
			this.TicksPropertyGrid.Size = new System.Drawing.Size( 365, 297 );
			this.TicksPropertyGrid.TabIndex = 7;
			this.TicksPropertyGrid.Text = "TicksPropertyGrid";
			this.TicksPropertyGrid.ToolbarVisible = false;
			this.TicksPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.TicksPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// TextsPage
			// 
			this.TextsPage.Controls.AddRange( new System.Windows.Forms.Control[] {
																			 this.TextsPropertyGrid,
																			 this.panel2} );
			this.TextsPage.Location = new System.Drawing.Point( 4, 40 );
			this.TextsPage.Name = "TextsPage";
			this.TextsPage.Size = new System.Drawing.Size( 365, 297 );
			this.TextsPage.TabIndex = 8;
			this.TextsPage.Caption = "Texts";
			// 
			// TextsPropertyGrid
			// 
			this.TextsPropertyGrid.CommandsVisibleIfAvailable = true;
			this.TextsPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextsPropertyGrid.HelpVisible = false;
			this.TextsPropertyGrid.LargeButtons = false;
			this.TextsPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.TextsPropertyGrid.Name = "TextsPropertyGrid";
			this.TextsPropertyGrid.Size = new System.Drawing.Size( 365, 236 );
			this.TextsPropertyGrid.TabIndex = 9;
			this.TextsPropertyGrid.Text = "TextsPropertyGrid";
			this.TextsPropertyGrid.ToolbarVisible = false;
			this.TextsPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.TextsPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange( new System.Windows.Forms.Control[] {
																		   this.TextLayoutCombo,
																		   this.label3} );
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point( 0, 236 );
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size( 365, 61 );
			this.panel2.TabIndex = 6;
			// 
			// PositionPage
			// 
			this.PositionPage.Controls.AddRange( new System.Windows.Forms.Control[] {
																				this.PositionPropertyGrid,
																				this.PosPanel} );
			this.PositionPage.Location = new System.Drawing.Point( 4, 40 );
			this.PositionPage.Name = "PositionPage";
			this.PositionPage.Size = new System.Drawing.Size( 365, 297 );
			this.PositionPage.TabIndex = 4;
			this.PositionPage.Caption = "Position";
			// 
			// PositionPropertyGrid
			// 
			this.PositionPropertyGrid.CommandsVisibleIfAvailable = true;
			this.PositionPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PositionPropertyGrid.HelpVisible = false;
			this.PositionPropertyGrid.LargeButtons = false;
			this.PositionPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PositionPropertyGrid.Name = "PositionPropertyGrid";
			this.PositionPropertyGrid.Size = new System.Drawing.Size( 365, 182 );
			this.PositionPropertyGrid.TabIndex = 8;
			this.PositionPropertyGrid.Text = "TicksPropertyGrid";
			this.PositionPropertyGrid.ToolbarVisible = false;
			this.PositionPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PositionPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// PosPanel
			// 
			this.PosPanel.Controls.AddRange( new System.Windows.Forms.Control[] {
																			this.groupBox1} );
			this.PosPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PosPanel.Location = new System.Drawing.Point( 0, 182 );
			this.PosPanel.Name = "PosPanel";
			this.PosPanel.Size = new System.Drawing.Size( 365, 115 );
			this.PosPanel.TabIndex = 9;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right );
			this.groupBox1.Controls.AddRange( new System.Windows.Forms.Control[] {
																			this.PosDataGrid} );
			this.groupBox1.Location = new System.Drawing.Point( 8, 8 );
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size( 350, 102 );
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Synchronize position with value displayed on another axis";
			// 
			// RulerPage
			// 
			this.RulerPage.Controls.AddRange( new System.Windows.Forms.Control[] {
																			 this.RulerPropertyGrid} );
			this.RulerPage.Location = new System.Drawing.Point( 4, 40 );
			this.RulerPage.Name = "RulerPage";
			this.RulerPage.Size = new System.Drawing.Size( 365, 297 );
			this.RulerPage.TabIndex = 9;
			this.RulerPage.Caption = "Ruler";
			// 
			// RulerPropertyGrid
			// 
			this.RulerPropertyGrid.CommandsVisibleIfAvailable = true;
			this.RulerPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RulerPropertyGrid.HelpVisible = false;
			this.RulerPropertyGrid.LargeButtons = false;
			this.RulerPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.RulerPropertyGrid.Name = "RulerPropertyGrid";
			this.RulerPropertyGrid.Size = new System.Drawing.Size( 365, 297 );
			this.RulerPropertyGrid.TabIndex = 10;
			this.RulerPropertyGrid.Text = "RulerPropertyGrid";
			this.RulerPropertyGrid.ToolbarVisible = false;
			this.RulerPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.RulerPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// StripesPage
			// 
			this.StripesPage.Location = new System.Drawing.Point( 4, 40 );
			this.StripesPage.Name = "StripesPage";
			this.StripesPage.Size = new System.Drawing.Size( 365, 297 );
			this.StripesPage.TabIndex = 6;
			this.StripesPage.Caption = "Stripes";
			// 
			// LabelsPage
			// 
			this.LabelsPage.Location = new System.Drawing.Point( 4, 40 );
			this.LabelsPage.Name = "LabelsPage";
			this.LabelsPage.Size = new System.Drawing.Size( 365, 297 );
			this.LabelsPage.TabIndex = 7;
			this.LabelsPage.Caption = "Custom Labels";
			// 
			// PosDataGrid
			// 
			this.PosDataGrid.AllowSorting = false;
			this.PosDataGrid.Anchor = ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right );
			this.PosDataGrid.CaptionVisible = false;
			this.PosDataGrid.DataMember = "";
			this.PosDataGrid.DataSource = this.PosDataView;
			this.PosDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.PosDataGrid.Location = new System.Drawing.Point( 8, 19 );
			this.PosDataGrid.Name = "PosDataGrid";
			this.PosDataGrid.Size = new System.Drawing.Size( 334, 75 );
			this.PosDataGrid.TabIndex = 0;
			// 
			// PosDataView
			// 
			this.PosDataView.AllowDelete = false;
			this.PosDataView.AllowNew = false;
			// 
			// AxisUserControl
			// 
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
																	this.AxisTab,
																	this.splitter1} );
			this.Name = "AxisUserControl";
			this.Size = new System.Drawing.Size( 373, 342 );
			this.Load += new System.EventHandler( this.AxisUserControl_Load );
			this.groupBox2.ResumeLayout( false );
			this.AxisTab.ResumeLayout( false );
			this.GeneralPage.ResumeLayout( false );
			this.ScalePage.ResumeLayout( false );
			this.ScaleTab.ResumeLayout( false );
			this.DimensionPage.ResumeLayout( false );
			this.NumericPage.ResumeLayout( false );
			this.LogarithmicPage.ResumeLayout( false );
			this.DateTimePage.ResumeLayout( false );
			this.GridLinesPage.ResumeLayout( false );
			this.GridlinesPanel.ResumeLayout( false );
			this.TicksPage.ResumeLayout( false );
			this.TextsPage.ResumeLayout( false );
			this.panel2.ResumeLayout( false );
			this.PositionPage.ResumeLayout( false );
			this.PosPanel.ResumeLayout( false );
			this.groupBox1.ResumeLayout( false );
			this.RulerPage.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.PosDataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PosDataView)).EndInit();
			this.ResumeLayout( false );

		}
		#endregion		

		/// <summary>
		/// Handles RowChanged on the table built by UpdatePositionPanel and reads cells by index: 0
		/// is the axis id, 2 the value and 3 the synchronize flag. The column order there must stay
		/// in step with this. If PositionAxis throws, the message is shown and the synchronize cell
		/// is cleared. That assignment raises RowChanged again, so the handler runs once more with
		/// the flag false.
		/// </summary>
		protected void OnPosGridRowChanged( object sender, DataRowChangeEventArgs args )
		{

			int iAxisId = (int)(args.Row[0]);
			double dVal = CommonFunctions.ToDouble( args.Row[2] );
			bool bSynchronize = (bool)(args.Row[3]);
							
			try
			{
				m_Axis.PositionAxis( iAxisId, dVal, bSynchronize );
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message );
				args.Row[3] = false;
				this.PosDataGrid.Refresh();
			}
		}

		private void TextLayoutCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected. Otherwise the index is cast straight
			// to PredefinedTextLayout, so the order of the six combo items must follow the enum's
			// numbering. The General and Texts grids are then refreshed to show the values the
			// layout changed.
			if( this.TextLayoutCombo.SelectedIndex != -1 )
			{
				m_Axis.SetPredefinedTextLayout( (PredefinedTextLayout)(this.TextLayoutCombo.SelectedIndex) );
				this.GeneralPropertyGrid.Refresh();
				this.TextsPropertyGrid.Refresh();
			}
		}


		#region Form Implementation

		public override void UpdateFromObject( Object obj )
		{
			// Tabs are cleared and the position table detached before anything else. A null
			// argument therefore leaves the control with no pages at all.
			this.AxisTab.TabPages.Clear();
			this.PosDataView.Table = null;

			if( obj != null )
			{
				m_Axis = (Axis)obj;
				// The tab control is hidden and its layout suspended while pages are re-added in
				// display order. Both are restored at the end.
				this.AxisTab.Visible = false;
				this.AxisTab.SuspendLayout();

				this.GeneralPage.Caption = "General";
				this.AxisTab.TabPages.Add( GeneralPage );

				// Browsable categories act as a filter: this grid shows only these four
				// categories. The Grid, Ticks, Texts and Position grids each show their own
				// categories of the same axis.
				AttributeCollection attributes = new AttributeCollection(
					new Attribute[] { new CategoryAttribute("Appearance"),
										new CategoryAttribute("General"),
										new CategoryAttribute("Polar Axis Specific"),
										new CategoryAttribute("Radar Axis Specific") });
		
				this.GeneralPropertyGrid.BrowsableAttributes = attributes;	
				this.GeneralPropertyGrid.SelectedObject = this.m_Axis;


				this.ScalePage.Caption = "Scale";
				this.AxisTab.TabPages.Add( ScalePage );

				this.DimensionPropertyGrid.SelectedObject = this.m_Axis.DimensionScale;
				this.NumericPropertyGrid.SelectedObject = this.m_Axis.NumericScale;
				this.LogarithmicPropertyGrid.SelectedObject = this.m_Axis.LogarithmicScale;
				this.DateTimePropertyGrid.SelectedObject = this.m_Axis.DateTimeScale;

				// ScaleMode is cast to a tab index, so the Dimension, Numeric, Logarithmic and
				// DateTime pages must keep the AxisScaleMode numbering. UpdateObject casts the
				// index back.
				this.ScaleTab.SelectedIndex = (int)(this.m_Axis.ScaleMode);

				this.GridLinesPage.Caption = "Grid";
				this.AxisTab.TabPages.Add( GridLinesPage );

				attributes = new AttributeCollection(
					new Attribute[] { new CategoryAttribute( "Gridlines" ) } );
		
				this.GridlinesPropertyGrid.BrowsableAttributes = attributes;	
				this.GridlinesPropertyGrid.SelectedObject = this.m_Axis;
				

				// Polar and radar axes hide the wall panel, and in that case the checklists are
				// not refilled here.
				if( (this.m_Axis is PolarAxis)||(this.m_Axis is RadarAxis) )
				{
					this.GridlinesPanel.Visible = false;
				}
				else
				{
					this.GridlinesPanel.Visible = true;
					this.MajorGridlinesList.Items.Clear();
					this.MinorGridlinesList.Items.Clear();

					Chart chart = m_Axis.m_Chart;
					// One item per allowed wall, in m_arrAllowedWalls order, with its current
					// major or minor flag as the check state. UpdateObject maps checked indices
					// back through the same list. For example, with two allowed walls and only
					// item 1 of the major list checked, the second wall shows major gridlines and
					// the first does not.
					for( int i = 0; i < this.m_Axis.m_arrAllowedWalls.Count; i++ )
					{
						ChartWall wall = chart.Walls.GetWall( (ChartWallType)(this.m_Axis.m_arrAllowedWalls[i]) );
										
						bool bMajorShowAtWall = m_Axis.GetMajorShowAtWall( wall.m_Type );
						bool bMinorShowAtWall = m_Axis.GetMinorShowAtWall( wall.m_Type );
						this.MajorGridlinesList.Items.Add( wall.GetName(), bMajorShowAtWall );
						this.MinorGridlinesList.Items.Add( wall.GetName(), bMinorShowAtWall );
					}
				}


				this.TicksPage.Caption = "Ticks";
				this.AxisTab.TabPages.Add( TicksPage );

				attributes = new AttributeCollection(
					new Attribute[] { new CategoryAttribute("Major Ticks"),
										new CategoryAttribute("Minor Ticks") } );
		
				this.TicksPropertyGrid.BrowsableAttributes = attributes;	
				this.TicksPropertyGrid.SelectedObject = this.m_Axis;


				// The caption is not reset here, so the page keeps the designer's caption "Texts".
				this.AxisTab.TabPages.Add( TextsPage );

				attributes = new AttributeCollection(
					new Attribute[] { new CategoryAttribute("Texts") } );
		
				this.TextsPropertyGrid.BrowsableAttributes = attributes;	
				this.TextsPropertyGrid.SelectedObject = this.m_Axis;

				

				this.PositionPage.Caption = "Position";
				this.AxisTab.TabPages.Add( PositionPage );

				attributes = new AttributeCollection(
					new Attribute[] { new CategoryAttribute("Position") } );
		
				this.PositionPropertyGrid.BrowsableAttributes = attributes;	
				this.PositionPropertyGrid.SelectedObject = this.m_Axis;

				this.UpdatePositionPanel();

				this.RulerPage.Caption = "Ruler";
				this.AxisTab.TabPages.Add( RulerPage );

				this.RulerPropertyGrid.SelectedObject = this.m_Axis.m_AxisRuler;


				this.ConstLinesPage.Caption = "Const lines";
				this.AxisTab.TabPages.Add( ConstLinesPage );

				// The previous form is disposed and the page emptied before a new form is added.
				// The new form gets the axis's collection as input and loads from it, then is made
				// borderless and docked to fill the page.
				if( m_ConstLinesForm != null )
					m_ConstLinesForm.Dispose();
				this.ConstLinesPage.Controls.Clear();
				m_ConstLinesForm = new AxisConstLineCollectionForm( false );
				this.ConstLinesPage.Controls.Add( m_ConstLinesForm );
				m_ConstLinesForm.m_CollectionIn = m_Axis.m_AxisConstlines;
				m_ConstLinesForm.UpdateFromInCollection(); 
				m_ConstLinesForm.FormBorderStyle = FormBorderStyle.None;
				m_ConstLinesForm.Dock = DockStyle.Fill;
				m_ConstLinesForm.Show();

				this.StripesPage.Caption = "Stripes";
				this.AxisTab.TabPages.Add( StripesPage );
				
				if( m_StripesForm != null )
					m_StripesForm.Dispose();
				this.StripesPage.Controls.Clear();
				m_StripesForm = new AxisStripeCollectionForm( false );
				this.StripesPage.Controls.Add( m_StripesForm );
				m_StripesForm.m_CollectionIn = m_Axis.m_AxisStripes;
				m_StripesForm.UpdateFromInCollection(); 
				m_StripesForm.FormBorderStyle = FormBorderStyle.None;
				m_StripesForm.Dock = DockStyle.Fill;
				m_StripesForm.Show();

				this.LabelsPage.Caption = "Labels";
				this.AxisTab.TabPages.Add( LabelsPage );
				
				if( m_LabelsForm != null )
					m_LabelsForm.Dispose();
				this.LabelsPage.Controls.Clear();
				m_LabelsForm = new AxisLabelCollectionForm( false );
				this.LabelsPage.Controls.Add( m_LabelsForm );
				m_LabelsForm.m_CollectionIn = m_Axis.m_AxisCustomLabels;
				m_LabelsForm.UpdateFromInCollection(); 
				m_LabelsForm.FormBorderStyle = FormBorderStyle.None;
				m_LabelsForm.Dock = DockStyle.Fill;
				m_LabelsForm.Show();

				this.AxisTab.ResumeLayout();
				this.AxisTab.Visible = true;
			}
		}

		/// <summary>
		/// Writes into the passed object, not m_Axis. Wall checkboxes are matched by position to
		/// axis.m_arrAllowedWalls, so the lists must have been filled for this axis. The three
		/// collection forms must already exist, which UpdateFromObject ensures.
		/// </summary>
		public override void UpdateObject( ref Object obj )
		{
			if( obj != null )
			{
				Axis axis = (Axis)obj;
				

				for( int i = 0; i < axis.m_arrAllowedWalls.Count; i++ )
				{
					ChartWallType wallType = (ChartWallType)(axis.m_arrAllowedWalls[i]);

					bool bMajorShow = (this.MajorGridlinesList.CheckedIndices.Contains( i ));
					bool bMinorShow = (this.MinorGridlinesList.CheckedIndices.Contains( i ));

					axis.SetMajorShowAtWall( wallType, bMajorShow );
					axis.SetMinorShowAtWall( wallType, bMinorShow );
				}

				axis.ScaleMode = (AxisScaleMode)this.ScaleTab.SelectedIndex;

				// update the stripes, constlines and labels
				this.m_ConstLinesForm.UpdateOutCollection();
				// Each form's UpdateOutCollection runs before its m_CollectionOut is read. The
				// output is cast to the typed collection and assigned to the axis.
				axis.ConstLines = (AxisConstLineCollection)this.m_ConstLinesForm.m_CollectionOut;

				this.m_StripesForm.UpdateOutCollection();
				axis.Stripes = (AxisStripeCollection)this.m_StripesForm.m_CollectionOut;

				this.m_LabelsForm.UpdateOutCollection();
				axis.CustomLabels = (AxisLabelCollection)this.m_LabelsForm.m_CollectionOut;

			}
		}


		/// <summary>
		/// Builds the table behind the position grid. It holds one row for each other axis whose
		/// orientation differs from this axis. Each row has the id and name, both read-only, plus
		/// an editable value and synchronize flag. For polar and radar axes the table is built but
		/// never bound, and the panel is hidden.
		/// </summary>
		private void UpdatePositionPanel()
		{
			DataTable table = new DataTable("Data");

			// Declare DataColumn variable.
			DataColumn column;

			// Create new DataColumn, set DataType, 
			// ColumnName and add to DataTable.    
			column = new DataColumn("Axis Id", typeof(Int32));
			column.ReadOnly = true;
			table.Columns.Add( column );

			// Create second column.
			column = new DataColumn("Axis Name", typeof(string));
			column.ReadOnly = true;
			table.Columns.Add( column );

			// Create third column.
			column = new DataColumn("Value", typeof(double));
			table.Columns.Add( column );

			// Create fourth column.
			column = new DataColumn("Synchronize", typeof(bool));
			table.Columns.Add( column );

			if( (this.m_Axis is PolarAxis) || (this.m_Axis is RadarAxis) )
			{
				PosPanel.Visible = false;
				return;
			}

			PosPanel.Visible = true;
			foreach( Axis axis in this.m_Axis.m_Chart.m_Axes )
			{
				// Skipping the axis itself and axes of the same orientation leaves only the axes
				// whose values this axis can be placed against.
				if( (axis.AxisId != this.m_Axis.AxisId)&&(axis.m_AxisOrientation != this.m_Axis.m_AxisOrientation) )
				{
					AxisPosition pos = this.m_Axis.m_arrAxisPositions.GetByAxisId( axis.AxisId );
					
					double dVal;
					bool bSynchronise;

					// An axis with no stored position shows value 0 and synchronize off.
					if( pos == null )
					{
						dVal = 0;
						bSynchronise = false;
					} 
					else
					{
						dVal = pos.m_dValue;
						bSynchronise = pos.m_bSynchronize;
					}

					object[] row = new object[] { axis.AxisId, axis.GetName(), dVal, bSynchronise };
					table.Rows.Add( row );
				}
			}

			// Binding replaces the view's table. A fresh table is made on every call, and the
			// RowChanged hook at the end of the method is attached to that new table.
			PosDataView.Table = table;

			// build the grid column styles
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			DataGridColumnStyle colStyle;

			colStyle = new DataGridTextBoxColumn();
			colStyle.HeaderText = "Axis Id";
			colStyle.MappingName = "Axis Id";
			tableStyle.GridColumnStyles.Add( colStyle );

			colStyle = new DataGridTextBoxColumn();
			colStyle.HeaderText = "Axis Name";
			colStyle.MappingName = "Axis Name";
			tableStyle.GridColumnStyles.Add( colStyle );

			colStyle = new DataGridTextBoxColumn();
			colStyle.HeaderText = "Value";
			colStyle.MappingName = "Value";
			tableStyle.GridColumnStyles.Add( colStyle );

			DataGridBoolColumn boolStyle = new DataGridBoolColumn();
			boolStyle.AllowNull = false;
			boolStyle.HeaderText = "Synchronize";
			boolStyle.MappingName = "Synchronize";
			tableStyle.GridColumnStyles.Add( boolStyle );

			// The style's MappingName "Data" matches the table name given at creation, which is
			// how DataGrid picks the style. Old styles are cleared first so only one style is
			// registered.
			PosDataGrid.TableStyles.Clear();
			tableStyle.DataGrid = PosDataGrid;
			tableStyle.MappingName = "Data";
			PosDataGrid.TableStyles.Add( tableStyle );
			PosDataGrid.AllowSorting = false;

			((DataView)PosDataGrid.DataSource).Table.RowChanged += new DataRowChangeEventHandler( OnPosGridRowChanged );
		}
		#endregion

	}
}
