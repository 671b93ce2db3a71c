/*
 * Two wizard pages edit the first chart of a chart control. Each page is given the control and a
 * preview flag through SetChartControl. It loads its controls from the chart in
 * UpdatePageFromChart and writes each user change back through UpdateChartFromPage, refreshing the
 * control only when preview is on. SetChartControl must therefore run before either update method.
 * While loading, each page sets its own m_bIgnoreUpdate flag, so the change events raised by
 * filling its controls don't write half-loaded values back to the chart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart
{
	/// <summary>
	/// Summary description for PageLights.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[ToolboxItem(false)]
	class PageLights : System.Windows.Forms.UserControl, IWizardPage
	{
		/// <summary>
		/// Designer container; InitializeComponent never fills it, so it stays null and Dispose
		/// skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The selected index is cast straight to LightScheme and back, so each entry's position
		/// must match the enum value it names.
		/// </summary>
		private System.Windows.Forms.ListBox m_LightsList;

		// Re-entrancy Flag
		private bool m_bIgnoreUpdate = false;
		/// <summary>
		/// Set by SetChartControl; when true, every write to the chart is followed by a Refresh so
		/// the change shows at once.
		/// </summary>
		private bool m_bPreview = false;
		/// <summary>
		/// Chart control being edited; both update methods dereference it, so SetChartControl must
		/// be called first.
		/// </summary>
		private Xceed.Chart.Core.ChartControlBase m_ChartCtrl = null;

		public PageLights()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.label1 = new System.Windows.Forms.Label();
			this.m_LightsList = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(207, 15);
			this.label1.TabIndex = 0;
			this.label1.Text = "Predefined Light Scheme:";
			// 
			// m_LightsList
			// 
			this.m_LightsList.Items.AddRange(new object[] {
															  "No Lights",
															  "Soft Top Left",
															  "Soft Frontal",
															  "Soft Top Right",
															  "Shiny Top Left",
															  "Shiny Frontal",
															  "Shiny Top Right",
															  "Metallic Lustre",
															  "Northern Lights"});
			this.m_LightsList.Location = new System.Drawing.Point(7, 23);
			this.m_LightsList.Name = "m_LightsList";
			this.m_LightsList.Size = new System.Drawing.Size(180, 238);
			this.m_LightsList.TabIndex = 1;
			this.m_LightsList.SelectedIndexChanged += new System.EventHandler(this.LightsList_SelectedIndexChanged);
			// 
			// PageLights
			// 
			this.Controls.Add(this.m_LightsList);
			this.Controls.Add(this.label1);
			this.Name = "PageLights";
			this.Size = new System.Drawing.Size(350, 340);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fires for user picks and for the programmatic selection in UpdatePageFromChart; the flag
		/// filters out the latter.
		/// </summary>
		private void LightsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_bIgnoreUpdate )
				UpdateChartFromPage();
		}

		// IWizardPage methods
		public void SetChartControl( ChartControlBase chart, bool bPreview )
		{
			m_ChartCtrl = chart;
			m_bPreview = bPreview;
		}

		/// <summary>
		/// Applies the scheme at the list's selected index to the first chart; with no selection
		/// the index is -1 and is passed through the cast as it is.
		/// </summary>
		public void UpdateChartFromPage()
		{
			Xceed.Chart.Core.Chart pChart = m_ChartCtrl.Charts[0];

			pChart.LightModel.SetPredefinedScheme( (LightScheme)m_LightsList.SelectedIndex );

			if( m_bPreview )
				m_ChartCtrl.Refresh();
		}

		public void UpdatePageFromChart()
		{
			// The whole page, list included, can only be changed when the control renders through
			// RenderDevice.XCeedGL.
			this.Enabled = m_ChartCtrl.Settings.RenderDevice == RenderDevice.XCeedGL;

			Xceed.Chart.Standard.LightModel pLightModel =
					m_ChartCtrl.Charts.GetAt(0).LightModel;

			// Kept when the model has no light sources.
			LightScheme lLightScheme = LightScheme.NoLights;

			if( pLightModel.LightSources.Count > 0 )	// has at least 1 Light Source
			{
				// Only the first light source is inspected, and the sign of its x position picks
				// one of two schemes, so no scheme other than these two and NoLights is ever
				// selected here.
				Xceed.Chart.Standard.LightSource lightSource = pLightModel.LightSources[0];

				// This could be the top left light, or the top right light, so check direction in the x-axis
				if( lightSource.Position.x < 0 )
				{
					lLightScheme = LightScheme.SoftTopRight;
				}
				else
				{
					lLightScheme = LightScheme.SoftTopLeft;
				}

			}

			// Update the page control
			m_bIgnoreUpdate = true;
			// Set under the flag so SelectedIndexChanged doesn't call SetPredefinedScheme and
			// overwrite the chart's lights with the scheme just read.
			m_LightsList.SelectedIndex = (int)lLightScheme;
			m_bIgnoreUpdate = false;
		}

	}


	/// <summary>
	/// Summary description for PageView.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[ToolboxItem(false)]
	class PageView : System.Windows.Forms.UserControl, IWizardPage
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Holds WizardProjectionInfo items, never strings, because GetSelectedProjection and
		/// SetSelectedProjection cast every item to that type.
		/// </summary>
		private System.Windows.Forms.ListBox m_ProjectionsList;
		/// <summary>
		/// Items None, Fit, Stretch; the selected index is cast straight to MarginMode, so their
		/// order must follow that enum.
		/// </summary>
		private System.Windows.Forms.ComboBox m_MarginStrategyCombo;
		/// <summary>
		/// The four scrollbars hold edge positions, not sizes; the handlers keep left at or below
		/// right and top at or below bottom so the derived width and height stay zero or more.
		/// </summary>
		private System.Windows.Forms.HScrollBar m_LeftMarginScroll;
		private System.Windows.Forms.HScrollBar m_RightMarginScroll;
		private System.Windows.Forms.HScrollBar m_TopMarginScroll;
		private System.Windows.Forms.HScrollBar m_BottomMarginScroll;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		
		// Re-entrancy Flag
		private bool m_bIgnoreUpdate = false;
		private bool m_bPreview = false;
		private Xceed.Chart.Core.ChartControlBase m_ChartCtrl = null;
		/// <summary>
		/// One entry per predefined projection, built once in the constructor;
		/// AddCompatibleProjections adds these same instances to the list on every load.
		/// </summary>
		WizardProjectionInfo m_prjOrthogonal;
		WizardProjectionInfo m_prjOrthogonalElevated;
		WizardProjectionInfo m_prjOrthogonalHorizontalLeft;
		WizardProjectionInfo m_prjOrthogonalHorizontalRight;
		WizardProjectionInfo m_prjOrthogonalHalf;
		WizardProjectionInfo m_prjOrthogonalHalfHorizontalLeft;
		WizardProjectionInfo m_prjOrthogonalHalfHorizontalRight;
		WizardProjectionInfo m_prjOrthogonalHalfRotated;
		WizardProjectionInfo m_prjOrthogonalHalfElevated;
		WizardProjectionInfo m_prjOrthogonalTop;
		WizardProjectionInfo m_prjPerspective;
		WizardProjectionInfo m_prjPerspectiveHorizontalLeft;
		WizardProjectionInfo m_prjPerspectiveHorizontalRight;
		WizardProjectionInfo m_prjPerspectiveRotated;
		WizardProjectionInfo m_prjPerspectiveElevated;
		WizardProjectionInfo m_prjPerspectiveTilted;

		public PageView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Each entry pairs a display name with the projection value it applies; which ones
			// appear is decided later, per chart, by AddCompatibleProjections.
			m_prjOrthogonal                    = new WizardProjectionInfo( "Orthogonal",                     Xceed.Chart.GraphicsCore.PredefinedProjection.Orthogonal );
			m_prjOrthogonalElevated            = new WizardProjectionInfo( "Orthogonal Elevated",            Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalElevated );
			m_prjOrthogonalHorizontalLeft      = new WizardProjectionInfo( "Orthogonal Horizontal Left",     Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHorizontalLeft );
			m_prjOrthogonalHorizontalRight     = new WizardProjectionInfo( "Orthogonal Horizontal Right",    Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHorizontalRight );
			m_prjOrthogonalHalf                = new WizardProjectionInfo( "Orthogonal Half",                Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalf );
			m_prjOrthogonalHalfHorizontalLeft  = new WizardProjectionInfo( "Orthogonal Half Horizontal Left", Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalfHorizontalLeft );
			m_prjOrthogonalHalfHorizontalRight = new WizardProjectionInfo( "Orthogonal Half Horizontal Right",Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalfHorizontalRight );
			m_prjOrthogonalHalfRotated         = new WizardProjectionInfo( "Orthogonal Half Rotated",        Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalfRotated );
			m_prjOrthogonalHalfElevated        = new WizardProjectionInfo( "Orthogonal Half Elevated",       Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalfElevated );
			m_prjOrthogonalTop                 = new WizardProjectionInfo( "Orthogonal Top",                 Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalTop );
			m_prjPerspective                   = new WizardProjectionInfo( "Perspective",                    Xceed.Chart.GraphicsCore.PredefinedProjection.Perspective );
			m_prjPerspectiveHorizontalLeft     = new WizardProjectionInfo( "Perspective Horizontal Left",    Xceed.Chart.GraphicsCore.PredefinedProjection.PerspectiveHorizontalLeft );
			m_prjPerspectiveHorizontalRight    = new WizardProjectionInfo( "Perspective Horizontal Right",   Xceed.Chart.GraphicsCore.PredefinedProjection.PerspectiveHorizontalRight );
			m_prjPerspectiveRotated            = new WizardProjectionInfo( "Perspective Rotated",            Xceed.Chart.GraphicsCore.PredefinedProjection.PerspectiveRotated );
			m_prjPerspectiveElevated           = new WizardProjectionInfo( "Perspective Elevated",           Xceed.Chart.GraphicsCore.PredefinedProjection.PerspectiveElevated );
			m_prjPerspectiveTilted             = new WizardProjectionInfo( "Perspective Tilted",             Xceed.Chart.GraphicsCore.PredefinedProjection.PerspectiveTilted );
		}

		/// <summary>
		/// Refills the list with only the projections grouped with proj, so the user can switch
		/// within that family; e.g. an elevated view offers Orthogonal, Orthogonal Elevated,
		/// Orthogonal Half Elevated and Perspective Elevated. A value that no case handles leaves
		/// the list empty.
		/// </summary>
		private void AddCompatibleProjections( Xceed.Chart.GraphicsCore.PredefinedProjection proj )
		{
			// Cleared first so repeated loads don't append duplicates.
			m_ProjectionsList.Items.Clear();

			switch( proj )
			{
				case Xceed.Chart.GraphicsCore.PredefinedProjection.Orthogonal:
				case Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalf:
				case Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalfRotated:
				case Xceed.Chart.GraphicsCore.PredefinedProjection.Perspective:
				case Xceed.Chart.GraphicsCore.PredefinedProjection.PerspectiveRotated:
				case Xceed.Chart.GraphicsCore.PredefinedProjection.PerspectiveTilted:
					m_ProjectionsList.Items.Add( m_prjOrthogonal );
					m_ProjectionsList.Items.Add( m_prjOrthogonalHalf );
					m_ProjectionsList.Items.Add( m_prjOrthogonalHalfRotated );
					m_ProjectionsList.Items.Add( m_prjPerspective );
					m_ProjectionsList.Items.Add( m_prjPerspectiveRotated );
					m_ProjectionsList.Items.Add( m_prjPerspectiveTilted );
					break;

				case Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalElevated:
				case Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalfElevated:
				case Xceed.Chart.GraphicsCore.PredefinedProjection.PerspectiveElevated:
					m_ProjectionsList.Items.Add( m_prjOrthogonal );
					m_ProjectionsList.Items.Add( m_prjOrthogonalElevated );
					m_ProjectionsList.Items.Add( m_prjOrthogonalHalfElevated );
					m_ProjectionsList.Items.Add( m_prjPerspectiveElevated );
					break;

				case Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHorizontalLeft:
				case Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalfHorizontalLeft:
				case Xceed.Chart.GraphicsCore.PredefinedProjection.PerspectiveHorizontalLeft:
					m_ProjectionsList.Items.Add( m_prjOrthogonalHorizontalLeft );
					m_ProjectionsList.Items.Add( m_prjOrthogonalHalfHorizontalLeft );
					m_ProjectionsList.Items.Add( m_prjPerspectiveHorizontalLeft );
					break;

				case Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHorizontalRight:
				case Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalfHorizontalRight:
				case Xceed.Chart.GraphicsCore.PredefinedProjection.PerspectiveHorizontalRight:
					m_ProjectionsList.Items.Add( m_prjOrthogonalHorizontalRight );
					m_ProjectionsList.Items.Add( m_prjOrthogonalHalfHorizontalRight );
					m_ProjectionsList.Items.Add( m_prjPerspectiveHorizontalRight );
					break;

				// A top view has no alternatives, so the list holds a single entry.
				case Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalTop:
					m_ProjectionsList.Items.Add( m_prjOrthogonalTop );
					break;
			}
		}

		/// <summary>
		/// If the bottom edge is dragged above the top edge it is pushed back; e.g. top 40 and
		/// bottom moved to 30 resets bottom to 40, giving height 0. That assignment raises this
		/// handler again, and the nested call finds the pair ordered and writes the chart before
		/// the outer call writes it once more.
		/// </summary>
		private void BottomMarginScroll_ValueChanged(object sender, System.EventArgs e)
		{
			if( !m_bIgnoreUpdate )
			{
				if( m_BottomMarginScroll.Value < m_TopMarginScroll.Value )
					m_BottomMarginScroll.Value = m_TopMarginScroll.Value;

				UpdateChartFromPage();
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.m_ProjectionsList = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_LeftMarginScroll = new System.Windows.Forms.HScrollBar();
			this.m_RightMarginScroll = new System.Windows.Forms.HScrollBar();
			this.label3 = new System.Windows.Forms.Label();
			this.m_TopMarginScroll = new System.Windows.Forms.HScrollBar();
			this.label4 = new System.Windows.Forms.Label();
			this.m_BottomMarginScroll = new System.Windows.Forms.HScrollBar();
			this.label5 = new System.Windows.Forms.Label();
			this.m_MarginStrategyCombo = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_ProjectionsList
			// 
			this.m_ProjectionsList.Location = new System.Drawing.Point(7, 23);
			this.m_ProjectionsList.Name = "m_ProjectionsList";
			this.m_ProjectionsList.Size = new System.Drawing.Size(180, 238);
			this.m_ProjectionsList.TabIndex = 1;
			this.m_ProjectionsList.SelectedIndexChanged += new System.EventHandler(this.ProjectionsList_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(181, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Predefined Projection:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(203, 70);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(127, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Left Margin:";
			// 
			// m_LeftMarginScroll
			// 
			this.m_LeftMarginScroll.LargeChange = 1;
			this.m_LeftMarginScroll.Location = new System.Drawing.Point(203, 88);
			this.m_LeftMarginScroll.Name = "m_LeftMarginScroll";
			this.m_LeftMarginScroll.Size = new System.Drawing.Size(127, 16);
			this.m_LeftMarginScroll.TabIndex = 3;
			this.m_LeftMarginScroll.ValueChanged += new System.EventHandler(this.LeftMarginScroll_ValueChanged);
			// 
			// m_RightMarginScroll
			// 
			this.m_RightMarginScroll.LargeChange = 1;
			this.m_RightMarginScroll.Location = new System.Drawing.Point(203, 136);
			this.m_RightMarginScroll.Name = "m_RightMarginScroll";
			this.m_RightMarginScroll.Size = new System.Drawing.Size(127, 16);
			this.m_RightMarginScroll.TabIndex = 5;
			this.m_RightMarginScroll.ValueChanged += new System.EventHandler(this.RightMarginScroll_ValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(203, 118);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(127, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Right Margin:";
			// 
			// m_TopMarginScroll
			// 
			this.m_TopMarginScroll.LargeChange = 1;
			this.m_TopMarginScroll.Location = new System.Drawing.Point(203, 184);
			this.m_TopMarginScroll.Name = "m_TopMarginScroll";
			this.m_TopMarginScroll.Size = new System.Drawing.Size(127, 16);
			this.m_TopMarginScroll.TabIndex = 7;
			this.m_TopMarginScroll.ValueChanged += new System.EventHandler(this.TopMarginScroll_ValueChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(203, 166);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(127, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Top Margin:";
			// 
			// m_BottomMarginScroll
			// 
			this.m_BottomMarginScroll.LargeChange = 1;
			this.m_BottomMarginScroll.Location = new System.Drawing.Point(203, 232);
			this.m_BottomMarginScroll.Name = "m_BottomMarginScroll";
			this.m_BottomMarginScroll.Size = new System.Drawing.Size(127, 16);
			this.m_BottomMarginScroll.TabIndex = 9;
			this.m_BottomMarginScroll.ValueChanged += new System.EventHandler(this.BottomMarginScroll_ValueChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(203, 214);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(127, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Bottom Margin:";
			// 
			// m_MarginStrategyCombo
			// 
			this.m_MarginStrategyCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_MarginStrategyCombo.Items.AddRange(new object[] {
																	   "None",
																	   "Fit",
																	   "Stretch"});
			this.m_MarginStrategyCombo.Location = new System.Drawing.Point(203, 40);
			this.m_MarginStrategyCombo.Name = "m_MarginStrategyCombo";
			this.m_MarginStrategyCombo.Size = new System.Drawing.Size(127, 21);
			this.m_MarginStrategyCombo.TabIndex = 10;
			this.m_MarginStrategyCombo.SelectedIndexChanged += new System.EventHandler(this.MarginStrategyCombo_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(203, 23);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(127, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "Margin Mode:";
			// 
			// PageView
			// 
			this.Controls.Add(this.m_BottomMarginScroll);
			this.Controls.Add(this.m_TopMarginScroll);
			this.Controls.Add(this.m_LeftMarginScroll);
			this.Controls.Add(this.m_MarginStrategyCombo);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.m_RightMarginScroll);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_ProjectionsList);
			this.Controls.Add(this.label6);
			this.Name = "PageView";
			this.Size = new System.Drawing.Size(350, 340);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The left edge may not pass the right; e.g. right 60 and left dragged to 70 snaps left
		/// back to 60.
		/// </summary>
		private void LeftMarginScroll_ValueChanged(object sender, System.EventArgs e)
		{
			if( !m_bIgnoreUpdate )
			{
				if( m_LeftMarginScroll.Value > m_RightMarginScroll.Value )
					m_LeftMarginScroll.Value = m_RightMarginScroll.Value;

				UpdateChartFromPage();
			}
		}

		private void MarginStrategyCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_bIgnoreUpdate )
				UpdateChartFromPage();
		}

		/// <summary>
		/// Also fires when UpdatePageFromChart refills and selects, which the flag suppresses.
		/// </summary>
		private void ProjectionsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( !m_bIgnoreUpdate )
				UpdateChartFromPage();
		}

		/// <summary>
		/// Mirror of the left handler: right is raised to the left value when dragged below it.
		/// </summary>
		private void RightMarginScroll_ValueChanged(object sender, System.EventArgs e)
		{
			if( !m_bIgnoreUpdate ) 
			{
				if( m_RightMarginScroll.Value < m_LeftMarginScroll.Value )
					m_RightMarginScroll.Value = m_LeftMarginScroll.Value;

				UpdateChartFromPage();
			}
		}
		// IWizardPage methods
		public void SetChartControl( ChartControlBase chart, bool bPreview )
		{
			m_ChartCtrl = chart;
			m_bPreview = bPreview;
		}

		/// <summary>
		/// Infers a predefined projection from the view's raw settings. For orthogonal views,
		/// viewer rotation 90 or 270 wins first, whatever the elevation. After that, elevation 0
		/// splits on XDepth (0 gives Orthogonal, anything else OrthogonalHalf), 90 gives
		/// OrthogonalTop and any other elevation OrthogonalElevated; e.g. rotation 0 and elevation
		/// 30 gives OrthogonalElevated. Any other projection type counts as perspective: nonzero
		/// rotation and elevation give PerspectiveTilted, elevation alone gives
		/// PerspectiveElevated, and everything else gives Perspective.
		/// </summary>
		private Xceed.Chart.GraphicsCore.PredefinedProjection GetPredefinedProjection( Xceed.Chart.Standard.View view )
		{
			if( view.Projection == Xceed.Chart.GraphicsCore.ProjectionType.Orthogonal )
			{
				if( view.ViewerRotation == 90 )
					return Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalfHorizontalRight;
				else if( view.ViewerRotation == 270 )
					return Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalfHorizontalLeft;

				if( view.Elevation == 0 )
				{
					if( view.XDepth == 0 )
						return Xceed.Chart.GraphicsCore.PredefinedProjection.Orthogonal;
					else
						return Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalHalf;
				}
				else if( view.Elevation == 90 )
					return Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalTop;
				else
					return Xceed.Chart.GraphicsCore.PredefinedProjection.OrthogonalElevated;
			}
			else
			{
				if( view.Rotation != 0 && view.Elevation != 0 )
					return Xceed.Chart.GraphicsCore.PredefinedProjection.PerspectiveTilted;

				if( view.Elevation != 0 )
					return Xceed.Chart.GraphicsCore.PredefinedProjection.PerspectiveElevated;

				return Xceed.Chart.GraphicsCore.PredefinedProjection.Perspective;
			}
		}

		/// <summary>
		/// Requires a selected item: with none, SelectedItem is null and reading m_nProjection
		/// throws.
		/// </summary>
		private Xceed.Chart.GraphicsCore.PredefinedProjection GetSelectedProjection()
		{
			WizardProjectionInfo pInfo = (WizardProjectionInfo)m_ProjectionsList.SelectedItem;
			return pInfo.m_nProjection;
		}
		/// <summary>
		/// Selects the entry whose projection equals proj, else the first entry; on an empty list
		/// the fallback assignment throws ArgumentOutOfRangeException. When called from
		/// UpdatePageFromChart a match always exists, because every value GetPredefinedProjection
		/// returns is in its own group.
		/// </summary>
		private void SetSelectedProjection( Xceed.Chart.GraphicsCore.PredefinedProjection proj )
		{
			// Search the list for the desired projection
			for( int i=0; i < m_ProjectionsList.Items.Count; i++ )
			{
				WizardProjectionInfo pWPInfo = (WizardProjectionInfo)m_ProjectionsList.Items[i];
				if( pWPInfo.m_nProjection == proj )
				{
					m_ProjectionsList.SelectedIndex = i;
					return;
				}
			}

			// Select first one
			m_ProjectionsList.SelectedIndex = 0;
		}
		/// <summary>
		/// The top edge may not pass the bottom; it is lowered to the bottom value when dragged
		/// past it.
		/// </summary>
		private void TopMarginScroll_ValueChanged(object sender, System.EventArgs e)
		{
			if( !m_bIgnoreUpdate )
			{
				if( m_TopMarginScroll.Value > m_BottomMarginScroll.Value )
					m_TopMarginScroll.Value = m_BottomMarginScroll.Value;

				UpdateChartFromPage();
			}
		}

		/// <summary>
		/// Writes projection, margins and margin mode to the first chart. The margin rectangle is
		/// built from the edge positions: left 10, top 10, right 90, bottom 90 give x 10, y 10,
		/// width 80, height 80.
		/// </summary>
		public void UpdateChartFromPage()
		{
			Xceed.Chart.Core.Chart pChart = m_ChartCtrl.Charts[0];
			
			Xceed.Chart.GraphicsCore.PredefinedProjection lSelectedProjection = GetSelectedProjection();
			pChart.View.SetPredefinedProjection( lSelectedProjection );

			float x = m_LeftMarginScroll.Value;
			float y = m_TopMarginScroll.Value;
			float width = m_RightMarginScroll.Value - m_LeftMarginScroll.Value;
			float height = m_BottomMarginScroll.Value - m_TopMarginScroll.Value;
			pChart.Margins = new RectangleF( x, y, width, height );

			pChart.MarginMode = (Xceed.Chart.GraphicsCore.MarginMode)m_MarginStrategyCombo.SelectedIndex;

			if( m_bPreview )
				m_ChartCtrl.Refresh();
		}

		/// <summary>
		/// Loads the page from the first chart. The projection list is rebuilt for the family of
		/// the chart's current projection, and that projection is selected. Margin mode and margins
		/// are set to None and to 10/90 on each axis instead of being read from the chart, and they
		/// reach the chart only at the next UpdateChartFromPage.
		/// </summary>
		public void UpdatePageFromChart()
		{
			Xceed.Chart.Standard.View pView = m_ChartCtrl.Charts[0].View;
			Xceed.Chart.GraphicsCore.PredefinedProjection predefinedProj = GetPredefinedProjection( pView );

			// Mutes every control event below; otherwise each assignment would call
			// UpdateChartFromPage, the first ones while the list still has no selection.
			m_bIgnoreUpdate = true;

			AddCompatibleProjections( predefinedProj );
			SetSelectedProjection( predefinedProj );
			// Projection choice is editable only with RenderDevice.XCeedGL; margins stay editable
			// either way.
			m_ProjectionsList.Enabled = m_ChartCtrl.Settings.RenderDevice == RenderDevice.XCeedGL;

			m_MarginStrategyCombo.SelectedIndex = 0;
			// Assigned while the flag is set, so the edge-ordering handlers don't run; these
			// values already keep left below right and top below bottom.
			m_LeftMarginScroll.Value = 10;
			m_RightMarginScroll.Value = 90;
			m_TopMarginScroll.Value = 10;
			m_BottomMarginScroll.Value = 90;
			
			m_bIgnoreUpdate = false;
		}

	}
}
