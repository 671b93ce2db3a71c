/*
 * Maps the page's controls straight onto the chart's first legend and first chart, with no
 * separate options store. Every control handler calls UpdateChartFromPage, which rewrites all
 * legend settings from the current state of the controls. UpdatePageFromChart fills the controls,
 * partly from the legend and partly from fixed defaults, while m_bIgnoreUpdate holds back those
 * rewrites. SetChartControl must be called first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart
{
  [ToolboxItem( false ), ClassInterface( ClassInterfaceType.None )]
  internal class PageLegend : System.Windows.Forms.UserControl, IWizardPage
  {
	  /// <summary>
	  /// Checked only inside UpdateChartFromPage, which is why the handlers can call it without
	  /// testing the flag themselves.
	  /// </summary>
	  private bool m_bIgnoreUpdate;
    private bool m_bPreview;
    private Xceed.Chart.Core.ChartControlBase m_ChartCtrl;
    private System.Windows.Forms.Button m_ColorButton;
    /// <summary>
    /// Also serves as the store for the chosen legend colour, because UpdateChartFromPage reads
    /// m_ColorDlg.Color.
    /// </summary>
    private System.Windows.Forms.ColorDialog m_ColorDlg;
    private System.Windows.Forms.ComboBox m_DataModeCombo;
    private System.Windows.Forms.TextBox m_HeaderEdit;
    private System.Windows.Forms.Label m_Label1;
    private System.Windows.Forms.Label m_Label2;
    private System.Windows.Forms.Label m_Label4;
    private System.Windows.Forms.CheckBox m_LegendShadowCheck;
    private System.Windows.Forms.ComboBox m_PositionCombo;
    private System.Windows.Forms.CheckBox m_ShowLegendCheck;
    private System.ComponentModel.Container components = null;

	  public PageLegend()
    {
      this.InitializeComponent();
    }
    private void ColorButton_Click(object sender, System.EventArgs e)
    {
      this.m_ColorDlg.ShowDialog();
      this.UpdateChartFromPage();
    }
    private void DataModeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.UpdateChartFromPage();
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// A chart counts as custom data only when its first series is a surface series. Charts with no
    /// series, or with any other first series, count as series data.
    /// </summary>
    private WizardLegendMode GetWizardLegendMode(Xceed.Chart.Core.Chart chart)
    {
      if ((chart.Series.Count > 0) && (chart.Series[0] is Xceed.Chart.Core.SurfaceSeriesBase))
      {
        return WizardLegendMode.CustomData;
      }
      return WizardLegendMode.SeriesData;
    }
    private void HeaderEdit_TextChanged(object sender, System.EventArgs e)
    {
      this.UpdateChartFromPage();
    }
    private void InitializeComponent()
    {
      this.m_Label4 = new System.Windows.Forms.Label();
      this.m_HeaderEdit = new System.Windows.Forms.TextBox();
      this.m_Label1 = new System.Windows.Forms.Label();
      this.m_PositionCombo = new System.Windows.Forms.ComboBox();
      this.m_Label2 = new System.Windows.Forms.Label();
      this.m_DataModeCombo = new System.Windows.Forms.ComboBox();
      this.m_LegendShadowCheck = new System.Windows.Forms.CheckBox();
      this.m_ShowLegendCheck = new System.Windows.Forms.CheckBox();
      this.m_ColorButton = new System.Windows.Forms.Button();
      this.m_ColorDlg = new System.Windows.Forms.ColorDialog();
      base.SuspendLayout();
      this.m_Label4.Location = new System.Drawing.Point(5, 170);
      this.m_Label4.Name = "m_Label4";
      this.m_Label4.Size = new System.Drawing.Size(0x10d, 0x10);
      this.m_Label4.TabIndex = 6;
      this.m_Label4.Text = "Header Text:";
      this.m_HeaderEdit.Location = new System.Drawing.Point(5, 0xbc);
      this.m_HeaderEdit.Name = "m_HeaderEdit";
      this.m_HeaderEdit.Size = new System.Drawing.Size(180, 20);
      this.m_HeaderEdit.TabIndex = 7;
      this.m_HeaderEdit.Text = "";
      this.m_HeaderEdit.TextChanged += new System.EventHandler(this.HeaderEdit_TextChanged);
      this.m_Label1.Location = new System.Drawing.Point(5, 0x3b);
      this.m_Label1.Name = "m_Label1";
      this.m_Label1.Size = new System.Drawing.Size(0x10d, 0x10);
      this.m_Label1.TabIndex = 2;
      this.m_Label1.Text = "Legend Position:";
      this.m_PositionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_PositionCombo.Items.AddRange(new object[] { "Top", "Bottom", "Left", "Right", "Top-Right", "Top-Left", "Bottom-Right", "Bottom-Left" });
      this.m_PositionCombo.Location = new System.Drawing.Point(5, 0x4e);
      this.m_PositionCombo.Name = "m_PositionCombo";
      this.m_PositionCombo.Size = new System.Drawing.Size(0xb6, 0x15);
      this.m_PositionCombo.TabIndex = 3;
      this.m_PositionCombo.SelectedIndexChanged += new System.EventHandler(this.PositionCombo_SelectedIndexChanged);
      this.m_Label2.Location = new System.Drawing.Point(5, 0x71);
      this.m_Label2.Name = "m_Label2";
      this.m_Label2.Size = new System.Drawing.Size(0x10d, 0x10);
      this.m_Label2.TabIndex = 4;
      this.m_Label2.Text = "Legend Data Mode:";
      this.m_DataModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_DataModeCombo.Location = new System.Drawing.Point(5, 0x84);
      this.m_DataModeCombo.Name = "m_DataModeCombo";
      this.m_DataModeCombo.Size = new System.Drawing.Size(0xb6, 0x15);
      this.m_DataModeCombo.TabIndex = 5;
      this.m_DataModeCombo.SelectedIndexChanged += new System.EventHandler(this.DataModeCombo_SelectedIndexChanged);
      this.m_LegendShadowCheck.Location = new System.Drawing.Point(5, 0x20);
      this.m_LegendShadowCheck.Name = "m_LegendShadowCheck";
      this.m_LegendShadowCheck.Size = new System.Drawing.Size(0xb2, 0x10);
      this.m_LegendShadowCheck.TabIndex = 1;
      this.m_LegendShadowCheck.Text = "Show Legend Shadow";
      this.m_LegendShadowCheck.CheckedChanged += new System.EventHandler(this.LegendShadowCheck_CheckedChanged);
      this.m_ShowLegendCheck.Location = new System.Drawing.Point(5, 6);
      this.m_ShowLegendCheck.Name = "m_ShowLegendCheck";
      this.m_ShowLegendCheck.Size = new System.Drawing.Size(0xb0, 0x10);
      this.m_ShowLegendCheck.TabIndex = 0;
      this.m_ShowLegendCheck.Text = "Show Legend";
      this.m_ShowLegendCheck.CheckedChanged += new System.EventHandler(this.ShowLegendCheck_CheckedChanged);
      this.m_ColorButton.Location = new System.Drawing.Point(5, 220);
      this.m_ColorButton.Name = "m_ColorButton";
      this.m_ColorButton.Size = new System.Drawing.Size(0x7e, 0x16);
      this.m_ColorButton.TabIndex = 8;
      this.m_ColorButton.Text = "Legend Color...";
      this.m_ColorButton.Click += new System.EventHandler(this.ColorButton_Click);
      base.Controls.Add(this.m_ColorButton);
      base.Controls.Add(this.m_Label4);
      base.Controls.Add(this.m_HeaderEdit);
      base.Controls.Add(this.m_Label1);
      base.Controls.Add(this.m_PositionCombo);
      base.Controls.Add(this.m_Label2);
      base.Controls.Add(this.m_DataModeCombo);
      base.Controls.Add(this.m_LegendShadowCheck);
      base.Controls.Add(this.m_ShowLegendCheck);
      base.Name = "PageLegend";
      base.Size = new System.Drawing.Size(350, 0x144);
      base.ResumeLayout(false);
    }
    private void LegendShadowCheck_CheckedChanged(object sender, System.EventArgs e)
    {
      this.UpdateChartFromPage();
    }
    private void PositionCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.UpdateChartFromPage();
    }
    public void SetChartControl(Xceed.Chart.Core.ChartControlBase chart, bool bPreview)
    {
      this.m_ChartCtrl = chart;
      this.m_bPreview = bPreview;
    }
    private void ShowLegendCheck_CheckedChanged(object sender, System.EventArgs e)
    {
      this.UpdateChartFromPage();
    }
    /// <summary>
    /// Rewrites every legend setting on each call. Data mode index 0 gives SeriesSolid. Index 1
    /// gives DataItemStackedSolid for series data, or DataItemPointProperty for a surface chart.
    /// The chosen mode is applied to every series.
    /// </summary>
    public void UpdateChartFromPage()
    {
      if (!this.m_bIgnoreUpdate)
      {
        Xceed.Chart.Core.Chart chart = this.m_ChartCtrl.Charts[0];
        Xceed.Chart.Core.Legend legend = this.m_ChartCtrl.Legends[0];
        legend.Mode = this.m_ShowLegendCheck.Checked ? LegendMode.Automatic : LegendMode.Disabled;
        legend.Backplane.Shadow.Type = this.m_LegendShadowCheck.Checked ? ShadowType.Backplane : ShadowType.None;
        // The combo index is cast directly to the enum, so the position combo's item order must
        // match the order of PredefinedLegendStyle values.
        legend.SetPredefinedLegendStyle((Xceed.Chart.Core.PredefinedLegendStyle) this.m_PositionCombo.SelectedIndex);
        legend.Header.Text = this.m_HeaderEdit.Text;
        legend.Backplane.FillEffect.Color = this.m_ColorDlg.Color;
        SeriesLegendMode legendMode = SeriesLegendMode.Series;
        if (this.m_DataModeCombo.SelectedIndex == 1)
        {
          if (this.GetWizardLegendMode(chart) == WizardLegendMode.SeriesData)
          {
            legendMode = SeriesLegendMode.DataPoints;
          }
          else
          {
            legendMode = SeriesLegendMode.SeriesLogic;
          }
        }
        foreach (Xceed.Chart.Core.SeriesBase series in chart.Series)
        {
          series.Legend.Mode = legendMode;
        }
        if (this.m_bPreview)
        {
          this.m_ChartCtrl.Refresh();
        }
      }
    }
    /// <summary>
    /// Reads only the shadow and the backplane colour from the legend. Visibility is forced on,
    /// position index 4 is selected and the data mode is set to Series. The chart is not updated
    /// here, so it keeps its own settings until a control changes.
    /// </summary>
    public void UpdatePageFromChart()
    {
      Xceed.Chart.Core.Legend legend = this.m_ChartCtrl.Legends[0];
      Xceed.Chart.Core.Chart chart = this.m_ChartCtrl.Charts[0];
      WizardLegendMode legendMode = this.GetWizardLegendMode(chart);
      this.m_bIgnoreUpdate = true;
      // The second data mode item names the chart type, so the items are rebuilt on every call.
      // Clearing them also resets the selection, which is set again below.
      this.m_DataModeCombo.Items.Clear();
      this.m_DataModeCombo.Items.Add("Series");
      if (legendMode == WizardLegendMode.SeriesData)
      {
        this.m_DataModeCombo.Items.Add("Data Items");
      }
      else
      {
        this.m_DataModeCombo.Items.Add("Custom Data");
      }
      this.m_DataModeCombo.SelectedIndex = 0;
      this.m_ShowLegendCheck.Checked = true;
      this.m_LegendShadowCheck.Checked = legend.Backplane.Shadow.Type != ShadowType.None;
      this.m_PositionCombo.SelectedIndex = 4;
      this.m_ColorDlg.Color = legend.Backplane.FillEffect.Color;
      this.m_bIgnoreUpdate = false;
    }
  }
}
