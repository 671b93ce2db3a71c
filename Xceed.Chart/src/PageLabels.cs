/*
 * Edits a header and a footer label through one set of controls, switching between them with the
 * title combo. m_LabelsOptions holds one options record for each. Each control handler writes its
 * value into the record the title combo selects, then rebuilds the chart's labels from both
 * records. SetChartControl must run before any rebuild. UpdatePageFromChart then resets the
 * records and loads the controls, and m_bIgnoreUpdate keeps the handlers quiet while the page
 * fills its own controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart
{
  [ClassInterface( ClassInterfaceType.None ), ToolboxItem( false )]	
  internal class PageLabels : System.Windows.Forms.UserControl, IWizardPage
	{
    private System.Windows.Forms.ComboBox m_BackplaneCombo;
    /// <summary>
    /// Raised while the page sets its own controls, so their change handlers do not write
    /// half-loaded values back into an options record.
    /// </summary>
    private bool m_bIgnoreUpdate;
    private bool m_bPreview;
    private System.Windows.Forms.Button m_BtnBackColor;
    private System.Windows.Forms.Button m_BtnFont;
    private Xceed.Chart.Core.ChartControlBase m_ChartCtrl;
    private System.Windows.Forms.ColorDialog m_ColorDialog;
    private System.Windows.Forms.FontDialog m_FontDialog;
    private System.Windows.Forms.GroupBox m_GroupBox1;
    private System.Windows.Forms.ComboBox m_HorzPosCombo;
    private System.Windows.Forms.Label m_Label1;
    private System.Windows.Forms.Label m_Label2;
    private System.Windows.Forms.Label m_Label3;
    private System.Windows.Forms.Label m_Label4;
    /// <summary>
    /// Index 0 is the header record and index 1 the footer record, in the same order as
    /// m_TitleCombo's items. The combo's SelectedIndex is used directly as the index into this
    /// list.
    /// </summary>
    private System.Collections.ArrayList m_LabelsOptions;
    private System.Windows.Forms.TextBox m_LabelText;
    private System.Windows.Forms.ComboBox m_TitleCombo;
    private System.ComponentModel.Container components = null;

	  public PageLabels()
    {
      this.InitializeComponent();

      this.m_LabelsOptions = new System.Collections.ArrayList();
      this.m_LabelsOptions.Add(new LabelWizardOptions());
      this.m_LabelsOptions.Add(new LabelWizardOptions());
    }
    /// <summary>
    /// Copies one options record onto a newly created label. The backplane index follows
    /// m_BackplaneCombo: 0 hides the backplane and 2 to 4 choose a shape. Index 1 sets no style, so
    /// the label keeps the style it was created with. The position index follows m_HorzPosCombo: 0
    /// leaves margin and alignment unchanged, 1 sets margin 4 with left alignment and 2 sets margin
    /// 96 with right alignment.
    /// </summary>
    private void ApplyLabelOptions(LabelWizardOptions opt, Xceed.Chart.Standard.ChartLabel lab)
    {
      lab.TextProps.Font = opt.m_Font;
      lab.TextProps.FillEffect.SetSolidColor(opt.m_Color);
      lab.TextProps.Backplane.FillEffect.Color = opt.m_BackplaneColor;
      switch (opt.m_nBackplaneStyleIndex)
      {
        case 0:
          lab.TextProps.Backplane.Visible = false;
          break;
        case 2:
          lab.TextProps.Backplane.Style = BackplaneStyle.Ellipse;
          break;
        case 3:
          lab.TextProps.Backplane.Style = BackplaneStyle.CutEdgeRectangle;
          break;
        case 4:
          lab.TextProps.Backplane.Style = BackplaneStyle.SmoothEdgeRectangle;
          break;
      }
      switch (opt.m_nHorzPositionIndex)
      {
        case 1:
          lab.HorizontalMargin = 4.0f;
          lab.TextProps.HorzAlign = Xceed.Chart.GraphicsCore.HorzAlign.Left;
          break;
        case 2:
          lab.HorizontalMargin = 96.0f;
          lab.TextProps.HorzAlign = Xceed.Chart.GraphicsCore.HorzAlign.Right;
          break;
      }
    }
    private void BackplaneCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (!this.m_bIgnoreUpdate)
      {
        // Needs a selected title. UpdatePageFromChart provides one by selecting index 0, so it
        // must run before the user edits anything.
        int selectedIndex = this.m_TitleCombo.SelectedIndex;
        LabelWizardOptions options = (LabelWizardOptions) this.m_LabelsOptions[selectedIndex];
        options.m_nBackplaneStyleIndex = this.m_BackplaneCombo.SelectedIndex;
        this.UpdateChartFromPage();
      }
    }
    private void BtnBackColor_Click(object sender, System.EventArgs e)
    {
      int selectedIndex = this.m_TitleCombo.SelectedIndex;
      LabelWizardOptions options = (LabelWizardOptions) this.m_LabelsOptions[selectedIndex];
      // Seeding the dialog with the stored colour makes it open on the current backplane colour of
      // the selected label.
      this.m_ColorDialog.Color = options.m_BackplaneColor;
      this.m_ColorDialog.ShowDialog();
      options.m_BackplaneColor = this.m_ColorDialog.Color;
      this.UpdateChartFromPage();
    }
    private void BtnFont_Click(object sender, System.EventArgs e)
    {
      int selectedIndex = this.m_TitleCombo.SelectedIndex;
      LabelWizardOptions options = (LabelWizardOptions) this.m_LabelsOptions[selectedIndex];
      // ShowColor lets the user pick the text colour in the same dialog, and that colour is stored
      // in m_Color. TitleCombo_SelectedIndexChanged seeds the dialog with the record's font and
      // colour, so the dialog opens on the selected label's current values.
      this.m_FontDialog.ShowColor = true;
      this.m_FontDialog.FontMustExist = true;
      this.m_FontDialog.ShowDialog();
      options.m_Font = this.m_FontDialog.Font;
      options.m_Color = this.m_FontDialog.Color;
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
    private void HorzPosCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (!this.m_bIgnoreUpdate)
      {
        int selectedIndex = this.m_TitleCombo.SelectedIndex;
        LabelWizardOptions options = (LabelWizardOptions) this.m_LabelsOptions[selectedIndex];
        options.m_nHorzPositionIndex = this.m_HorzPosCombo.SelectedIndex;
        this.UpdateChartFromPage();
      }
    }
    private void InitializeComponent()
    {
      this.m_TitleCombo = new System.Windows.Forms.ComboBox();
      this.m_Label1 = new System.Windows.Forms.Label();
      this.m_BtnFont = new System.Windows.Forms.Button();
      this.m_LabelText = new System.Windows.Forms.TextBox();
      this.m_BackplaneCombo = new System.Windows.Forms.ComboBox();
      this.m_GroupBox1 = new System.Windows.Forms.GroupBox();
      this.m_BtnBackColor = new System.Windows.Forms.Button();
      this.m_Label4 = new System.Windows.Forms.Label();
      this.m_HorzPosCombo = new System.Windows.Forms.ComboBox();
      this.m_Label3 = new System.Windows.Forms.Label();
      this.m_Label2 = new System.Windows.Forms.Label();
      this.m_FontDialog = new System.Windows.Forms.FontDialog();
      this.m_ColorDialog = new System.Windows.Forms.ColorDialog();
      this.m_GroupBox1.SuspendLayout();
      base.SuspendLayout();
      this.m_TitleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_TitleCombo.Items.AddRange(new object[] { "Header", "Footer" });
      this.m_TitleCombo.Location = new System.Drawing.Point(6, 0x16);
      this.m_TitleCombo.Name = "m_TitleCombo";
      this.m_TitleCombo.Size = new System.Drawing.Size(180, 0x15);
      this.m_TitleCombo.TabIndex = 1;
      this.m_TitleCombo.SelectedIndexChanged += new System.EventHandler(this.TitleCombo_SelectedIndexChanged);
      this.m_Label1.Location = new System.Drawing.Point(5, 5);
      this.m_Label1.Name = "m_Label1";
      this.m_Label1.Size = new System.Drawing.Size(50, 15);
      this.m_Label1.TabIndex = 0;
      this.m_Label1.Text = "Label:";
      this.m_BtnFont.Location = new System.Drawing.Point(0xd0, 0x1f);
      this.m_BtnFont.Name = "m_BtnFont";
      this.m_BtnFont.Size = new System.Drawing.Size(0x71, 0x16);
      this.m_BtnFont.TabIndex = 2;
      this.m_BtnFont.Text = "Font...";
      this.m_BtnFont.Click += new System.EventHandler(this.BtnFont_Click);
      this.m_LabelText.Location = new System.Drawing.Point(8, 0x20);
      this.m_LabelText.Name = "m_LabelText";
      this.m_LabelText.Size = new System.Drawing.Size(190, 20);
      this.m_LabelText.TabIndex = 1;
      this.m_LabelText.Text = "";
      this.m_LabelText.TextChanged += new System.EventHandler(this.LabelText_TextChanged);
      this.m_BackplaneCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_BackplaneCombo.Items.AddRange(new object[] { "None", "Rectangle", "Ellipse", "Cut-edge rectangle", "Smooth-edge rectangle" });
      this.m_BackplaneCombo.Location = new System.Drawing.Point(8, 0x57);
      this.m_BackplaneCombo.Name = "m_BackplaneCombo";
      this.m_BackplaneCombo.Size = new System.Drawing.Size(190, 0x15);
      this.m_BackplaneCombo.TabIndex = 4;
      this.m_BackplaneCombo.SelectedIndexChanged += new System.EventHandler(this.BackplaneCombo_SelectedIndexChanged);
      this.m_GroupBox1.Controls.Add(this.m_BtnBackColor);
      this.m_GroupBox1.Controls.Add(this.m_Label4);
      this.m_GroupBox1.Controls.Add(this.m_HorzPosCombo);
      this.m_GroupBox1.Controls.Add(this.m_Label3);
      this.m_GroupBox1.Controls.Add(this.m_Label2);
      this.m_GroupBox1.Controls.Add(this.m_BackplaneCombo);
      this.m_GroupBox1.Controls.Add(this.m_LabelText);
      this.m_GroupBox1.Controls.Add(this.m_BtnFont);
      this.m_GroupBox1.Location = new System.Drawing.Point(5, 0x2d);
      this.m_GroupBox1.Name = "m_GroupBox1";
      this.m_GroupBox1.Size = new System.Drawing.Size(330, 260);
      this.m_GroupBox1.TabIndex = 2;
      this.m_GroupBox1.TabStop = false;
      this.m_BtnBackColor.Location = new System.Drawing.Point(0xd0, 0x57);
      this.m_BtnBackColor.Name = "m_BtnBackColor";
      this.m_BtnBackColor.Size = new System.Drawing.Size(0x71, 0x16);
      this.m_BtnBackColor.TabIndex = 5;
      this.m_BtnBackColor.Text = "Backplane Color...";
      this.m_BtnBackColor.Click += new System.EventHandler(this.BtnBackColor_Click);
      this.m_Label4.Location = new System.Drawing.Point(8, 0x7b);
      this.m_Label4.Name = "m_Label4";
      this.m_Label4.Size = new System.Drawing.Size(0x9e, 15);
      this.m_Label4.TabIndex = 6;
      this.m_Label4.Text = "Horizontal Position:";
      this.m_HorzPosCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_HorzPosCombo.Items.AddRange(new object[] { "Center", "Left", "Right" });
      this.m_HorzPosCombo.Location = new System.Drawing.Point(8, 0x8e);
      this.m_HorzPosCombo.Name = "m_HorzPosCombo";
      this.m_HorzPosCombo.Size = new System.Drawing.Size(190, 0x15);
      this.m_HorzPosCombo.TabIndex = 7;
      this.m_HorzPosCombo.SelectedIndexChanged += new System.EventHandler(this.HorzPosCombo_SelectedIndexChanged);
      this.m_Label3.Location = new System.Drawing.Point(8, 0x45);
      this.m_Label3.Name = "m_Label3";
      this.m_Label3.Size = new System.Drawing.Size(0xa7, 15);
      this.m_Label3.TabIndex = 3;
      this.m_Label3.Text = "Backplane Style:";
      this.m_Label2.Location = new System.Drawing.Point(8, 13);
      this.m_Label2.Name = "m_Label2";
      this.m_Label2.Size = new System.Drawing.Size(0xa2, 14);
      this.m_Label2.TabIndex = 0;
      this.m_Label2.Text = "Label Text:";
      base.Controls.Add(this.m_GroupBox1);
      base.Controls.Add(this.m_Label1);
      base.Controls.Add(this.m_TitleCombo);
      base.Name = "PageLabels";
      base.Size = new System.Drawing.Size(0x16e, 0x14f);
      this.m_GroupBox1.ResumeLayout(false);
      base.ResumeLayout(false);
    }
    private void LabelText_TextChanged(object sender, System.EventArgs e)
    {
      if (!this.m_bIgnoreUpdate)
      {
        int selectedIndex = this.m_TitleCombo.SelectedIndex;
        LabelWizardOptions options = (LabelWizardOptions) this.m_LabelsOptions[selectedIndex];
        options.m_sLabelText = this.m_LabelText.Text;
        this.UpdateChartFromPage();
      }
    }
    public void SetChartControl(Xceed.Chart.Core.ChartControlBase chart, bool bPreview)
    {
      this.m_ChartCtrl = chart;
      this.m_bPreview = bPreview;
    }
    /// <summary>
    /// Setting a control's value in code raises its change handler. The flag is held for that
    /// reason: without it, setting m_LabelText.Text would store the text and rebuild the chart
    /// before the other fields load. After loading, the chart is rebuilt once.
    /// </summary>
    private void TitleCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (!this.m_bIgnoreUpdate)
      {
        int selectedIndex = this.m_TitleCombo.SelectedIndex;
        LabelWizardOptions options = (LabelWizardOptions) this.m_LabelsOptions[selectedIndex];
        this.m_bIgnoreUpdate = true;
        this.m_LabelText.Text = options.m_sLabelText;
        this.m_BackplaneCombo.SelectedIndex = options.m_nBackplaneStyleIndex;
        this.m_HorzPosCombo.SelectedIndex = options.m_nHorzPositionIndex;
        this.m_FontDialog.Font = options.m_Font;
        this.m_FontDialog.Color = options.m_Color;
        this.m_bIgnoreUpdate = false;
        this.UpdateChartFromPage();
      }
    }
    /// <summary>
    /// Rebuilds all labels from scratch. Every label is cleared first, then the header and footer
    /// are each added only when their text is non-empty. For example, header "Sales" with an empty
    /// footer gives a single header label. The method does not check m_bIgnoreUpdate, so the
    /// calling handlers must check it.
    /// </summary>
    public void UpdateChartFromPage()
    {
      this.m_ChartCtrl.Labels.Clear();
      LabelWizardOptions options = (LabelWizardOptions) this.m_LabelsOptions[0];
      LabelWizardOptions options2 = (LabelWizardOptions) this.m_LabelsOptions[1];
      if (options.m_sLabelText.Length > 0)
      {
        Xceed.Chart.Standard.ChartLabel lab = this.m_ChartCtrl.Labels.AddHeader(options.m_sLabelText);
        this.ApplyLabelOptions(options, lab);
      }
      if (options2.m_sLabelText.Length > 0)
      {
        Xceed.Chart.Standard.ChartLabel label2 = this.m_ChartCtrl.Labels.AddFooter(options2.m_sLabelText);
        this.ApplyLabelOptions(options2, label2);
      }
      if (this.m_bPreview)
      {
        this.m_ChartCtrl.Refresh();
      }
    }
    /// <summary>
    /// Resets both records to fixed defaults and does not read the chart. The defaults are empty
    /// text, backplane index 1, centred, 12-point Arial in black on a white backplane. Index 0 is
    /// selected under the flag so the event does no work. The handler is then called directly so
    /// the load runs even when index 0 was already selected.
    /// </summary>
    public void UpdatePageFromChart()
    {
      foreach (LabelWizardOptions options in this.m_LabelsOptions)
      {
        options.m_sLabelText = "";
        options.m_nBackplaneStyleIndex = 1;
        options.m_nHorzPositionIndex = 0;
        options.m_Font = new Font("Arial", 12f);
        options.m_Color = Color.Black;
        options.m_BackplaneColor = Color.White;
      }
      this.m_bIgnoreUpdate = true;
      this.m_TitleCombo.SelectedIndex = 0;
      this.m_bIgnoreUpdate = false;
      this.TitleCombo_SelectedIndexChanged(null, null);
    }
  }
}
