/*
 * Lets the user edit the chart's axes one at a time, keeping each axis's settings in an option
 * slot and copying them to the chart's first chart. UpdatePageFromChart reads the axes into the
 * slots and fills the axis list to match the first series' type. Each control handler writes its
 * value into the slot of the selected axis and then calls UpdateChartFromPage, which writes every
 * relevant slot back to the axes. SetChartControl must be called before either update method. The
 * m_bIgnoreUpdate flag stops handlers from firing while the page fills its own controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;


namespace Xceed.Chart
{

  [
  ToolboxItem( false ),
  ClassInterface( ClassInterfaceType.None )
  ]
  internal class PageAxes : System.Windows.Forms.UserControl, IWizardPage
  {
    private System.Windows.Forms.ComboBox m_AxisCombo;
    /// <summary>
    /// One option slot per cube axis, in axis-list order. Polar and radar charts use only slot 0.
    /// </summary>
    private System.Collections.ArrayList m_AxisOptions;
    private System.Windows.Forms.TextBox m_AxisTitle;
    /// <summary>
    /// Set while the page fills its own controls, so the change handlers neither overwrite a slot
    /// with half-loaded values nor push to the chart.
    /// </summary>
    private bool m_bIgnoreUpdate;
    private bool m_bPreview;
    private System.Windows.Forms.Button m_BtnTitleFont;
    private Xceed.Chart.Core.ChartControlBase m_ChartCtrl;
    private System.Windows.Forms.ComboBox m_FormatCombo;
    private System.Windows.Forms.GroupBox m_GroupBox1;
    private System.Windows.Forms.Label m_Label1;
    private System.Windows.Forms.Label m_Label2;
    private System.Windows.Forms.Label m_Label3;
    private System.Windows.Forms.Label m_Label4;
    private System.Windows.Forms.ComboBox m_LabelLayoutCombo;
    private System.Windows.Forms.CheckBox m_ShowAxisCheck;
    private System.Windows.Forms.FontDialog m_TitleFontDlg;
    private System.ComponentModel.Container components = null;

    public PageAxes()
    {
      // This call is required by the Windows.Forms Designer.
      this.InitializeComponent();

      // Five slots, matching the five cube axes listed in UpdatePageFromChart. The cube loops use
      // this count to index chart.Axes, so that collection needs at least five entries.
      m_AxisOptions = new System.Collections.ArrayList();
      m_AxisOptions.Add( new AxisWizardOptions() );
      m_AxisOptions.Add( new AxisWizardOptions() );
      m_AxisOptions.Add( new AxisWizardOptions() );
      m_AxisOptions.Add( new AxisWizardOptions() );
      m_AxisOptions.Add( new AxisWizardOptions() );
    }

    private void AxisCombo_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      if( m_bIgnoreUpdate )
        return;

      // Loads the newly selected slot into the controls before the chart is updated, so later
      // edits land in the right slot.
      this.OnSelectedAxisChanged();
      this.UpdateChartFromPage();
    }


    private void AxisTitle_TextChanged( object sender, System.EventArgs e )
    {
      if( m_bIgnoreUpdate )
        return;

      // Every field handler finds its slot by the axis list's selection, so an axis must be
      // selected.
      int nIndex = m_AxisCombo.SelectedIndex;

      AxisWizardOptions awo = (AxisWizardOptions)m_AxisOptions[ nIndex ];
      awo.m_sAxisTitle = m_AxisTitle.Text;
      
      this.UpdateChartFromPage();
    }


    private void BtnTitleFont_Click( object sender, System.EventArgs e )
    {
      int nIndex = m_AxisCombo.SelectedIndex;

      // The dialog was preloaded from this slot by OnSelectedAxisChanged, so it opens on the
      // axis's current font and colour.
      AxisWizardOptions awo = (AxisWizardOptions)m_AxisOptions[ nIndex ];
      m_TitleFontDlg.ShowColor = true;
      m_TitleFontDlg.FontMustExist = true;
      m_TitleFontDlg.ShowDialog();
      awo.m_TitleFont = m_TitleFontDlg.Font;
      awo.m_TitleColor = m_TitleFontDlg.Color;

      this.UpdateChartFromPage();
    }


    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
        components.Dispose();

      base.Dispose( disposing );
    }

    private void FormatCombo_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      if( m_bIgnoreUpdate )
        return;

      int nIndex = m_AxisCombo.SelectedIndex;

      AxisWizardOptions awo = (AxisWizardOptions)m_AxisOptions[ nIndex ];
      awo.m_nFormattingIndex = m_FormatCombo.SelectedIndex;

      this.UpdateChartFromPage();
    }


    /// <summary>
    /// Only the first series decides the mode. An empty chart, or any other series type, gets the
    /// five cube axes.
    /// </summary>
    private WizardAxisMode GetWizardAxisMode( Xceed.Chart.Core.Chart chart )
    {
      if( chart.Series.Count != 0 )
      {
        if( chart.Series[ 0 ] is PieSeries )
          return WizardAxisMode.NoAxes;

        if( chart.Series[ 0 ] is PolarSeries )
          return WizardAxisMode.PolarAxes;

        if( chart.Series[ 0 ] is RadarSeries )
          return WizardAxisMode.RadarAxes;
      }

      return WizardAxisMode.CubeAxes;
    }


    private void InitializeComponent()
    {
      this.m_AxisCombo = new System.Windows.Forms.ComboBox();
      this.m_Label1 = new System.Windows.Forms.Label();
      this.m_ShowAxisCheck = new System.Windows.Forms.CheckBox();
      this.m_AxisTitle = new System.Windows.Forms.TextBox();
      this.m_Label2 = new System.Windows.Forms.Label();
      this.m_GroupBox1 = new System.Windows.Forms.GroupBox();
      this.m_BtnTitleFont = new System.Windows.Forms.Button();
      this.m_Label4 = new System.Windows.Forms.Label();
      this.m_FormatCombo = new System.Windows.Forms.ComboBox();
      this.m_Label3 = new System.Windows.Forms.Label();
      this.m_LabelLayoutCombo = new System.Windows.Forms.ComboBox();
      this.m_TitleFontDlg = new System.Windows.Forms.FontDialog();
      this.m_GroupBox1.SuspendLayout();
      this.SuspendLayout();
      // m_AxisCombo
      this.m_AxisCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_AxisCombo.Location = new System.Drawing.Point( 6, 22 );
      this.m_AxisCombo.Name = "m_AxisCombo";
      this.m_AxisCombo.Size = new System.Drawing.Size( 180, 21 );
      this.m_AxisCombo.TabIndex = 1;
      this.m_AxisCombo.SelectedIndexChanged += new System.EventHandler( this.AxisCombo_SelectedIndexChanged );
      // m_Label1
      this.m_Label1.Location = new System.Drawing.Point( 6, 6 );
      this.m_Label1.Name = "m_Label1";
      this.m_Label1.Size = new System.Drawing.Size( 156, 16 );
      this.m_Label1.TabIndex = 0;
      this.m_Label1.Text = "Axis:";
      // m_ShowAxisCheck
      this.m_ShowAxisCheck.Location = new System.Drawing.Point( 8, 15 );
      this.m_ShowAxisCheck.Name = "m_ShowAxisCheck";
      this.m_ShowAxisCheck.Size = new System.Drawing.Size( 165, 18 );
      this.m_ShowAxisCheck.TabIndex = 0;
      this.m_ShowAxisCheck.Text = "Show Axis";
      this.m_ShowAxisCheck.CheckedChanged += new System.EventHandler( this.ShowAxisCheck_CheckedChanged );
      // m_AxisTitle
      this.m_AxisTitle.Location = new System.Drawing.Point( 8, 65 );
      this.m_AxisTitle.Name = "m_AxisTitle";
      this.m_AxisTitle.Size = new System.Drawing.Size( 190, 20 );
      this.m_AxisTitle.TabIndex = 2;
      this.m_AxisTitle.Text = "";
      this.m_AxisTitle.TextChanged += new System.EventHandler( this.AxisTitle_TextChanged );
      // m_Label2
      this.m_Label2.Location = new System.Drawing.Point( 9, 46 );
      this.m_Label2.Name = "m_Label2";
      this.m_Label2.Size = new System.Drawing.Size( 175, 15 );
      this.m_Label2.TabIndex = 1;
      this.m_Label2.Text = "Axis Title:";
      // m_GroupBox1
      this.m_GroupBox1.Controls.Add( this.m_BtnTitleFont );
      this.m_GroupBox1.Controls.Add( this.m_Label4 );
      this.m_GroupBox1.Controls.Add( this.m_FormatCombo );
      this.m_GroupBox1.Controls.Add( this.m_Label3 );
      this.m_GroupBox1.Controls.Add( this.m_LabelLayoutCombo );
      this.m_GroupBox1.Controls.Add( this.m_Label2 );
      this.m_GroupBox1.Controls.Add( this.m_ShowAxisCheck );
      this.m_GroupBox1.Controls.Add( this.m_AxisTitle );
      this.m_GroupBox1.Location = new System.Drawing.Point( 5, 45 );
      this.m_GroupBox1.Name = "m_GroupBox1";
      this.m_GroupBox1.Size = new System.Drawing.Size( 330, 260 );
      this.m_GroupBox1.TabIndex = 2;
      this.m_GroupBox1.TabStop = false;
      // m_BtnTitleFont
      this.m_BtnTitleFont.Location = new System.Drawing.Point( 207, 65 );
      this.m_BtnTitleFont.Name = "m_BtnTitleFont";
      this.m_BtnTitleFont.Size = new System.Drawing.Size( 93, 21 );
      this.m_BtnTitleFont.TabIndex = 3;
      this.m_BtnTitleFont.Text = "Title Font...";
      this.m_BtnTitleFont.Click += new System.EventHandler( this.BtnTitleFont_Click );
      // m_Label4
      this.m_Label4.Location = new System.Drawing.Point( 9, 155 );
      this.m_Label4.Name = "m_Label4";
      this.m_Label4.Size = new System.Drawing.Size( 184, 14 );
      this.m_Label4.TabIndex = 6;
      this.m_Label4.Text = "Formatting:";
      // m_FormatCombo
      this.m_FormatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_FormatCombo.Items.AddRange( new object[] {
                                                        "Currency",
                                                        "Number",
                                                        "Percentage",
                                                        "Scientific",
                                                        "Date"} );
      this.m_FormatCombo.Location = new System.Drawing.Point( 8, 174 );
      this.m_FormatCombo.Name = "m_FormatCombo";
      this.m_FormatCombo.Size = new System.Drawing.Size( 190, 21 );
      this.m_FormatCombo.TabIndex = 7;
      this.m_FormatCombo.SelectedIndexChanged += new System.EventHandler( this.FormatCombo_SelectedIndexChanged );
      // m_Label3
      this.m_Label3.Location = new System.Drawing.Point( 9, 99 );
      this.m_Label3.Name = "m_Label3";
      this.m_Label3.Size = new System.Drawing.Size( 180, 15 );
      this.m_Label3.TabIndex = 4;
      this.m_Label3.Text = "Labels Layout:";
      // m_LabelLayoutCombo
      this.m_LabelLayoutCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_LabelLayoutCombo.Items.AddRange( new object[] {
                                                             "Horizontal",
                                                             "Vertical",
                                                             "Tilted ascending",
                                                             "Tilted descending",
                                                             "Staggered 2 levels",
                                                             "Staggered 3 levels"} );
      this.m_LabelLayoutCombo.Location = new System.Drawing.Point( 8, 118 );
      this.m_LabelLayoutCombo.Name = "m_LabelLayoutCombo";
      this.m_LabelLayoutCombo.Size = new System.Drawing.Size( 190, 21 );
      this.m_LabelLayoutCombo.TabIndex = 5;
      this.m_LabelLayoutCombo.SelectedIndexChanged += new System.EventHandler( this.LabelLayoutCombo_SelectedIndexChanged );
      // PageAxes
      this.Controls.Add( this.m_AxisCombo );
      this.Controls.Add( this.m_GroupBox1 );
      this.Controls.Add( this.m_Label1 );
      this.Name = "PageAxes";
      this.Size = new System.Drawing.Size( 343, 338 );
      this.m_GroupBox1.ResumeLayout( false );
      this.ResumeLayout( false );

    }


    private void LabelLayoutCombo_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      if( m_bIgnoreUpdate )
        return;

      int index = m_AxisCombo.SelectedIndex;

      AxisWizardOptions awo = (AxisWizardOptions)m_AxisOptions[ index ];
      awo.m_nLayoutIndex = m_LabelLayoutCombo.SelectedIndex;

      this.UpdateChartFromPage();    
    }


    /// <summary>
    /// Copies the selected slot into the controls while the flag suppresses their change handlers.
    /// </summary>
    private void OnSelectedAxisChanged()
    {
      int index = m_AxisCombo.SelectedIndex;

      AxisWizardOptions awo = (AxisWizardOptions)m_AxisOptions[ index ];
      m_bIgnoreUpdate = true;

      m_ShowAxisCheck.Checked = awo.m_bShowAxis;
      m_AxisTitle.Text = awo.m_sAxisTitle;
      m_LabelLayoutCombo.SelectedIndex = awo.m_nLayoutIndex;
      // Category-scale axes get a disabled format list, but their stored index is still shown.
      m_FormatCombo.Enabled = awo.m_bNumericScale;
      m_FormatCombo.SelectedIndex = awo.m_nFormattingIndex;

      m_TitleFontDlg.Font = awo.m_TitleFont;
      m_TitleFontDlg.Color = awo.m_TitleColor;

      m_bIgnoreUpdate = false;
    }


    public void SetChartControl( Xceed.Chart.Core.ChartControlBase chart, bool bPreview )
    {
      m_ChartCtrl = chart;
      m_bPreview = bPreview;
    }


    private void ShowAxisCheck_CheckedChanged( object sender, System.EventArgs e )
    {
      if( m_bIgnoreUpdate )
        return;

      int nIndex = m_AxisCombo.SelectedIndex;

      AxisWizardOptions awo = (AxisWizardOptions)m_AxisOptions[ nIndex ];
      awo.m_bShowAxis = m_ShowAxisCheck.Checked;

      this.UpdateChartFromPage();
    }


    /// <summary>
    /// Copies one slot onto an axis. The layout list position is cast straight to
    /// PredefinedTextLayout, so the list items and that enum are tied by position.
    /// </summary>
    private void UpdateAxisFromOptions( Axis axis, 
      AxisWizardOptions opt )
    {
      axis.Visible = opt.m_bShowAxis;
      axis.Title = opt.m_sAxisTitle;
      axis.TitleText.Font = opt.m_TitleFont;
      axis.TitleText.FillEffect.SetSolidColor( opt.m_TitleColor );
      axis.SetPredefinedTextLayout( (PredefinedTextLayout)opt.m_nLayoutIndex );

      // The cases follow the format list's order. Any other index, such as -1, leaves the axis
      // format unchanged.
      switch( opt.m_nFormattingIndex )
      {
        case 0:
          axis.ValueFormatting.Format = ValueFormat.Currency;
          break;

        case 1:
          axis.ValueFormatting.Format = ValueFormat.Number;
          break;

        case 2:
          axis.ValueFormatting.Format = ValueFormat.Percentage;
          break;

        case 3:
          axis.ValueFormatting.Format = ValueFormat.Scientific;
          break;

        case 4:
          axis.ValueFormatting.Format = ValueFormat.Date;
          break;
      }
    }


    /// <summary>
    /// Works on the first chart only. Pie charts return before the preview refresh, since they have
    /// no axes to change.
    /// </summary>
    public void UpdateChartFromPage()
    {
      Xceed.Chart.Core.Chart chart = 
        m_ChartCtrl.Charts[ 0 ];

      WizardAxisMode wam = 
        this.GetWizardAxisMode( chart );

      Axis axis;
      AxisWizardOptions awo;

      switch( wam )
      {
        case WizardAxisMode.NoAxes:
          return;

        case WizardAxisMode.PolarAxes:
          awo = (AxisWizardOptions)m_AxisOptions[ 0 ];
          axis = chart.Axis( StandardAxis.Polar );
          this.UpdateAxisFromOptions( axis, awo );
          break;

        case WizardAxisMode.RadarAxes:
          awo = (AxisWizardOptions)m_AxisOptions[ 0 ];
          axis = chart.Axis( StandardAxis.Radar );
          this.UpdateAxisFromOptions( axis, awo );
          break;

        default:
          // Slot n goes to chart.Axes[n], the same pairing UpdatePageFromChart used to fill the
          // slots.
          for( int n = 0; n < m_AxisOptions.Count; n++ )
          {
            awo = (AxisWizardOptions)m_AxisOptions[ n ];
            axis = (Axis)chart.Axes[ n ];
            this.UpdateAxisFromOptions( axis, awo );
          }
          break;
      }


      // The live preview repaints only when the page was set up for preview.
      if( m_bPreview )
        m_ChartCtrl.Refresh();
    }


    /// <summary>
    /// Reads one axis into a slot, mapping back to list positions.
    /// </summary>
    private void UpdateOptionsFromAxis( AxisWizardOptions opt, Axis axis )
    {
      opt.m_bShowAxis = axis.Visible;
      opt.m_sAxisTitle = axis.Title;
      opt.m_TitleFont = axis.TitleText.Font;
      opt.m_TitleColor = axis.TitleText.FillEffect.Color;
      opt.m_bNumericScale = (axis.ScaleMode != AxisScaleMode.Dimension);

      // The inverse of SetPredefinedTextLayout: 90 is vertical, 315 tilted descending, any other
      // tilt tilted ascending; level labels are staggered on 2 or 3 levels, or horizontal.
      if( axis.Text.Orientation == 90.0f )
        opt.m_nLayoutIndex = 1;
      else if( axis.Text.Orientation == 315.0f )
        opt.m_nLayoutIndex = 3;
      else if( axis.Text.Orientation != 0.0f )
        opt.m_nLayoutIndex = 2;
      else if( axis.StaggerTexts )
        opt.m_nLayoutIndex = axis.StaggerLevels < 3 ? 4 : 5;
      else
        opt.m_nLayoutIndex = 0;

      // This is the inverse of the switch in UpdateAxisFromOptions. Formats outside the five
      // listed get index -1, which leaves the axis format unchanged.
      switch( axis.ValueFormatting.Format )
      {
        case ValueFormat.Number:
          opt.m_nFormattingIndex = 1;
          break;

        case ValueFormat.Currency:
          opt.m_nFormattingIndex = 0;
          break;

        case ValueFormat.Scientific:
          opt.m_nFormattingIndex = 3;
          break;

        case ValueFormat.Percentage:
          opt.m_nFormattingIndex = 2;
          break;

        case ValueFormat.Date:
          opt.m_nFormattingIndex = 4;
          break;

        default:
          opt.m_nFormattingIndex = -1;
          break;
      }
    }


    /// <summary>
    /// Rebuilds the axis list for the current series type. It disables the whole page for pie
    /// charts.
    /// </summary>
    public void UpdatePageFromChart()
    {
      Xceed.Chart.Core.Chart chart = 
        m_ChartCtrl.Charts[ 0 ];

      WizardAxisMode wam = 
        this.GetWizardAxisMode( chart );

      if( wam == WizardAxisMode.NoAxes )
      {
        m_bIgnoreUpdate = true;
        m_AxisCombo.Items.Clear();
        m_AxisCombo.Enabled = false;
        m_GroupBox1.Enabled = false;
        m_bIgnoreUpdate = false;

        return;
      }
      else
      {
        m_bIgnoreUpdate = true;
        // Clearing the items resets the selection, which would fire the axis handler if the flag
        // were not set.
        m_AxisCombo.Items.Clear();
        m_AxisCombo.Enabled = true;
        m_GroupBox1.Enabled = true;

        Axis axis;
        AxisWizardOptions awo;
        switch( wam )
        {
          case WizardAxisMode.PolarAxes:
            axis = chart.Axis( StandardAxis.Polar );
            awo = (AxisWizardOptions)m_AxisOptions[ 0 ];
            this.UpdateOptionsFromAxis( awo, axis );
            m_AxisCombo.Items.Add( "Polar Axis" );
            break;

          case WizardAxisMode.RadarAxes:
            axis = chart.Axis( StandardAxis.Radar );
            awo = (AxisWizardOptions)m_AxisOptions[ 0 ];
            this.UpdateOptionsFromAxis( awo, axis );
            m_AxisCombo.Items.Add( "Radar Axis" );
            break;

          default:
            for( int i = 0; i < m_AxisOptions.Count; i++ )
            {
              awo = (AxisWizardOptions)m_AxisOptions[ i ];
              axis = (Axis)chart.Axes[ i ];
              this.UpdateOptionsFromAxis( awo, axis );
            }
            m_AxisCombo.Items.Add( "Primary Y Axis" );
            m_AxisCombo.Items.Add( "Secondary Y Axis" );
            m_AxisCombo.Items.Add( "Primary X Axis" );
            m_AxisCombo.Items.Add( "Secondary X Axis" );
            m_AxisCombo.Items.Add( "Depth Axis" );
            break;
        }

        // The selection is made while the flag is set, so its handler returns early.
        // OnSelectedAxisChanged is then called directly, after the flag is cleared, to load slot 0
        // into the controls.
        m_AxisCombo.SelectedIndex = 0;
        m_bIgnoreUpdate = false;
        this.OnSelectedAxisChanged();
      }
    }
  }
}
