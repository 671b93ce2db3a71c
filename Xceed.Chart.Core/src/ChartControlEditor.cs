/*
 * Modal editor of a chart control (ChartControlBase.ShowEditor): one button per editor of the
 * control (charts, labels, legends, settings, watermarks), each opening that editor on
 * m_ChartControl. It closes with OK when any of those editors applied a change, else with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Summary description for ChartControlEditor.
  /// </summary>
  internal class ChartControlEditor : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button buttonCharts;
    private System.Windows.Forms.Button buttonClose;
    private System.Windows.Forms.Button buttonLabels;
    private System.Windows.Forms.Button buttonLegends;
    private System.Windows.Forms.Button buttonSettings;
    private System.Windows.Forms.Button buttonWatermarks;
    private System.ComponentModel.Container components = null;
    private bool m_bChanged = false;
    public ChartControlBase m_ChartControl;

    public ChartControlEditor()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    private void buttonCharts_Click(object sender, System.EventArgs e)
    {
      m_bChanged |= m_ChartControl.ShowChartsEditor();
    }

    private void buttonClose_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = m_bChanged ? DialogResult.OK : DialogResult.Cancel;
    }

    private void buttonLabels_Click(object sender, System.EventArgs e)
    {
      m_bChanged |= m_ChartControl.ShowLabelsEditor();
    }

    private void buttonLegends_Click(object sender, System.EventArgs e)
    {
      m_bChanged |= m_ChartControl.ShowLegendsEditor();
    }

    private void buttonSettings_Click(object sender, System.EventArgs e)
    {
      m_bChanged |= m_ChartControl.ShowSettingsEditor();
    }

    private void buttonWatermarks_Click(object sender, System.EventArgs e)
    {
      m_bChanged |= m_ChartControl.ShowWatermarksEditor();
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
      this.buttonCharts = new System.Windows.Forms.Button();
      this.buttonLabels = new System.Windows.Forms.Button();
      this.buttonLegends = new System.Windows.Forms.Button();
      this.buttonSettings = new System.Windows.Forms.Button();
      this.buttonWatermarks = new System.Windows.Forms.Button();
      this.buttonClose = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // buttonCharts
      // 
      this.buttonCharts.Location = new System.Drawing.Point(8, 8);
      this.buttonCharts.Name = "buttonCharts";
      this.buttonCharts.Size = new System.Drawing.Size(160, 23);
      this.buttonCharts.TabIndex = 0;
      this.buttonCharts.Text = "Charts...";
      this.buttonCharts.Click += new System.EventHandler(this.buttonCharts_Click);
      // 
      // buttonLabels
      // 
      this.buttonLabels.Location = new System.Drawing.Point(8, 40);
      this.buttonLabels.Name = "buttonLabels";
      this.buttonLabels.Size = new System.Drawing.Size(160, 23);
      this.buttonLabels.TabIndex = 1;
      this.buttonLabels.Text = "Labels...";
      this.buttonLabels.Click += new System.EventHandler(this.buttonLabels_Click);
      // 
      // buttonLegends
      // 
      this.buttonLegends.Location = new System.Drawing.Point(8, 72);
      this.buttonLegends.Name = "buttonLegends";
      this.buttonLegends.Size = new System.Drawing.Size(160, 23);
      this.buttonLegends.TabIndex = 2;
      this.buttonLegends.Text = "Legends...";
      this.buttonLegends.Click += new System.EventHandler(this.buttonLegends_Click);
      // 
      // buttonSettings
      // 
      this.buttonSettings.Location = new System.Drawing.Point(8, 104);
      this.buttonSettings.Name = "buttonSettings";
      this.buttonSettings.Size = new System.Drawing.Size(160, 23);
      this.buttonSettings.TabIndex = 3;
      this.buttonSettings.Text = "Settings...";
      this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
      // 
      // buttonWatermarks
      // 
      this.buttonWatermarks.Location = new System.Drawing.Point(8, 136);
      this.buttonWatermarks.Name = "buttonWatermarks";
      this.buttonWatermarks.Size = new System.Drawing.Size(160, 23);
      this.buttonWatermarks.TabIndex = 4;
      this.buttonWatermarks.Text = "Watermarks...";
      this.buttonWatermarks.Click += new System.EventHandler(this.buttonWatermarks_Click);
      // 
      // buttonClose
      // 
      this.buttonClose.Location = new System.Drawing.Point(93, 176);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.TabIndex = 5;
      this.buttonClose.Text = "Close";
      this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
      // 
      // ChartControlEditor
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(176, 207);
      this.Controls.Add(this.buttonClose);
      this.Controls.Add(this.buttonWatermarks);
      this.Controls.Add(this.buttonSettings);
      this.Controls.Add(this.buttonLegends);
      this.Controls.Add(this.buttonLabels);
      this.Controls.Add(this.buttonCharts);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ChartControlEditor";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Chart Control Editor";
      this.ResumeLayout(false);
    }
    #endregion
  }
}
