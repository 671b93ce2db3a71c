/*
 * Shows one chart series' data in a grid, picked by chart and series from an attached chart
 * control, with a toolbar for copying data between the grid and the series. Setting ChartControl
 * fills the chart combo and selects its first entry. That selection raises SelectedIndexChanged,
 * which runs SelectChart, fills the series combo and selects its first series, and SelectSeries
 * then loads the grid. The indices m_nCurChart and m_nCurSeries are shared state read by
 * GetSeries, and -1 means nothing is selected. In bind mode, row changes in the table behind the
 * grid's DataView are written back to the series and the chart is redrawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Runtime.InteropServices;

using Xceed.Chart.Core;
using XceedChart = Xceed.Chart.Core.Chart;

namespace Xceed.Chart
{
	/// <summary>
	/// A docked layout with the selector and toolbar panel on top, an optional series-specific
	/// panel below it, and the data grid filling the rest.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(ChartGridControl)),
	 ClassInterface( ClassInterfaceType.AutoDual ),
	ToolboxItem(true)]
	public class ChartGridControl : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.ImageList ImageList;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox ChartCombo;
		private System.Windows.Forms.ComboBox SeriesCombo;
		protected bool m_bToolbarVisible;
		protected bool m_bBindToChart;
		/// <summary>
		/// Index into m_ChartControl.Charts, or -1 when no chart control or chart is selected.
		/// </summary>
		protected int m_nCurChart;
		/// <summary>
		/// Index into the current chart's Series, or -1 before any series is chosen.
		/// </summary>
		protected int m_nCurSeries;
		protected System.Windows.Forms.ToolBar GridToolBar;
		protected System.Windows.Forms.ContextMenu SeriesMenu;
		protected System.Windows.Forms.ToolBarButton UpdateSeriesButton;
		protected System.Windows.Forms.ToolBarButton BindToChartButton;
		protected System.Windows.Forms.ToolBarButton ShowAppearanceButton;
		protected System.Windows.Forms.ToolBarButton ShowInteractivityButton;
		protected System.Windows.Forms.ToolBarButton UpdateFromSeriesButton;
		protected ChartGridButtonsMask m_ChartGridButtonsMask;
		protected DataSeriesGrid Grid;
		protected ChartControl m_ChartControl;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.Panel ControlPanel;
		private System.Windows.Forms.Panel UserControlContainer;
		public ChartGridControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Starts with nothing selected, the toolbar showing every button and bind mode off.
			m_ChartControl = null;
			m_nCurChart = -1;
			m_nCurSeries = -1;
			m_bToolbarVisible = true;
			m_ChartGridButtonsMask = ChartGridButtonsMask.All;
			m_bBindToChart = false;

			// Lets OnDataSourceChanged track the DataTable under the grid so row edits can reach
			// the series in bind mode.
			Grid.DataSourceChanged += new EventHandler( this.OnDataSourceChanged );
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChartGridControl));
			this.ImageList = new System.Windows.Forms.ImageList(this.components);
			this.SeriesMenu = new System.Windows.Forms.ContextMenu();
			this.Grid = new Xceed.Chart.Core.DataSeriesGrid();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.ControlPanel = new System.Windows.Forms.Panel();
			this.GridToolBar = new System.Windows.Forms.ToolBar();
			this.ShowAppearanceButton = new System.Windows.Forms.ToolBarButton();
			this.ShowInteractivityButton = new System.Windows.Forms.ToolBarButton();
			this.UpdateFromSeriesButton = new System.Windows.Forms.ToolBarButton();
			this.UpdateSeriesButton = new System.Windows.Forms.ToolBarButton();
			this.BindToChartButton = new System.Windows.Forms.ToolBarButton();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.SeriesCombo = new System.Windows.Forms.ComboBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.ChartCombo = new System.Windows.Forms.ComboBox();
			this.UserControlContainer = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
			this.ControlPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ImageList
			// 
			this.ImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList.ImageStream")));
			this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Grid
			// 
			this.Grid.DataMember = "";
			this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Grid.ExcludedSeries = Xceed.Chart.Core.DataSeriesMask.None;
			this.Grid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.Grid.IncludedSeries = Xceed.Chart.Core.DataSeriesMask.All;
			this.Grid.Location = new System.Drawing.Point(0, 30);
			this.Grid.Name = "Grid";
			this.Grid.Size = new System.Drawing.Size(403, 256);
			this.Grid.TabIndex = 0;
			// 
			// splitter3
			// 
			this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter3.Enabled = false;
			this.splitter3.Location = new System.Drawing.Point(0, 25);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(403, 5);
			this.splitter3.TabIndex = 7;
			this.splitter3.TabStop = false;
			// 
			// ControlPanel
			// 
			this.ControlPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																																						 this.GridToolBar,
																																						 this.splitter2,
																																						 this.SeriesCombo,
																																						 this.splitter1,
																																						 this.ChartCombo});
			this.ControlPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ControlPanel.Location = new System.Drawing.Point(0, 0);
			this.ControlPanel.Name = "ControlPanel";
			this.ControlPanel.Size = new System.Drawing.Size(403, 25);
			this.ControlPanel.TabIndex = 6;
			// 
			// GridToolBar
			// 
			this.GridToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.GridToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																																									this.ShowAppearanceButton,
																																									this.ShowInteractivityButton,
																																									this.UpdateFromSeriesButton,
																																									this.UpdateSeriesButton,
																																									this.BindToChartButton});
			this.GridToolBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridToolBar.DropDownArrows = true;
			this.GridToolBar.ImageList = this.ImageList;
			this.GridToolBar.Location = new System.Drawing.Point(200, 0);
			this.GridToolBar.Name = "GridToolBar";
			this.GridToolBar.ShowToolTips = true;
			this.GridToolBar.Size = new System.Drawing.Size(203, 28);
			this.GridToolBar.TabIndex = 3;
			this.GridToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.GridToolBar_ButtonClick);
			// 
			// ShowAppearanceButton
			// 
			this.ShowAppearanceButton.ImageIndex = 0;
			this.ShowAppearanceButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.ShowAppearanceButton.ToolTipText = "Show Appearance Data";
			// 
			// ShowInteractivityButton
			// 
			this.ShowInteractivityButton.ImageIndex = 1;
			this.ShowInteractivityButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.ShowInteractivityButton.ToolTipText = "Show Interactivity Data";
			// 
			// UpdateFromSeriesButton
			// 
			this.UpdateFromSeriesButton.ImageIndex = 2;
			this.UpdateFromSeriesButton.ToolTipText = "Update Grid From Series";
			// 
			// UpdateSeriesButton
			// 
			this.UpdateSeriesButton.ImageIndex = 3;
			this.UpdateSeriesButton.ToolTipText = "Update Series From Grid";
			// 
			// BindToChartButton
			// 
			this.BindToChartButton.ImageIndex = 4;
			this.BindToChartButton.ToolTipText = "Binds the Chart to the Grid";
			// 
			// splitter2
			// 
			this.splitter2.Location = new System.Drawing.Point(197, 0);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(3, 25);
			this.splitter2.TabIndex = 7;
			this.splitter2.TabStop = false;
			// 
			// SeriesCombo
			// 
			this.SeriesCombo.Dock = System.Windows.Forms.DockStyle.Left;
			this.SeriesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SeriesCombo.Location = new System.Drawing.Point(100, 0);
			this.SeriesCombo.Name = "SeriesCombo";
			this.SeriesCombo.Size = new System.Drawing.Size(97, 21);
			this.SeriesCombo.TabIndex = 4;
			this.SeriesCombo.SelectedIndexChanged += new System.EventHandler(this.SeriesCombo_SelectedIndexChanged);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(97, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 25);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			// 
			// ChartCombo
			// 
			this.ChartCombo.Dock = System.Windows.Forms.DockStyle.Left;
			this.ChartCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ChartCombo.Location = new System.Drawing.Point(0, 0);
			this.ChartCombo.Name = "ChartCombo";
			this.ChartCombo.Size = new System.Drawing.Size(97, 21);
			this.ChartCombo.TabIndex = 5;
			this.ChartCombo.SelectedIndexChanged += new System.EventHandler(this.ChartCombo_SelectedIndexChanged);
			// 
			// UserControlContainer
			// 
			this.UserControlContainer.Dock = System.Windows.Forms.DockStyle.Top;
			this.UserControlContainer.Location = new System.Drawing.Point(0, 30);
			this.UserControlContainer.Name = "UserControlContainer";
			this.UserControlContainer.Size = new System.Drawing.Size(403, 0);
			this.UserControlContainer.TabIndex = 8;
			// 
			// ChartGridControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.Grid,
																																	this.UserControlContainer,
																																	this.splitter3,
																																	this.ControlPanel});
			this.Name = "ChartGridControl";
			this.Size = new System.Drawing.Size(403, 286);
			this.Load += new System.EventHandler(this.ChartGridControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
			this.ControlPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		/// <summary>
		/// Each bit of the mask shows one combo or toolbar button; the setter reapplies visibility
		/// at once.
		/// </summary>
		[
		DescriptionAttribute("Controls the displayed buttons"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		CategoryAttribute("Xceed ChartGrid")
		]
		public ChartGridButtonsMask ChartGridButtonsMask
		{
			set
			{
				m_ChartGridButtonsMask = value;
				this.UpdateToolbar();
			}
			get
			{
				return m_ChartGridButtonsMask;
			}
		}

		[
		DescriptionAttribute("Controls the visibility of the grid toolbar"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		CategoryAttribute("Xceed ChartGrid")
		]
		public bool ToolbarVisible
		{
			// Hiding the toolbar also stops UpdateSeriesMask from changing the grid's excluded
			// columns.
			set
			{
				this.m_bToolbarVisible = value;
				this.UpdateToolbar();
			}

			get
			{
				return m_bToolbarVisible;
			}
		}

		[
		DescriptionAttribute("Gives you access to the data series grid"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		CategoryAttribute("Xceed ChartGrid")
		]
		public DataSeriesGrid DataSeriesGrid
		{
			// Replaces the grid, then rebuilds Controls in the original order, because WinForms
			// docks controls by their order in the collection and the Fill-docked grid must come
			// first to take the leftover space.
			set
			{
				Grid			= value;
				Grid.Dock		= DockStyle.Fill;
				Grid.DataSourceChanged += new EventHandler( this.OnDataSourceChanged );
				Controls.Clear();
				Controls.AddRange( new Control[]
				{
					Grid,
					UserControlContainer,
					splitter3,
					ControlPanel,
				});
			}

			get
			{
				return Grid;
			}
		}

		[
		DescriptionAttribute("The ChartControl attached to the grid"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		CategoryAttribute("Xceed ChartGrid")
		]
		public ChartControl ChartControl
		{
			set
			{
				// Assigning null empties both combos and the grid; a control with charts selects
				// its first chart and series.
				m_ChartControl = value;
				UpdateChartCombo();
			}

			get
			{
				return m_ChartControl;
			}
		}

		[
		DescriptionAttribute("Binds the Grid to the Chart control"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		CategoryAttribute("Xceed ChartGrid")
		]
		public bool BindToChart
		{
			// While bound, the manual copy buttons are disabled because OnRowChanged already
			// pushes each row edit into the series.
			set
			{
				m_bBindToChart								= value;
				this.UpdateSeriesButton.Enabled				= !m_bBindToChart;
				this.UpdateFromSeriesButton.Enabled			= !m_bBindToChart;
				this.BindToChartButton.Pushed				= m_bBindToChart;
			}

			get
			{
				return m_bBindToChart;
			}
		}
		#endregion

		private void ChartGridControl_Load(object sender, System.EventArgs e)
		{
		}

		[
		DescriptionAttribute("Updates the grid control from the specified chart"),
		CategoryAttribute("Xceed ChartGrid")
		]
		public void UpdateFromChart()
		{
			// Rebuilds the chart and series lists and reselects the first chart, for example after
			// charts or series were added to the chart control.
			UpdateChartCombo();
		}

		#region Private Functions
		/// <summary>
		/// Gets the series we are working on
		/// can return null if the the chart or series index
		/// is incorrect
		/// </summary>
		private SeriesBase GetSeries()
		{
			// Any failure, such as no chart control, an index of -1 or an index past the end, is
			// caught and gives null instead of an exception.
			try
			{
				XceedChart			Chart	= m_ChartControl.Charts[m_nCurChart];
				return			Chart.Series[m_nCurSeries];
			}
			catch( System.Exception )
			{
				return			null;
			}
		}

		// Update the series mask
		private void UpdateSeriesMask()
		{
			// A pushed toggle means show that data, so each unpushed toggle adds its group to the
			// excluded mask. With Appearance pushed and Interactivity not, ExcludedSeries becomes
			// Interactivity only.
			if(ToolbarVisible)
			{
				DataSeriesMask Mask = DataSeriesMask.None;
				if( !ShowAppearanceButton.Pushed )
					Mask |= DataSeriesMask.Appearance;
				
				if( !ShowInteractivityButton.Pushed )
					Mask |= DataSeriesMask.Interactivity;

				Grid.ExcludedSeries = Mask;
			}
		}

		// toolbar selection changed
		private void GridToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Copies the grid contents into the selected series and redraws the chart.
			if( e.Button == UpdateSeriesButton )
			{
				this.Grid.UpdateSeries( GetSeries() );
				if( m_ChartControl != null )
					m_ChartControl.Refresh();
			}

			if( e.Button == UpdateFromSeriesButton )
			{
				Grid.UpdateFromSeries( GetSeries() );
			}

			// Writes the grid into the series first so no edits are lost when the column set
			// changes, then reloads the grid with the new mask.
			if( e.Button == ShowAppearanceButton )
			{

				this.Grid.UpdateSeries( GetSeries() );
				this.UpdateSeriesMask();
				Grid.UpdateFromSeries( GetSeries() );
			}

			if( e.Button == ShowInteractivityButton)
			{
				this.Grid.UpdateSeries( GetSeries() );
				this.UpdateSeriesMask();
				Grid.UpdateFromSeries( GetSeries() );
			}

			if( e.Button == BindToChartButton )
			{
				// Goes through the property so the button states follow the new mode.
				BindToChart		= !m_bBindToChart;
			}
		}

		// Chart combo changed
		private void ChartCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SelectChart( ChartCombo.SelectedIndex ) ;
		}

		// selects a chart
		private void SelectChart( int nChartIndex )
		{
			m_nCurChart	= nChartIndex;
			UpdateSeriesCombo();
		}

		// series combo changed
		private void SeriesCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SelectSeries( SeriesCombo.SelectedIndex );
		}

		// selects a series
		private void SelectSeries( int nSeries )
		{
			// Clears and collapses the series-specific panel first, so a series without its own
			// user control leaves no leftover panel.
			m_nCurSeries= nSeries;

			SeriesBase Series			= GetSeries();

			UserControlContainer.Controls.Clear();
			UserControlContainer.Size	= new Size( 0,0 );

			if( Series is IDataUserControl )
			{
				UserControl	Control		= ((IDataUserControl)Series).GetUserControl( Grid );
				Control.Dock			= DockStyle.Fill;
				// The container takes the user control's own size, and the control is docked to
				// fill it.
				UserControlContainer.Size = Control.Size;
				UserControlContainer.Controls.Add( Control );
			}
			
			UpdateSeriesMask();
			Grid.UpdateFromSeries( Series );
			UpdateGridCaption();
			m_ChartControl.Refresh();
		}

		// updates the chart combo
		private void UpdateChartCombo()
		{
			// With no chart control, setting the chart index to -1 makes UpdateSeriesCombo clear
			// the series list and empty the grid.
			if( m_ChartControl == null )
			{
				ChartCombo.Items.Clear();
				m_nCurChart			= -1;
				UpdateSeriesCombo();
				return;
			}

			ChartCombo.Items.Clear();
			
			foreach( XceedChart Chart in m_ChartControl.Charts )
			{
				ChartCombo.Items.Add( Chart.Name );
			}
			
			// Selecting index 0 raises SelectedIndexChanged, which runs SelectChart and from there
			// the series selection.
			if( ChartCombo.Items.Count != 0 )
			{
				ChartCombo.SelectedIndex = 0;
			}
		}

		// updates the series combo
		private void UpdateSeriesCombo()
		{
			// -1 means no chart, so the grid is loaded from a null series and shows no data.
			if( m_nCurChart == -1 )
			{
				SeriesCombo.Items.Clear();
				this.Grid.UpdateFromSeries( null );
				return;
			}

			SeriesCombo.Items.Clear();
			
			XceedChart Chart=m_ChartControl.Charts[m_nCurChart];
			
			foreach(SeriesBase Series in Chart.Series)
			{
				SeriesCombo.Items.Add( Series.Name );
			}
			
			// As with the chart combo, selecting the first series raises SelectedIndexChanged and
			// loads it into the grid through SelectSeries.
			if( SeriesCombo.Items.Count != 0 )
			{
				SeriesCombo.SelectedIndex = 0;
			}
		}

		// updates the grid caption
		private void UpdateGridCaption()
		{
			// For a chart named Sales and a series named Q1, the caption reads: Data for Chart:
			// "Sales" and Series: "Q1".
			XceedChart Chart				= m_ChartControl.Charts[m_nCurChart];
			SeriesBase Series		= GetSeries();
			Grid.CaptionText		= "Data for Chart: \"" + Chart.Name + "\""
				+ " and Series: \"" + Series.Name + "\"";
		}

		// Activates the toolbar based on the flags
		private void UpdateToolbar()
		{
			// Hiding the whole panel removes the combos and the toolbar together, whatever the
			// mask holds.
			if( ! m_bToolbarVisible )
			{
				this.ControlPanel.Visible = false;
				this.Invalidate();
				return;
			}
			else
				this.ControlPanel.Visible = true;

			// When the mask is All, every item is shown at once, skipping the per-flag tests.
			if( m_ChartGridButtonsMask == ChartGridButtonsMask.All )
			{
				this.ChartCombo.Visible	= true;
				this.SeriesCombo.Visible= true;
				this.ShowAppearanceButton.Visible = true;
				this.ShowInteractivityButton.Visible = true;
				this.UpdateSeriesButton.Visible = true;
				this.UpdateFromSeriesButton.Visible = true;
				this.BindToChartButton.Visible = true;
				this.Invalidate();
				return;
			}

			// Each item is shown only when its flag bit is set in the mask.
			ChartCombo.Visible						= ( (ChartGridButtonsMask.SelectChart   & m_ChartGridButtonsMask) != 0 );
			SeriesCombo.Visible						= ( (ChartGridButtonsMask.SelectSeries  & m_ChartGridButtonsMask) != 0 );
			ShowAppearanceButton.Visible			= ( (ChartGridButtonsMask.ShowAppearance & m_ChartGridButtonsMask) != 0 );
			ShowInteractivityButton.Visible			= ( (ChartGridButtonsMask.ShowInteractivity & m_ChartGridButtonsMask) != 0 );
			UpdateSeriesButton.Visible				= ( (ChartGridButtonsMask.UpdateSeriesFromGrid & m_ChartGridButtonsMask) != 0);
			UpdateFromSeriesButton.Visible			= ( (ChartGridButtonsMask.UpdateGridFromSeries & m_ChartGridButtonsMask) != 0 );
			BindToChartButton.Visible				= ( (ChartGridButtonsMask.BindToChart & m_ChartGridButtonsMask) != 0);
			this.Invalidate();
		}
		#endregion

		#region OnDataSetChanged stuff
		/// <summary>
		/// The table whose row events are currently handled, or null when the grid's source is not
		/// a DataView.
		/// </summary>
		private System.Data.DataTable m_BoundTable;

		protected void OnDataSourceChanged( object sender, EventArgs args )
		{
			// Detaches from the previous table first so the handlers never stay attached to an old
			// table or get attached twice.
			if( m_BoundTable != null )
			{
				m_BoundTable.RowChanged -= new System.Data.DataRowChangeEventHandler( this.OnRowChanged );
				m_BoundTable.RowDeleted -= new System.Data.DataRowChangeEventHandler( this.OnRowChanged );
				m_BoundTable = null;
			}

			// Only DataView sources are tracked; any other source leaves bind mode with no table
			// to follow.
			if( Grid.DataSource is System.Data.DataView )
			{
				m_BoundTable = ((System.Data.DataView)Grid.DataSource).Table;
				m_BoundTable.RowChanged += new System.Data.DataRowChangeEventHandler( this.OnRowChanged );
				m_BoundTable.RowDeleted += new System.Data.DataRowChangeEventHandler( this.OnRowChanged );
			}
		}
		
		/// <summary>
		/// Handles both row changes and deletions, and writes to the series only while bind mode is
		/// on.
		/// </summary>
		protected void OnRowChanged( object sender, System.Data.DataRowChangeEventArgs args )
		{
			if( m_bBindToChart )
			{
				Grid.UpdateSeries( GetSeries() );
				if( m_ChartControl != null )
					m_ChartControl.Refresh();
			}
		}


		#endregion
	}
}
