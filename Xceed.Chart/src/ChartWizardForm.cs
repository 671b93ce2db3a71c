using System;
using System.Windows.Forms;
using Xceed.Chart.UIControls;
using System.Collections;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Xceed.Chart
{
	[ClassInterface( ClassInterfaceType.AutoDual )]
  internal class ChartWizardForm : System.Windows.Forms.Form
  {
    private Xceed.Chart.UIControls.TabPage m_tabPage5;
    private Xceed.Chart.UIControls.TabPage m_tabPage6;
    private Xceed.Chart.UIControls.TabPage m_tabPage7;
    private Button m_BtnCancel;
    private Button m_BtnOK;
    private Label m_DescriptionLabel;
    private Label m_Label1;
    private System.ComponentModel.Container components = null;
	private Xceed.Chart.UIControls.TabControl m_WizardTab;
	private ChartControl m_RealChartCtrl;  //pointer to the calling chart
	private ChartControl m_PreviewChart;  //the preview box in the wizard
    private Xceed.Chart.UIControls.TabPage m_tabPage1;
    private Xceed.Chart.UIControls.TabPage m_tabPage2;
    private Xceed.Chart.UIControls.TabPage m_tabPage3;
    private Xceed.Chart.UIControls.TabPage m_tabPage4;
	private System.Collections.ArrayList m_arrWizPages;

    public ChartWizardForm( ChartControl ctrl)
    {
			this.InitializeComponent();
			m_RealChartCtrl = ctrl;

      m_PreviewChart = new ChartControl( false );
      m_PreviewChart.Location = new System.Drawing.Point(360, 23);
      m_PreviewChart.Size = new System.Drawing.Size(190, 160);
      m_PreviewChart.Name = "m_PreviewChart";
      m_PreviewChart.TabStop = false;
      m_PreviewChart.TabIndex = 30;

			m_arrWizPages=new ArrayList();
			m_arrWizPages.Add(new Xceed.Chart.PageChartSelect( this ));
			m_arrWizPages.Add(new Xceed.Chart.PageLegend());
			m_arrWizPages.Add(new Xceed.Chart.PageLabels());
			m_arrWizPages.Add(new Xceed.Chart.PageAxes());
		  m_arrWizPages.Add(new Xceed.Chart.PageBorders());
		  m_arrWizPages.Add(new Xceed.Chart.PageLights());
		  m_arrWizPages.Add(new Xceed.Chart.PageView());

      //build preview chart

			IWizardPage page=(IWizardPage)m_arrWizPages[0];
			page.SetChartControl(m_PreviewChart.m_BaseControl,true);
			page.UpdatePageFromChart();

      SuspendLayout();

      this.Controls.Add(m_PreviewChart);

      m_tabPage1.Controls.Add((UserControl)m_arrWizPages[0]);
      m_tabPage2.Controls.Add((UserControl)m_arrWizPages[1]); 
      m_tabPage3.Controls.Add((UserControl)m_arrWizPages[2]); 
      m_tabPage4.Controls.Add((UserControl)m_arrWizPages[3]); 
      m_tabPage5.Controls.Add((UserControl)m_arrWizPages[4]); 
      m_tabPage6.Controls.Add((UserControl)m_arrWizPages[5]); 
      m_tabPage7.Controls.Add((UserControl)m_arrWizPages[6]); 

			ResumeLayout(false);
		}

    private void BtnCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void BtnOK_Click(object sender, EventArgs e)
    {
			foreach(IWizardPage page in m_arrWizPages)
			{
				page.SetChartControl(m_RealChartCtrl.m_BaseControl, false);
				page.UpdateChartFromPage();
			}

			m_RealChartCtrl.Refresh();
			Close();
		}

    private void ChartWizardForm_Load(object sender, EventArgs e)
    {
      m_tabPage1.Caption = "Chart";
      m_tabPage2.Caption = "Legend";
      m_tabPage3.Caption = "Labels";
      m_tabPage4.Caption = "Axes";
      m_tabPage5.Caption = "Borders";
      m_tabPage6.Caption = "Lights";
      m_tabPage7.Caption = "View";

      m_WizardTab.HasArrows=false;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing){
        if (components != null){
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChartWizardForm));
      this.m_WizardTab = new Xceed.Chart.UIControls.TabControl();
      this.m_tabPage1 = new Xceed.Chart.UIControls.TabPage();
      this.m_tabPage2 = new Xceed.Chart.UIControls.TabPage();
      this.m_tabPage3 = new Xceed.Chart.UIControls.TabPage();
      this.m_tabPage4 = new Xceed.Chart.UIControls.TabPage();
      this.m_tabPage5 = new Xceed.Chart.UIControls.TabPage();
      this.m_tabPage6 = new Xceed.Chart.UIControls.TabPage();
      this.m_tabPage7 = new Xceed.Chart.UIControls.TabPage();
      this.m_BtnCancel = new System.Windows.Forms.Button();
      this.m_BtnOK = new System.Windows.Forms.Button();
      this.m_DescriptionLabel = new System.Windows.Forms.Label();
      this.m_Label1 = new System.Windows.Forms.Label();
      this.m_WizardTab.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_WizardTab
      // 
      this.m_WizardTab.AllowTabReorder = false;
      this.m_WizardTab.Controls.Add(this.m_tabPage1);
      this.m_WizardTab.Controls.Add(this.m_tabPage2);
      this.m_WizardTab.Controls.Add(this.m_tabPage3);
      this.m_WizardTab.Controls.Add(this.m_tabPage4);
      this.m_WizardTab.Controls.Add(this.m_tabPage5);
      this.m_WizardTab.Controls.Add(this.m_tabPage6);
      this.m_WizardTab.Controls.Add(this.m_tabPage7);
      this.m_WizardTab.Location = new System.Drawing.Point(3, 3);
      this.m_WizardTab.Name = "m_WizardTab";
      this.m_WizardTab.SelectedIndex = 0;
      this.m_WizardTab.SelectedTab = this.m_tabPage1;
      this.m_WizardTab.Size = new System.Drawing.Size(352, 339);
      this.m_WizardTab.TabIndex = 0;
      // 
      // m_tabPage1
      // 
      this.m_tabPage1.Caption = "nTabPage1";
      this.m_tabPage1.Name = "m_tabPage1";
      this.m_tabPage1.TabIndex = 0;
      this.m_tabPage1.Text = "Chart";
      // 
      // m_tabPage2
      // 
      this.m_tabPage2.Caption = "nTabPage2";
      this.m_tabPage2.Name = "m_tabPage2";
      this.m_tabPage2.TabIndex = 1;
      this.m_tabPage2.Text = "Legend";
      // 
      // m_tabPage3
      // 
      this.m_tabPage3.Caption = "nTabPage3";
      this.m_tabPage3.Name = "m_tabPage3";
      this.m_tabPage3.TabIndex = 2;
      this.m_tabPage3.Text = "Labels";
      // 
      // m_tabPage4
      // 
      this.m_tabPage4.Caption = "nTabPage4";
      this.m_tabPage4.Name = "m_tabPage4";
      this.m_tabPage4.TabIndex = 3;
      this.m_tabPage4.Text = "Axes";
      // 
      // m_tabPage5
      // 
      this.m_tabPage5.Caption = "nTabPage5";
      this.m_tabPage5.Name = "m_tabPage5";
      this.m_tabPage5.TabIndex = 4;
      this.m_tabPage5.Text = "Borders";
      // 
      // m_tabPage6
      // 
      this.m_tabPage6.Caption = "nTabPage6";
      this.m_tabPage6.Name = "m_tabPage6";
      this.m_tabPage6.TabIndex = 5;
      this.m_tabPage6.Text = "Lights";
      // 
      // m_tabPage7
      // 
      this.m_tabPage7.Caption = "nTabPage7";
      this.m_tabPage7.Name = "m_tabPage7";
      this.m_tabPage7.TabIndex = 6;
      this.m_tabPage7.Text = "View";
      // 
      // m_BtnCancel
      // 
      this.m_BtnCancel.Location = new System.Drawing.Point(461, 348);
      this.m_BtnCancel.Name = "m_BtnCancel";
      this.m_BtnCancel.Size = new System.Drawing.Size(89, 24);
      this.m_BtnCancel.TabIndex = 4;
      this.m_BtnCancel.Text = "Cancel";
      this.m_BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
      // 
      // m_BtnOK
      // 
      this.m_BtnOK.Location = new System.Drawing.Point(361, 348);
      this.m_BtnOK.Name = "m_BtnOK";
      this.m_BtnOK.Size = new System.Drawing.Size(93, 24);
      this.m_BtnOK.TabIndex = 3;
      this.m_BtnOK.Text = "OK";
      this.m_BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
      // 
      // m_DescriptionLabel
      // 
      this.m_DescriptionLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.m_DescriptionLabel.Location = new System.Drawing.Point(360, 190);
      this.m_DescriptionLabel.Name = "m_DescriptionLabel";
      this.m_DescriptionLabel.Size = new System.Drawing.Size(190, 152);
      this.m_DescriptionLabel.TabIndex = 2;
      // 
      // m_Label1
      // 
      this.m_Label1.Location = new System.Drawing.Point(364, 7);
      this.m_Label1.Name = "m_Label1";
      this.m_Label1.Size = new System.Drawing.Size(180, 16);
      this.m_Label1.TabIndex = 1;
      this.m_Label1.Text = "Preview:";
      // 
      // ChartWizardForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(555, 376);
      this.Controls.Add(this.m_Label1);
      this.Controls.Add(this.m_DescriptionLabel);
      this.Controls.Add(this.m_BtnCancel);
      this.Controls.Add(this.m_BtnOK);
      this.Controls.Add(this.m_WizardTab);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ChartWizardForm";
      this.ShowInTaskbar = false;
      this.Text = "Chart Wizard";
      this.Load += new System.EventHandler(this.ChartWizardForm_Load);
      this.m_WizardTab.ResumeLayout(false);
      this.ResumeLayout(false);

    }

		public void OnNewChartSelected()
		{
      //reset the other chart props as the chart type changes
      for(int i=1; i<m_arrWizPages.Count; i++)
      {
        IWizardPage page=(IWizardPage)m_arrWizPages[i];
        page.SetChartControl(m_PreviewChart.m_BaseControl,true);
        page.UpdatePageFromChart();
      }
		}
  }
}
