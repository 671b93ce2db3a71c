/*
 * Runs a modal print setup dialog that edits a chart's PrintManager. On Load it lists
 * the installed printers and selects the default one. It then fills the orientation, paper and
 * margin controls from that printer's defaults and draws a first preview. After that, each control
 * change copies every control value back into the manager and passes the manager's print document
 * to the preview control. The chart bitmap is re-rendered only on load, on a printer change or
 * when the update button is pressed. The flag m_bUpdatePrintPreview blocks all of this while
 * controls are being filled, so the many change events raised then do no work.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Xceed.Chart
{
	/// <summary>
	/// The attributes request an automatically generated dual COM interface and hide the type from
	/// editor member lists. Besides its controls, the form holds only the refresh gate and the two
	/// references passed to the constructor.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class PrintManagerDialog : System.Windows.Forms.Form
	{
    private System.Windows.Forms.CheckBox AutomaticQualityScaleCheckBox;
    private System.Windows.Forms.Label BottomMarginLabel;
    private System.Windows.Forms.NumericUpDown BottomMarginUpDown;
    private System.Windows.Forms.Button CloseButton;
    private System.Windows.Forms.Label CopiesLabel;
    /// <summary>
    /// Has no change handler, so a new copy count reaches the manager only at the next refresh or
    /// when Print is pressed.
    /// </summary>
    private System.Windows.Forms.NumericUpDown CopiesUpDown;
    private System.Windows.Forms.ComboBox InstalledPrintersCombo;
    private System.Windows.Forms.Label InstalledPrintersLabel;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label LeftMarginLabel;
    private System.Windows.Forms.NumericUpDown LeftMarginUpDown;
    /// <summary>
    /// Gate for UpdatePrintPreview and UpdatePrinterDependentSettings. It is false until Load has
    /// filled the printer list. UpdatePrinterDependentSettings also clears it while it refills the
    /// controls, then sets it again.
    /// </summary>
    private bool m_bUpdatePrintPreview;
    private Xceed.Chart.ChartControl m_Chart;
    /// <summary>
    /// The settings object that every refresh writes into and that does the printing. Load reads
    /// its quality, scale, copies and flag values once; after that the dialog only writes to it.
    /// </summary>
    private Xceed.Chart.PrintManager m_PrintManager;
    private System.Windows.Forms.GroupBox MarginsGroupBox;
    /// <summary>
    /// This is the caption label; the orientation choice itself is held by PaperOrientationCombo,
    /// whose items Load adds.
    /// </summary>
    private System.Windows.Forms.Label OrientationCombo;
    private System.Windows.Forms.GroupBox PaperGroupBox;
    private System.Windows.Forms.ComboBox PaperOrientationCombo;
    private System.Windows.Forms.ComboBox PaperSizesCombo;
    /// <summary>
    /// Its SelectedIndexChanged is not wired, so a new source does not refresh the preview; the
    /// choice is read by the next refresh or print.
    /// </summary>
    private System.Windows.Forms.ComboBox PaperSourcesCombo;
    private System.Windows.Forms.CheckBox PrintBackgroundFrameCheckBox;
    private System.Windows.Forms.Button PrintButton;
    private System.Windows.Forms.CheckBox PrintGrayScaleCheckBox;
    private Xceed.Chart.PrintPreviewControl PrintPreviewControl;
		/// <summary>
		/// Like Scale2DObjectsUpDown, it has no change handler, so a new value takes effect only at
		/// a refresh set off by another control, by the update button or by Print.
		/// </summary>
		private System.Windows.Forms.NumericUpDown QualityScaleUpDown;
    private System.Windows.Forms.Label RightMarginLabel;
    private System.Windows.Forms.NumericUpDown RightMarginUpDown;
    private System.Windows.Forms.Label Scale2DObjectsLabel;
    private System.Windows.Forms.NumericUpDown Scale2DObjectsUpDown;
    private System.Windows.Forms.GroupBox SettingsGroupBox;
    private System.Windows.Forms.Label SizeLabel;
    private System.Windows.Forms.Label SourceLabel;
    private System.Windows.Forms.Label TopMarginLabel;
    private System.Windows.Forms.NumericUpDown TopMarginUpDown;
    private System.Windows.Forms.Button UpdatePreviewChartBitmapButton;
    /// <summary>
    /// Stays null because InitializeComponent adds nothing to it, which is why Dispose checks it
    /// first.
    /// </summary>
    private System.ComponentModel.Container components = null;


    /// <summary>
    /// Does no printer work; printers are listed only when Load runs, so the controls hold real
    /// settings only after the dialog has been shown.
    /// </summary>
    public PrintManagerDialog( Xceed.Chart.PrintManager PrintManager, Xceed.Chart.ChartControl chart )
    {
      // The dialog edits the manager it is given, so the settings stay after it closes.
      m_PrintManager = PrintManager;
      m_Chart = chart;
      // Keeps the change events raised by InitializeComponent and by the early steps of Load from
      // touching the manager or the preview.
      m_bUpdatePrintPreview = false;

      // The copies value of 1 set in here is replaced in Load by the manager's Copies.
      InitializeComponent();
    }

    /// <summary>
    /// Only enables or disables the manual quality spinner. This does not refresh the preview; the
    /// quality values are read when the next refresh or print runs.
    /// </summary>
    private void AutomaticQualityScaleCheckBox_CheckedChanged( object sender, System.EventArgs e )
    {
      // The spinner's value is still copied into the manager's QualityScale by UpdatePrintManager,
      // even while the spinner is disabled.
      if( this.AutomaticQualityScaleCheckBox.CheckState == CheckState.Checked )
      {
        this.QualityScaleUpDown.Enabled = false;
      }
      else
      {
        this.QualityScaleUpDown.Enabled = true;
      }
    }

    /// <summary>
    /// Refreshes the page layout from the current values without re-rendering the chart bitmap.
    /// </summary>
    private void BottomMarginUpDown_Leave( object sender, System.EventArgs e )
    {
      this.UpdatePrintPreview( false );
    }

    /// <summary>
    /// Each arrow step, for example from 0.50 to 0.60, refreshes the page layout at once, with no
    /// new bitmap.
    /// </summary>
    private void BottomMarginUpDown_ValueChanged( object sender, System.EventArgs e )
    {
      this.UpdatePrintPreview( false );
    }

    /// <summary>
    /// Closing does not undo anything; the settings already written into the manager by earlier
    /// refreshes stay there.
    /// </summary>
    private void CloseButton_Click( object sender, System.EventArgs e )
    {
      this.Close();
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if( components != null )
          components.Dispose();
      }

      // Runs whether or not disposing is true. It frees only the manager's info document, which
      // the manager makes again when asked.
      m_PrintManager.Dispose();

      base.Dispose( disposing );
    }

    /// <summary>
    /// Builds the layout and wires every change event to a refresh handler. The four margin
    /// spinners step by 0.1 with two decimals and stop at 10000. The copies spinner runs from 1 to
    /// 255.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( PrintManagerDialog ) );
      this.PaperGroupBox = new System.Windows.Forms.GroupBox();
      this.PaperSourcesCombo = new System.Windows.Forms.ComboBox();
      this.PaperSizesCombo = new System.Windows.Forms.ComboBox();
      this.SourceLabel = new System.Windows.Forms.Label();
      this.SizeLabel = new System.Windows.Forms.Label();
      this.InstalledPrintersCombo = new System.Windows.Forms.ComboBox();
      this.InstalledPrintersLabel = new System.Windows.Forms.Label();
      this.OrientationCombo = new System.Windows.Forms.Label();
      this.PaperOrientationCombo = new System.Windows.Forms.ComboBox();
      this.PrintPreviewControl = new Xceed.Chart.PrintPreviewControl();
      this.MarginsGroupBox = new System.Windows.Forms.GroupBox();
      this.BottomMarginUpDown = new System.Windows.Forms.NumericUpDown();
      this.RightMarginUpDown = new System.Windows.Forms.NumericUpDown();
      this.TopMarginUpDown = new System.Windows.Forms.NumericUpDown();
      this.BottomMarginLabel = new System.Windows.Forms.Label();
      this.RightMarginLabel = new System.Windows.Forms.Label();
      this.TopMarginLabel = new System.Windows.Forms.Label();
      this.LeftMarginLabel = new System.Windows.Forms.Label();
      this.LeftMarginUpDown = new System.Windows.Forms.NumericUpDown();
      this.SettingsGroupBox = new System.Windows.Forms.GroupBox();
      this.Scale2DObjectsUpDown = new System.Windows.Forms.NumericUpDown();
      this.Scale2DObjectsLabel = new System.Windows.Forms.Label();
      this.PrintBackgroundFrameCheckBox = new System.Windows.Forms.CheckBox();
      this.QualityScaleUpDown = new System.Windows.Forms.NumericUpDown();
      this.label1 = new System.Windows.Forms.Label();
      this.AutomaticQualityScaleCheckBox = new System.Windows.Forms.CheckBox();
      this.PrintGrayScaleCheckBox = new System.Windows.Forms.CheckBox();
      this.CloseButton = new System.Windows.Forms.Button();
      this.PrintButton = new System.Windows.Forms.Button();
      this.UpdatePreviewChartBitmapButton = new System.Windows.Forms.Button();
      this.CopiesLabel = new System.Windows.Forms.Label();
      this.CopiesUpDown = new System.Windows.Forms.NumericUpDown();
      this.PaperGroupBox.SuspendLayout();
      this.MarginsGroupBox.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.BottomMarginUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.RightMarginUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.TopMarginUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.LeftMarginUpDown ) ).BeginInit();
      this.SettingsGroupBox.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.Scale2DObjectsUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.QualityScaleUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.CopiesUpDown ) ).BeginInit();
      this.SuspendLayout();
      // 
      // PaperGroupBox
      // 
      this.PaperGroupBox.Controls.Add( this.PaperSourcesCombo );
      this.PaperGroupBox.Controls.Add( this.PaperSizesCombo );
      this.PaperGroupBox.Controls.Add( this.SourceLabel );
      this.PaperGroupBox.Controls.Add( this.SizeLabel );
      this.PaperGroupBox.Location = new System.Drawing.Point( 8, 72 );
      this.PaperGroupBox.Name = "PaperGroupBox";
      this.PaperGroupBox.Size = new System.Drawing.Size( 200, 80 );
      this.PaperGroupBox.TabIndex = 0;
      this.PaperGroupBox.TabStop = false;
      this.PaperGroupBox.Text = "Paper";
      // 
      // PaperSourcesCombo
      // 
      this.PaperSourcesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.PaperSourcesCombo.Location = new System.Drawing.Point( 56, 48 );
      this.PaperSourcesCombo.Name = "PaperSourcesCombo";
      this.PaperSourcesCombo.Size = new System.Drawing.Size( 136, 21 );
      this.PaperSourcesCombo.TabIndex = 3;
      // 
      // PaperSizesCombo
      // 
      this.PaperSizesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.PaperSizesCombo.Location = new System.Drawing.Point( 56, 16 );
      this.PaperSizesCombo.Name = "PaperSizesCombo";
      this.PaperSizesCombo.Size = new System.Drawing.Size( 136, 21 );
      this.PaperSizesCombo.TabIndex = 2;
      this.PaperSizesCombo.SelectedIndexChanged += new System.EventHandler( this.PaperSizesCombo_SelectedIndexChanged );
      // 
      // SourceLabel
      // 
      this.SourceLabel.Location = new System.Drawing.Point( 8, 53 );
      this.SourceLabel.Name = "SourceLabel";
      this.SourceLabel.Size = new System.Drawing.Size( 45, 16 );
      this.SourceLabel.TabIndex = 1;
      this.SourceLabel.Text = "Source:";
      // 
      // SizeLabel
      // 
      this.SizeLabel.Location = new System.Drawing.Point( 8, 21 );
      this.SizeLabel.Name = "SizeLabel";
      this.SizeLabel.Size = new System.Drawing.Size( 32, 16 );
      this.SizeLabel.TabIndex = 0;
      this.SizeLabel.Text = "Size:";
      // 
      // InstalledPrintersCombo
      // 
      this.InstalledPrintersCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.InstalledPrintersCombo.Location = new System.Drawing.Point( 112, 8 );
      this.InstalledPrintersCombo.Name = "InstalledPrintersCombo";
      this.InstalledPrintersCombo.Size = new System.Drawing.Size( 320, 21 );
      this.InstalledPrintersCombo.TabIndex = 1;
      this.InstalledPrintersCombo.SelectedIndexChanged += new System.EventHandler( this.InstalledPrintersCombo_SelectedIndexChanged );
      // 
      // InstalledPrintersLabel
      // 
      this.InstalledPrintersLabel.Location = new System.Drawing.Point( 8, 13 );
      this.InstalledPrintersLabel.Name = "InstalledPrintersLabel";
      this.InstalledPrintersLabel.Size = new System.Drawing.Size( 96, 16 );
      this.InstalledPrintersLabel.TabIndex = 2;
      this.InstalledPrintersLabel.Text = "Installed printers:";
      // 
      // OrientationCombo
      // 
      this.OrientationCombo.Location = new System.Drawing.Point( 8, 45 );
      this.OrientationCombo.Name = "OrientationCombo";
      this.OrientationCombo.Size = new System.Drawing.Size( 80, 16 );
      this.OrientationCombo.TabIndex = 3;
      this.OrientationCombo.Text = "Orientation:";
      // 
      // PaperOrientationCombo
      // 
      this.PaperOrientationCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.PaperOrientationCombo.Location = new System.Drawing.Point( 112, 40 );
      this.PaperOrientationCombo.Name = "PaperOrientationCombo";
      this.PaperOrientationCombo.Size = new System.Drawing.Size( 96, 21 );
      this.PaperOrientationCombo.TabIndex = 4;
      this.PaperOrientationCombo.SelectedIndexChanged += new System.EventHandler( this.PaperOrientationCombo_SelectedIndexChanged );
      // 
      // MarginsGroupBox
      // 
      this.MarginsGroupBox.Controls.Add( this.BottomMarginUpDown );
      this.MarginsGroupBox.Controls.Add( this.RightMarginUpDown );
      this.MarginsGroupBox.Controls.Add( this.TopMarginUpDown );
      this.MarginsGroupBox.Controls.Add( this.BottomMarginLabel );
      this.MarginsGroupBox.Controls.Add( this.RightMarginLabel );
      this.MarginsGroupBox.Controls.Add( this.TopMarginLabel );
      this.MarginsGroupBox.Controls.Add( this.LeftMarginLabel );
      this.MarginsGroupBox.Controls.Add( this.LeftMarginUpDown );
      this.MarginsGroupBox.Location = new System.Drawing.Point( 8, 152 );
      this.MarginsGroupBox.Name = "MarginsGroupBox";
      this.MarginsGroupBox.Size = new System.Drawing.Size( 200, 128 );
      this.MarginsGroupBox.TabIndex = 5;
      this.MarginsGroupBox.TabStop = false;
      this.MarginsGroupBox.Text = "Margins (inches)";
      // 
      // BottomMarginUpDown
      // 
      this.BottomMarginUpDown.DecimalPlaces = 2;
      this.BottomMarginUpDown.Increment = new System.Decimal( new int[] {
                                                                          1,
                                                                          0,
                                                                          0,
                                                                          65536} );
      this.BottomMarginUpDown.Location = new System.Drawing.Point( 88, 96 );
      this.BottomMarginUpDown.Maximum = new System.Decimal( new int[] {
                                                                        10000,
                                                                        0,
                                                                        0,
                                                                        0} );
      this.BottomMarginUpDown.Name = "BottomMarginUpDown";
      this.BottomMarginUpDown.Size = new System.Drawing.Size( 64, 20 );
      this.BottomMarginUpDown.TabIndex = 14;
      this.BottomMarginUpDown.Leave += new System.EventHandler( this.BottomMarginUpDown_Leave );
      this.BottomMarginUpDown.ValueChanged += new System.EventHandler( this.BottomMarginUpDown_ValueChanged );
      // 
      // RightMarginUpDown
      // 
      this.RightMarginUpDown.DecimalPlaces = 2;
      this.RightMarginUpDown.Increment = new System.Decimal( new int[] {
                                                                         1,
                                                                         0,
                                                                         0,
                                                                         65536} );
      this.RightMarginUpDown.Location = new System.Drawing.Point( 88, 72 );
      this.RightMarginUpDown.Maximum = new System.Decimal( new int[] {
                                                                       10000,
                                                                       0,
                                                                       0,
                                                                       0} );
      this.RightMarginUpDown.Name = "RightMarginUpDown";
      this.RightMarginUpDown.Size = new System.Drawing.Size( 64, 20 );
      this.RightMarginUpDown.TabIndex = 13;
      this.RightMarginUpDown.Leave += new System.EventHandler( this.RightMarginUpDown_Leave );
      this.RightMarginUpDown.ValueChanged += new System.EventHandler( this.RightMarginUpDown_ValueChanged );
      // 
      // TopMarginUpDown
      // 
      this.TopMarginUpDown.DecimalPlaces = 2;
      this.TopMarginUpDown.Increment = new System.Decimal( new int[] {
                                                                       1,
                                                                       0,
                                                                       0,
                                                                       65536} );
      this.TopMarginUpDown.Location = new System.Drawing.Point( 88, 48 );
      this.TopMarginUpDown.Maximum = new System.Decimal( new int[] {
                                                                     10000,
                                                                     0,
                                                                     0,
                                                                     0} );
      this.TopMarginUpDown.Name = "TopMarginUpDown";
      this.TopMarginUpDown.Size = new System.Drawing.Size( 64, 20 );
      this.TopMarginUpDown.TabIndex = 12;
      this.TopMarginUpDown.Leave += new System.EventHandler( this.TopMarginUpDown_Leave );
      this.TopMarginUpDown.ValueChanged += new System.EventHandler( this.TopMarginUpDown_ValueChanged );
      // 
      // BottomMarginLabel
      // 
      this.BottomMarginLabel.Location = new System.Drawing.Point( 8, 100 );
      this.BottomMarginLabel.Name = "BottomMarginLabel";
      this.BottomMarginLabel.Size = new System.Drawing.Size( 64, 16 );
      this.BottomMarginLabel.TabIndex = 4;
      this.BottomMarginLabel.Text = "Bottom:";
      // 
      // RightMarginLabel
      // 
      this.RightMarginLabel.Location = new System.Drawing.Point( 8, 76 );
      this.RightMarginLabel.Name = "RightMarginLabel";
      this.RightMarginLabel.Size = new System.Drawing.Size( 64, 16 );
      this.RightMarginLabel.TabIndex = 2;
      this.RightMarginLabel.Text = "Right:";
      // 
      // TopMarginLabel
      // 
      this.TopMarginLabel.Location = new System.Drawing.Point( 8, 52 );
      this.TopMarginLabel.Name = "TopMarginLabel";
      this.TopMarginLabel.Size = new System.Drawing.Size( 64, 16 );
      this.TopMarginLabel.TabIndex = 1;
      this.TopMarginLabel.Text = "Top:";
      // 
      // LeftMarginLabel
      // 
      this.LeftMarginLabel.Location = new System.Drawing.Point( 8, 28 );
      this.LeftMarginLabel.Name = "LeftMarginLabel";
      this.LeftMarginLabel.Size = new System.Drawing.Size( 64, 16 );
      this.LeftMarginLabel.TabIndex = 0;
      this.LeftMarginLabel.Text = "Left:";
      // 
      // LeftMarginUpDown
      // 
      this.LeftMarginUpDown.DecimalPlaces = 2;
      this.LeftMarginUpDown.Increment = new System.Decimal( new int[] {
                                                                        1,
                                                                        0,
                                                                        0,
                                                                        65536} );
      this.LeftMarginUpDown.Location = new System.Drawing.Point( 88, 24 );
      this.LeftMarginUpDown.Maximum = new System.Decimal( new int[] {
                                                                      10000,
                                                                      0,
                                                                      0,
                                                                      0} );
      this.LeftMarginUpDown.Name = "LeftMarginUpDown";
      this.LeftMarginUpDown.Size = new System.Drawing.Size( 64, 20 );
      this.LeftMarginUpDown.TabIndex = 11;
      this.LeftMarginUpDown.ThousandsSeparator = true;
      this.LeftMarginUpDown.Leave += new System.EventHandler( this.LeftMarginUpDown_Leave );
      this.LeftMarginUpDown.ValueChanged += new System.EventHandler( this.LeftMarginUpDown_ValueChanged );
      // 
      // SettingsGroupBox
      // 
      this.SettingsGroupBox.Controls.Add( this.Scale2DObjectsUpDown );
      this.SettingsGroupBox.Controls.Add( this.Scale2DObjectsLabel );
      this.SettingsGroupBox.Controls.Add( this.PrintBackgroundFrameCheckBox );
      this.SettingsGroupBox.Controls.Add( this.QualityScaleUpDown );
      this.SettingsGroupBox.Controls.Add( this.label1 );
      this.SettingsGroupBox.Controls.Add( this.AutomaticQualityScaleCheckBox );
      this.SettingsGroupBox.Controls.Add( this.PrintGrayScaleCheckBox );
      this.SettingsGroupBox.Location = new System.Drawing.Point( 8, 280 );
      this.SettingsGroupBox.Name = "SettingsGroupBox";
      this.SettingsGroupBox.Size = new System.Drawing.Size( 200, 128 );
      this.SettingsGroupBox.TabIndex = 7;
      this.SettingsGroupBox.TabStop = false;
      this.SettingsGroupBox.Text = "Settings";
      // 
      // Scale2DObjectsUpDown
      // 
      this.Scale2DObjectsUpDown.DecimalPlaces = 2;
      this.Scale2DObjectsUpDown.Increment = new System.Decimal( new int[] {
                                                                            1,
                                                                            0,
                                                                            0,
                                                                            65536} );
      this.Scale2DObjectsUpDown.Location = new System.Drawing.Point( 112, 96 );
      this.Scale2DObjectsUpDown.Maximum = new System.Decimal( new int[] {
                                                                          1000,
                                                                          0,
                                                                          0,
                                                                          0} );
      this.Scale2DObjectsUpDown.Name = "Scale2DObjectsUpDown";
      this.Scale2DObjectsUpDown.Size = new System.Drawing.Size( 64, 20 );
      this.Scale2DObjectsUpDown.TabIndex = 6;
      // 
      // Scale2DObjectsLabel
      // 
      this.Scale2DObjectsLabel.Location = new System.Drawing.Point( 8, 100 );
      this.Scale2DObjectsLabel.Name = "Scale2DObjectsLabel";
      this.Scale2DObjectsLabel.Size = new System.Drawing.Size( 91, 16 );
      this.Scale2DObjectsLabel.TabIndex = 5;
      this.Scale2DObjectsLabel.Text = "Scale 2d objects:";
      // 
      // PrintBackgroundFrameCheckBox
      // 
      this.PrintBackgroundFrameCheckBox.Location = new System.Drawing.Point( 8, 32 );
      this.PrintBackgroundFrameCheckBox.Name = "PrintBackgroundFrameCheckBox";
      this.PrintBackgroundFrameCheckBox.Size = new System.Drawing.Size( 168, 16 );
      this.PrintBackgroundFrameCheckBox.TabIndex = 4;
      this.PrintBackgroundFrameCheckBox.Text = "Print background frame";
      this.PrintBackgroundFrameCheckBox.CheckedChanged += new System.EventHandler( this.PrintBackgroundFrameCheckBox_CheckedChanged );
      // 
      // QualityScaleUpDown
      // 
      this.QualityScaleUpDown.DecimalPlaces = 2;
      this.QualityScaleUpDown.Increment = new System.Decimal( new int[] {
                                                                          1,
                                                                          0,
                                                                          0,
                                                                          65536} );
      this.QualityScaleUpDown.Location = new System.Drawing.Point( 112, 72 );
      this.QualityScaleUpDown.Maximum = new System.Decimal( new int[] {
                                                                        1000,
                                                                        0,
                                                                        0,
                                                                        0} );
      this.QualityScaleUpDown.Name = "QualityScaleUpDown";
      this.QualityScaleUpDown.Size = new System.Drawing.Size( 64, 20 );
      this.QualityScaleUpDown.TabIndex = 3;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point( 8, 76 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 88, 16 );
      this.label1.TabIndex = 2;
      this.label1.Text = "Quality scale:";
      // 
      // AutomaticQualityScaleCheckBox
      // 
      this.AutomaticQualityScaleCheckBox.Location = new System.Drawing.Point( 8, 48 );
      this.AutomaticQualityScaleCheckBox.Name = "AutomaticQualityScaleCheckBox";
      this.AutomaticQualityScaleCheckBox.Size = new System.Drawing.Size( 184, 16 );
      this.AutomaticQualityScaleCheckBox.TabIndex = 1;
      this.AutomaticQualityScaleCheckBox.Text = "Automatic quality  scale";
      this.AutomaticQualityScaleCheckBox.CheckedChanged += new System.EventHandler( this.AutomaticQualityScaleCheckBox_CheckedChanged );
      // 
      // PrintGrayScaleCheckBox
      // 
      this.PrintGrayScaleCheckBox.Location = new System.Drawing.Point( 8, 16 );
      this.PrintGrayScaleCheckBox.Name = "PrintGrayScaleCheckBox";
      this.PrintGrayScaleCheckBox.Size = new System.Drawing.Size( 160, 16 );
      this.PrintGrayScaleCheckBox.TabIndex = 0;
      this.PrintGrayScaleCheckBox.Text = "Print grayscale";
      this.PrintGrayScaleCheckBox.CheckedChanged += new System.EventHandler( this.PrintGrayScaleCheckBox_CheckedChanged );
      // 
      // CloseButton
      // 
      this.CloseButton.Location = new System.Drawing.Point( 477, 448 );
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.TabIndex = 9;
      this.CloseButton.Text = "Close";
      this.CloseButton.Click += new System.EventHandler( this.CloseButton_Click );
      // 
      // PrintButton
      // 
      this.PrintButton.Location = new System.Drawing.Point( 390, 448 );
      this.PrintButton.Name = "PrintButton";
      this.PrintButton.Size = new System.Drawing.Size( 80, 23 );
      this.PrintButton.TabIndex = 10;
      this.PrintButton.Text = "Print";
      this.PrintButton.Click += new System.EventHandler( this.PrintButton_Click );
      // 
      // UpdatePreviewChartBitmapButton
      // 
      this.UpdatePreviewChartBitmapButton.Location = new System.Drawing.Point( 8, 416 );
      this.UpdatePreviewChartBitmapButton.Name = "UpdatePreviewChartBitmapButton";
      this.UpdatePreviewChartBitmapButton.Size = new System.Drawing.Size( 200, 23 );
      this.UpdatePreviewChartBitmapButton.TabIndex = 12;
      this.UpdatePreviewChartBitmapButton.Text = "Update preview chart";
      this.UpdatePreviewChartBitmapButton.Click += new System.EventHandler( this.UpdatePreviewChartBitmapButton_Click );
      // 
      // CopiesLabel
      // 
      this.CopiesLabel.Location = new System.Drawing.Point( 440, 13 );
      this.CopiesLabel.Name = "CopiesLabel";
      this.CopiesLabel.Size = new System.Drawing.Size( 48, 16 );
      this.CopiesLabel.TabIndex = 13;
      this.CopiesLabel.Text = "Copies:";
      // 
      // CopiesUpDown
      // 
      this.CopiesUpDown.Location = new System.Drawing.Point( 496, 9 );
      this.CopiesUpDown.Maximum = new System.Decimal( new int[] {
                                                                  255,
                                                                  0,
                                                                  0,
                                                                  0} );
      this.CopiesUpDown.Minimum = new System.Decimal( new int[] {
                                                                  1,
                                                                  0,
                                                                  0,
                                                                  0} );
      this.CopiesUpDown.Name = "CopiesUpDown";
      this.CopiesUpDown.Size = new System.Drawing.Size( 56, 20 );
      this.CopiesUpDown.TabIndex = 14;
      this.CopiesUpDown.Value = new System.Decimal( new int[] {
                                                                1,
                                                                0,
                                                                0,
                                                                0} );
      // 
      // PrintPreviewControl
      // 
      this.PrintPreviewControl.Location = new System.Drawing.Point( 217, 41 );
      this.PrintPreviewControl.Name = "PrintPreviewControl";
      this.PrintPreviewControl.Size = new System.Drawing.Size( 330, 394 );
      this.PrintPreviewControl.TabIndex = 15;
      // 
      // PrintManagerDialog
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
      this.ClientSize = new System.Drawing.Size( 560, 477 );
      this.Controls.Add( this.PrintPreviewControl );
      this.Controls.Add( this.CopiesUpDown );
      this.Controls.Add( this.CopiesLabel );
      this.Controls.Add( this.UpdatePreviewChartBitmapButton );
      this.Controls.Add( this.PrintButton );
      this.Controls.Add( this.CloseButton );
      this.Controls.Add( this.SettingsGroupBox );
      this.Controls.Add( this.MarginsGroupBox );
      this.Controls.Add( this.PaperOrientationCombo );
      this.Controls.Add( this.OrientationCombo );
      this.Controls.Add( this.InstalledPrintersLabel );
      this.Controls.Add( this.InstalledPrintersCombo );
      this.Controls.Add( this.PaperGroupBox );
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PrintManagerDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Chart Print Manager";
      this.Load += new System.EventHandler( this.PrintManagerDialog_Load );
      this.PaperGroupBox.ResumeLayout( false );
      this.MarginsGroupBox.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.BottomMarginUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.RightMarginUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.TopMarginUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.LeftMarginUpDown ) ).EndInit();
      this.SettingsGroupBox.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.Scale2DObjectsUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.QualityScaleUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.CopiesUpDown ) ).EndInit();
      this.ResumeLayout( false );

    }

    /// <summary>
    /// A new printer brings new paper lists and default margins, so all printer-dependent controls
    /// are reloaded.
    /// </summary>
    private void InstalledPrintersCombo_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      this.UpdatePrinterDependentSettings();   
    }

    private void LeftMarginUpDown_Leave( object sender, System.EventArgs e )
    {
      this.UpdatePrintPreview( false );
    }

    private void LeftMarginUpDown_ValueChanged( object sender, System.EventArgs e )
    {
      this.UpdatePrintPreview( false );
    }

    /// <summary>
    /// Passes false, so SetPrintInfo receives no new bitmap; UpdatePrintManager maps index 0 to
    /// Portrait and any other index to Landscape.
    /// </summary>
    private void PaperOrientationCombo_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      this.UpdatePrintPreview( false );
    }

    /// <summary>
    /// The size names come from the selected printer, so this selection only has meaning against
    /// the list that UpdatePrinterDependentSettings built.
    /// </summary>
    private void PaperSizesCombo_SelectedIndexChanged( object sender, System.EventArgs e )
    {
      this.UpdatePrintPreview( false );
    }

    private void PrintBackgroundFrameCheckBox_CheckedChanged( object sender, System.EventArgs e )
    {
      this.UpdatePrintPreview( false );
    }

    /// <summary>
    /// Pushes the current control values into the manager first, so the print matches what the
    /// dialog shows. A failure is reported in a message box and the dialog stays open.
    /// </summary>
    private void PrintButton_Click( object sender, System.EventArgs e )
    {
      // There is no gate check here. With no printers, Load disables the Print button, so this
      // handler only runs when a printer is selected.
      this.UpdatePrintManager();
      try
      {
        m_PrintManager.Print();
      }
      catch( System.Exception ex )
      {
        // Any exception type ends up here and nothing is rethrown. The dialog and the manager's
        // settings are left as they were.
        System.Windows.Forms.MessageBox.Show( this, "An error occured while printing the document. The error message returned by the printer is:\n\n" + ex.Message, "Print error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error );
      }
    }

    private void PrintGrayScaleCheckBox_CheckedChanged( object sender, System.EventArgs e )
    {
      this.UpdatePrintPreview( false );
    }

    /// <summary>
    /// Orientation items are added in a fixed order, Portrait at index 0 and Landscape at index 1.
    /// UpdatePrintManager and UpdatePrinterDependentSettings rely on that order. Setting the
    /// quality checkbox raises its CheckedChanged event, which enables or disables the quality
    /// spinner to match.
    /// </summary>
    private void PrintManagerDialog_Load( object sender, System.EventArgs e )
    {
      // Receives the printer names from EnumerateInstalledPrinters; the loop below casts each
      // entry to string.
      ArrayList InstalledPrinters = new ArrayList();
      this.PaperOrientationCombo.Items.Add( "Portrait" );
      this.PaperOrientationCombo.Items.Add( "Landscape" );

      // NumericUpDown throws when Value is set outside Minimum and Maximum, so these casts need
      // the manager's scales to lie between 0 and 1000.
      this.QualityScaleUpDown.Value = (decimal)m_PrintManager.QualityScale;
      this.Scale2DObjectsUpDown.Value = (decimal)m_PrintManager.Scale2DObjects;
      this.AutomaticQualityScaleCheckBox.Checked = m_PrintManager.AutomaticQualityScale;
      // For the same reason, Copies must lie between 1 and 255.
      this.CopiesUpDown.Value = m_PrintManager.Copies;
      this.PrintGrayScaleCheckBox.Checked = m_PrintManager.PrintGrayScale;
      this.PrintBackgroundFrameCheckBox.Checked = m_PrintManager.PrintBackgroundFrame;

      // Fills InstalledPrinters and returns the default printer's index, or -1 when there is none.
      int DefaultPrinterIndex = m_PrintManager.EnumerateInstalledPrinters( InstalledPrinters );
      // With no printers there is only a placeholder entry. Every control but Close is disabled,
      // and the gate stays false, so no preview or manager update ever runs.
      if( InstalledPrinters.Count == 0 )
      {
        this.InstalledPrintersCombo.Items.Add( "No printers installed." );
        // Setting the index raises SelectedIndexChanged, which reaches
        // UpdatePrinterDependentSettings but does nothing because the gate is still false.
        this.InstalledPrintersCombo.SelectedIndex = 0;

        // Only top-level controls are visited. Disabling a group box also disables the controls
        // inside it.
        foreach( Control ctr in this.Controls )
        {
          if( ctr != this.CloseButton )
            ctr.Enabled = false;
        }
      }
      else
      {
        // The combo keeps the enumeration order, so DefaultPrinterIndex can be used directly as
        // its index.
        foreach( string s in InstalledPrinters )
          this.InstalledPrintersCombo.Items.Add( s );

        // Falls back to the first printer when no default was reported.
        if( DefaultPrinterIndex != -1 )
          this.InstalledPrintersCombo.SelectedIndex = DefaultPrinterIndex;
        else
          this.InstalledPrintersCombo.SelectedIndex = 0;

        // Must come before the call below, because that method returns at once while the gate is
        // false. Setting SelectedIndex above raised SelectedIndexChanged while the gate was still
        // false, so it did nothing.
        m_bUpdatePrintPreview = true;
        // Reloads the paper lists and margins for the chosen printer; this call already ends with
        // a refresh that renders a bitmap.
        this.UpdatePrinterDependentSettings();
        // Draws the preview once more with a fresh bitmap from the same control values.
        this.UpdatePrintPreview( true );
      }
    }

    private void RightMarginUpDown_Leave( object sender, System.EventArgs e )
    {
      this.UpdatePrintPreview( false );
    }

    private void RightMarginUpDown_ValueChanged( object sender, System.EventArgs e )
    {
      this.UpdatePrintPreview( false );
    }

    private void TopMarginUpDown_Leave( object sender, System.EventArgs e )
    {
      this.UpdatePrintPreview( false );
    }

    private void TopMarginUpDown_ValueChanged( object sender, System.EventArgs e )
    {
      this.UpdatePrintPreview( false );
    }

    private void UpdatePreviewChartBitmapButton_Click( object sender, System.EventArgs e )
    {
      // Along with Load and a printer change, this is one of the paths that re-render the chart
      // bitmap. It is the way to see quality or scale edits in the preview.
      this.UpdatePrintPreview( true );
    }

    /// <summary>
    /// Opens a temporary PrintDocument for the selected printer and copies its defaults into the
    /// orientation, paper size, paper source and margin controls. The gate is cleared during the
    /// refill, so each assignment's change event returns early. The gate is then restored and one
    /// preview with a fresh bitmap is drawn.
    /// </summary>
    protected void UpdatePrinterDependentSettings()
    {
      // Also blocks re-entry: when an assignment below raises a change event, the gate has already
      // been cleared.
      if( m_bUpdatePrintPreview )
      {
        // The document is disposed when the block ends; only its settings are read, and it is
        // never handed to the manager.
        using( PrintDocument printDoc = new PrintDocument() )
        {
          m_bUpdatePrintPreview = false;

          // Setting PrinterName makes PrinterSettings and DefaultPageSettings below describe that
          // printer; a selected index is needed here.
          printDoc.PrinterSettings.PrinterName = (string)this.InstalledPrintersCombo.Items[ this.InstalledPrintersCombo.SelectedIndex ];

          // Index 1 is Landscape and index 0 is Portrait, matching the item order set in Load.
          if( printDoc.DefaultPageSettings.Landscape )
            this.PaperOrientationCombo.SelectedIndex = 1;
          else
            this.PaperOrientationCombo.SelectedIndex = 0;

          // Cleared before refilling, so the names from an earlier printer do not remain in the
          // list.
          this.PaperSizesCombo.Items.Clear();
          foreach( PaperSize ps in printDoc.PrinterSettings.PaperSizes )
          {
            this.PaperSizesCombo.Items.Add( ps.PaperName );
          }
          // Selects the printer's default paper size only when the printer reports at least one.
          if( this.PaperSizesCombo.Items.Count != 0 )
            this.PaperSizesCombo.SelectedItem = printDoc.DefaultPageSettings.PaperSize.PaperName;
          // The sources are reset to the first one the printer lists, not to a default source.
          this.PaperSourcesCombo.Items.Clear();
          foreach( PaperSource pSource in printDoc.PrinterSettings.PaperSources )
          {
            this.PaperSourcesCombo.Items.Add( pSource.SourceName );
          }
          if( this.PaperSourcesCombo.Items.Count != 0 )
            this.PaperSourcesCombo.SelectedIndex = 0;
          // Margins are kept in hundredths of an inch, and the spinners show inches. For example,
          // a margin of 75 becomes 0.75.
          this.LeftMarginUpDown.Value = (decimal)( printDoc.PrinterSettings.DefaultPageSettings.Margins.Left / 100.0f);
          this.RightMarginUpDown.Value = (decimal)( printDoc.PrinterSettings.DefaultPageSettings.Margins.Right / 100.0f);
          this.TopMarginUpDown.Value = (decimal)( printDoc.PrinterSettings.DefaultPageSettings.Margins.Top / 100.0f);
          this.BottomMarginUpDown.Value = (decimal)( printDoc.PrinterSettings.DefaultPageSettings.Margins.Bottom / 100.0f);

          // Restored before the refresh, which would otherwise return at once; that refresh writes
          // the new printer defaults into the manager.
          m_bUpdatePrintPreview = true;
          this.UpdatePrintPreview( true );
        }
      }
    }

    /// <summary>
    /// Copies every setting from the controls into the manager in one pass, with no gate check of
    /// its own. Its callers are UpdatePrintPreview and PrintButton_Click.
    /// </summary>
    protected void UpdatePrintManager()
    {
      // The name shown in the combo, which is one of the names enumerated in Load.
      m_PrintManager.PrinterName = this.InstalledPrintersCombo.SelectedItem.ToString();
      // The cast cannot overflow, because the spinner is limited to 1 through 255.
      m_PrintManager.Copies = (short)this.CopiesUpDown.Value;

      // Any index other than 0, including -1 when nothing is selected, gives Landscape.
      if( this.PaperOrientationCombo.SelectedIndex == 0 )
        m_PrintManager.Landscape = false;
      else
        m_PrintManager.Landscape = true;
      // Converts inches back to hundredths, truncating any fraction. For example, 1.25 becomes
      // 125.
      m_PrintManager.Margins = new System.Drawing.Printing.Margins(
        (int)( ( (float)this.LeftMarginUpDown.Value ) * 100.0f ),
        (int)( ( (float)this.RightMarginUpDown.Value ) * 100.0f ),
        (int)( ( (float)this.TopMarginUpDown.Value ) * 100.0f ),
        (int)( ( (float)this.BottomMarginUpDown.Value ) * 100.0f ) );
      // Paper size and source are passed by their displayed names.
      m_PrintManager.PaperSize = this.PaperSizesCombo.SelectedItem.ToString();
      // For a drop-down list combo, Text is the text of the selected source.
      m_PrintManager.PaperSource = this.PaperSourcesCombo.Text;

      m_PrintManager.AutomaticQualityScale = this.AutomaticQualityScaleCheckBox.CheckState == CheckState.Checked;
      // The decimal spinner values convert directly; for example 1.25 becomes 1.25f.
      m_PrintManager.QualityScale = (float)this.QualityScaleUpDown.Value;
      m_PrintManager.Scale2DObjects = (float)this.Scale2DObjectsUpDown.Value;
      m_PrintManager.PrintGrayScale = this.PrintGrayScaleCheckBox.CheckState == CheckState.Checked;
      m_PrintManager.PrintBackgroundFrame = this.PrintBackgroundFrameCheckBox.CheckState == CheckState.Checked;
    }

    /// <summary>
    /// Copies all control values into the manager before asking it for a print document, so the
    /// preview reflects the current settings. When bUpdatePreviewChart is false, SetPrintInfo
    /// receives null for the bitmap.
    /// </summary>
    protected void UpdatePrintPreview( bool bUpdatePreviewChart )
    {
      // A false gate makes the whole refresh do nothing, including the write into the manager.
      if( m_bUpdatePrintPreview )
      {
        this.UpdatePrintManager();

        Bitmap bmpChart = null;

        // The same document goes to RenderToBitmap and to the preview control, so both use the
        // same page settings.
        System.Drawing.Printing.PrintDocument printDoc = m_PrintManager.GetPrintDocument();
        // When the printer settings are not valid, the preview control is not updated at all.
        if( printDoc.PrinterSettings.IsValid )
        {
          if( bUpdatePreviewChart )
          {
            bmpChart = m_PrintManager.RenderToBitmap( printDoc );
          }

          // The preview gets the document on every refresh, and a bitmap only when one was
          // rendered just above.
          this.PrintPreviewControl.SetPrintInfo( printDoc, bmpChart );
        }
      }
    }
  }
}
