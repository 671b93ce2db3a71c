/*
 * Applies a border style picked from a fixed list to the chart control's background frame. List
 * position 0 removes the frame, positions 1 to 5 pick standard frames, and later positions pick
 * image frames tinted with a colour the user chooses. Selecting an item or a colour pushes the
 * choice to the chart and, in preview mode, repaints it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;


namespace Xceed.Chart
{
	[
	ToolboxItem( false ),
	ClassInterface( ClassInterfaceType.None )
	]
	internal class PageBorders : System.Windows.Forms.UserControl, IWizardPage
	{
    /// <summary>
    /// List positions from this one on are image frames, and positions below it are none or
    /// standard frames.
    /// </summary>
    private const int nImageFrameStartIndex = 6;
    private System.Windows.Forms.Label label1;
    private bool m_bIgnoreUpdate;
    private System.Windows.Forms.ListBox m_BordersList;
    private bool m_bPreview;
    private Xceed.Chart.Core.ChartControlBase m_ChartCtrl;
    private System.Windows.Forms.ColorDialog m_ColorDialog;
    /// <summary>
    /// Kept across selections and applied only to image frames.
    /// </summary>
    private System.Drawing.Color m_FrameColor;
    private System.Windows.Forms.Button m_FrameColorBtn;
    private System.ComponentModel.Container components = null;

		public PageBorders()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();

      // The flag keeps this initial selection from reaching UpdateChartFromPage, which needs a
      // chart control that SetChartControl has not yet provided.
      m_bIgnoreUpdate = true;
      m_BordersList.SelectedIndex = 2;
      m_FrameColor = Color.White;
      m_bIgnoreUpdate = false;
    }


    private void BordersList_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      // The colour only affects image frames, so the button is enabled just for those.
      if( m_BordersList.SelectedIndex < PageBorders.nImageFrameStartIndex )
        m_FrameColorBtn.Enabled = false;
      else
        m_FrameColorBtn.Enabled = true;

      if( !m_bIgnoreUpdate )
        this.UpdateChartFromPage();
    }


    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
        components.Dispose();

      base.Dispose( disposing );
    }


    private void FrameColorBtn_Click( object sender, System.EventArgs e )
    {
      // The dialog is preloaded with the current colour so that it opens on it.
      m_ColorDialog.Color = m_FrameColor;
      m_ColorDialog.ShowDialog();
      m_FrameColor = m_ColorDialog.Color;

      this.UpdateChartFromPage();
    }


		private void InitializeComponent()
		{
      this.m_BordersList = new System.Windows.Forms.ListBox();
      this.m_FrameColorBtn = new System.Windows.Forms.Button();
      this.m_ColorDialog = new System.Windows.Forms.ColorDialog();
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // m_BordersList
      this.m_BordersList.Items.AddRange( new object[] {
                                                        "None",
                                                        "Single Fixed",
                                                        "Sunken",
                                                        "Raised",
                                                        "Sunken-Raised",
                                                        "Raised-Sunken",
                                                        "Common (image frame)",
                                                        "Embed (image frame)",
                                                        "Emboss (image frame)",
                                                        "Rounded (image frame)",
                                                        "RoundedBorder (image frame)",
                                                        "Rectangular (image frame)",
                                                        "Thin (image frame)",
                                                        "Thick (image frame)",
                                                        "OuterRounded (image frame)",
                                                        "OpenLeft (image frame)",
                                                        "OpenRight (image frame)"} );
      this.m_BordersList.Location = new System.Drawing.Point( 7, 23 );
      this.m_BordersList.Name = "m_BordersList";
      this.m_BordersList.Size = new System.Drawing.Size( 180, 238 );
      this.m_BordersList.TabIndex = 0;
      this.m_BordersList.SelectedIndexChanged += new System.EventHandler( this.BordersList_SelectedIndexChanged );
      // m_FrameColorBtn
      this.m_FrameColorBtn.Location = new System.Drawing.Point( 197, 23 );
      this.m_FrameColorBtn.Name = "m_FrameColorBtn";
      this.m_FrameColorBtn.Size = new System.Drawing.Size( 107, 26 );
      this.m_FrameColorBtn.TabIndex = 1;
      this.m_FrameColorBtn.Text = "Frame Color...";
      this.m_FrameColorBtn.Click += new System.EventHandler( this.FrameColorBtn_Click );
      // label1
      this.label1.Location = new System.Drawing.Point( 6, 6 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 207, 15 );
      this.label1.TabIndex = 2;
      this.label1.Text = "Predefined Border Style:";
      // PageBorders
      this.Controls.Add( this.label1 );
      this.Controls.Add( this.m_FrameColorBtn );
      this.Controls.Add( this.m_BordersList );
      this.Name = "PageBorders";
      this.Size = new System.Drawing.Size( 350, 340 );
      this.ResumeLayout( false );
    }


    public void SetChartControl( Xceed.Chart.Core.ChartControlBase chart, bool bPreview )
    {
      m_ChartCtrl = chart;
      m_bPreview = bPreview;
    }


    public void UpdateChartFromPage()
    {
      if( m_BordersList.SelectedIndex == 0 )
      {
        m_ChartCtrl.Background.FrameType = FrameType.None;
      }
      else if( m_BordersList.SelectedIndex < PageBorders.nImageFrameStartIndex )
      {
        // List positions 1 to 5 are cast directly to the standard frame enum.
        PredefinedStandardFrame psf = (PredefinedStandardFrame)m_BordersList.SelectedIndex;
        m_ChartCtrl.Background.StandardFrame.SetPredefinedFrameStyle( psf );
        m_ChartCtrl.Background.FrameType = FrameType.Standard;
      }
      else
      {
        // The offset turns list positions into image frame enum values. For example, "Embed (image
        // frame)" at position 7 becomes 1.
        int sel = m_BordersList.SelectedIndex - PageBorders.nImageFrameStartIndex;
        PredefinedImageFrame pif = (PredefinedImageFrame)sel;
        m_ChartCtrl.Background.ImageFrame.SetPredefinedFrameStyle( pif );
        m_ChartCtrl.Background.ImageFrame.FillEffect.SetSolidColor( m_FrameColor );
        m_ChartCtrl.Background.FrameType = FrameType.Image;
      }
     

      if( m_bPreview )
        m_ChartCtrl.Refresh();
    }


    public void UpdatePageFromChart()
    {     
      // The flag keeps this reset from being written back to the chart.
      m_bIgnoreUpdate = true;
      m_BordersList.SelectedIndex = 1;
      m_FrameColor = Color.White;
      m_bIgnoreUpdate = false;
    }
  }
}
