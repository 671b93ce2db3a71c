/*
 * Modal form that gathers export settings: size, bits per pixel, image format, JPEG quality and
 * grayscale. It turns them into arguments for ImageExport's clipboard and file methods. The combo
 * boxes' selected indices are mapped to GDI+ formats by switch statements, so item order in
 * InitializeComponent and those switches must stay in step. Any exception thrown by an export is
 * caught and shown in a message box.
 */
using System.Drawing.Imaging;using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace Xceed.Chart.Core
{
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class ImageExportDialog : System.Windows.Forms.Form
	{
		public ImageExportDialog( ImageExport imageExport, ChartControlBase baseControl )
		{
			this.InitializeComponent();
			this.m_BaseControl = baseControl;
			this.m_ImageExport = imageExport;
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void CopyToClipboardButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Size, pixel format and grayscale are read at click time. A failed render or
				// clipboard call is reported, not propagated.
				m_ImageExport.CopyToClipboard(GetImageDimensions(), GetPixelFormat(), this.RenderGrayScaleCheckBox.Checked);
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message);
			}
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

		/// <summary>
		/// The index order matches GetImageFormat and the combo's item list; index 5 yields "JPEG
		/// Files (*.jpg)|*.jpg|All Files (*.*)|*.*". An unknown index leaves only the All Files
		/// entry.
		/// </summary>
		private string GetFilterFormat()
		{
			string filterFormat = "";

			switch ( this.ImageFormatComboBox.SelectedIndex )
			{
				case 0 : filterFormat = "Bitmap Files (*.bmp)|*.bmp|"; break;
				case 1 : filterFormat = "EMF Files (*.emf)|*.emf|"; break;
				case 2 : filterFormat = "Exif Files (*.exif)|*.exif|"; break;
				case 3 : filterFormat = "Gif Files (.gif)|*.gif|"; break;
				case 4 : filterFormat = "Icon Files (*.ico)|*.ico|"; break;
				case 5 : filterFormat = "JPEG Files (*.jpg)|*.jpg|"; break;
				case 6 : filterFormat = "PNG Files (.png)|*.png|"; break;
				case 7 : filterFormat = "Tiff Files (*.tif)|*.tif|"; break;
				case 8 : filterFormat = "Windows Metafiles (*.wmf)|*.wmf|"; break;
			}

			return filterFormat + "All Files (*.*)|*.*";
		}

		private Size GetImageDimensions()
		{
      if (this.UseControlDimensionsCheckBox.Checked)
      {
        // When checked, the up-down values are ignored and the live surface size is used.
        return m_BaseControl.m_ChartControlScene.m_RenderSurface.SurfaceDimensions;
      }
      else
      {
        // The up-down minimum is 0, so a zero width or height can reach the Bitmap constructor.
        // That exception is caught by the calling handler.
        return new Size((int) this.WidthUpDown.Value, (int) this.HeightUpDown.Value);        
      }
		}

		private ImageFormat GetImageFormat()
		{
			// Falls back to BMP when nothing is selected (index -1).
			ImageFormat imageFormat = ImageFormat.Bmp; 

			switch ( this.ImageFormatComboBox.SelectedIndex )
			{
				case 0 : imageFormat = ImageFormat.Bmp; break;
				case 1 : imageFormat = ImageFormat.Emf; break;
				case 2 : imageFormat = ImageFormat.Exif; break;
				case 3 : imageFormat = ImageFormat.Gif; break;
				case 4 : imageFormat = ImageFormat.Icon; break;
				case 5 : imageFormat = ImageFormat.Jpeg; break;
				case 6 : imageFormat = ImageFormat.Png; break;
				case 7 : imageFormat = ImageFormat.Tiff; break;
				case 8 : imageFormat = ImageFormat.Wmf; break;
			}
			return imageFormat;
		}
		
		private PixelFormat GetPixelFormat()
		{
			// Indices 0, 1 and 2 map to 16, 24 and 32 bpp, matching the combo's items. The default
			// of 24 bpp covers index -1.
			PixelFormat PixelFormat = PixelFormat.Format24bppRgb; 

			switch ( this.BitsPerPixelComboBox.SelectedIndex )
			{
				case 0 : PixelFormat = PixelFormat.Format16bppRgb555; break;
				case 1 : PixelFormat = PixelFormat.Format24bppRgb; break;
				case 2 : PixelFormat = PixelFormat.Format32bppArgb; break;
			}
			return PixelFormat;
		}

		private void ImageExportDialog_Load(object sender, System.EventArgs e)
		{
      Size ControlDimensions = m_BaseControl.m_ChartControlScene.m_RenderSurface.SurfaceDimensions;
      // The up-down maximum is 10000, so Value assignments above that would throw here.
      WidthUpDown.Value = ControlDimensions.Width;
      HeightUpDown.Value = ControlDimensions.Height;
      this.UseControlDimensionsCheckBox.Checked = true;
      // The direct call sets the up-down enabled state even if CheckedChanged does not fire.
      UseControlDimensionsCheckBox_CheckedChanged(null, null);

			// 100 equals the up-down's default maximum, so quality starts at its highest setting.
			this.QualityNumericUpDown.Value = 100;

			this.BitsPerPixelComboBox.SelectedIndex = 2;
			// Selecting BMP raises SelectedIndexChanged, which disables the quality box.
			this.ImageFormatComboBox.SelectedIndex = 0;
		}

		private void ImageFormatComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool isJpeg = this.GetImageFormat().Equals( ImageFormat.Jpeg );
			this.QualityNumericUpDown.Enabled = isJpeg;
		}

		/// <summary>
		/// Designer-built layout. The item order added to BitsPerPixelComboBox and
		/// ImageFormatComboBox defines the indices that GetPixelFormat, GetImageFormat and
		/// GetFilterFormat rely on.
		/// </summary>
		private void InitializeComponent()
		{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageExportDialog));
      this.CloseButton = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.BitsPerPixelComboBox = new System.Windows.Forms.ComboBox();
      this.UseControlDimensionsCheckBox = new System.Windows.Forms.CheckBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.WidthUpDown = new System.Windows.Forms.NumericUpDown();
      this.HeightUpDown = new System.Windows.Forms.NumericUpDown();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.QualityNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.label5 = new System.Windows.Forms.Label();
      this.RenderGrayScaleCheckBox = new System.Windows.Forms.CheckBox();
      this.ImageFormatComboBox = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.CopyToClipboardButton = new System.Windows.Forms.Button();
      this.SaveToFileButton = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.WidthUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.HeightUpDown)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.QualityNumericUpDown)).BeginInit();
      this.SuspendLayout();
      // 
      // CloseButton
      // 
      this.CloseButton.Location = new System.Drawing.Point(221, 262);
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.TabIndex = 0;
      this.CloseButton.Text = "Close";
      this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(7, 21);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(77, 17);
      this.label1.TabIndex = 1;
      this.label1.Text = "Bits per pixel:";
      // 
      // BitsPerPixelComboBox
      // 
      this.BitsPerPixelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.BitsPerPixelComboBox.Items.AddRange(new object[] {
                                                              "16 bpp",
                                                              "24 bpp",
                                                              "32 bpp"});
      this.BitsPerPixelComboBox.Location = new System.Drawing.Point(87, 17);
      this.BitsPerPixelComboBox.Name = "BitsPerPixelComboBox";
      this.BitsPerPixelComboBox.Size = new System.Drawing.Size(96, 21);
      this.BitsPerPixelComboBox.TabIndex = 2;
      // 
      // UseControlDimensionsCheckBox
      // 
      this.UseControlDimensionsCheckBox.Location = new System.Drawing.Point(7, 17);
      this.UseControlDimensionsCheckBox.Name = "UseControlDimensionsCheckBox";
      this.UseControlDimensionsCheckBox.Size = new System.Drawing.Size(141, 19);
      this.UseControlDimensionsCheckBox.TabIndex = 3;
      this.UseControlDimensionsCheckBox.Text = "Use control dimensions";
      this.UseControlDimensionsCheckBox.CheckedChanged += new System.EventHandler(this.UseControlDimensionsCheckBox_CheckedChanged);
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(164, 19);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(52, 17);
      this.label2.TabIndex = 4;
      this.label2.Text = "Width:";
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(164, 46);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(52, 17);
      this.label3.TabIndex = 5;
      this.label3.Text = "Height:";
      // 
      // WidthUpDown
      // 
      this.WidthUpDown.Location = new System.Drawing.Point(226, 16);
      this.WidthUpDown.Maximum = new Decimal(new int[] {
                                                         10000,
                                                         0,
                                                         0,
                                                         0});
      this.WidthUpDown.Name = "WidthUpDown";
      this.WidthUpDown.Size = new System.Drawing.Size(59, 20);
      this.WidthUpDown.TabIndex = 6;
      // 
      // HeightUpDown
      // 
      this.HeightUpDown.Location = new System.Drawing.Point(226, 43);
      this.HeightUpDown.Maximum = new Decimal(new int[] {
                                                          10000,
                                                          0,
                                                          0,
                                                          0});
      this.HeightUpDown.Name = "HeightUpDown";
      this.HeightUpDown.Size = new System.Drawing.Size(59, 20);
      this.HeightUpDown.TabIndex = 7;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.UseControlDimensionsCheckBox);
      this.groupBox1.Controls.Add(this.WidthUpDown);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.HeightUpDown);
      this.groupBox1.Location = new System.Drawing.Point(4, 0);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(292, 71);
      this.groupBox1.TabIndex = 8;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Size";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.QualityNumericUpDown);
      this.groupBox2.Controls.Add(this.label5);
      this.groupBox2.Controls.Add(this.RenderGrayScaleCheckBox);
      this.groupBox2.Controls.Add(this.ImageFormatComboBox);
      this.groupBox2.Controls.Add(this.label4);
      this.groupBox2.Controls.Add(this.BitsPerPixelComboBox);
      this.groupBox2.Controls.Add(this.label1);
      this.groupBox2.Location = new System.Drawing.Point(4, 75);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(292, 121);
      this.groupBox2.TabIndex = 9;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Options";
      // 
      // QualityNumericUpDown
      // 
      this.QualityNumericUpDown.Location = new System.Drawing.Point(87, 69);
      this.QualityNumericUpDown.Name = "QualityNumericUpDown";
      this.QualityNumericUpDown.Size = new System.Drawing.Size(61, 20);
      this.QualityNumericUpDown.TabIndex = 7;
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(7, 72);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(84, 17);
      this.label5.TabIndex = 6;
      this.label5.Text = "Quality (JPEG):";
      // 
      // RenderGrayScaleCheckBox
      // 
      this.RenderGrayScaleCheckBox.Location = new System.Drawing.Point(87, 95);
      this.RenderGrayScaleCheckBox.Name = "RenderGrayScaleCheckBox";
      this.RenderGrayScaleCheckBox.Size = new System.Drawing.Size(120, 19);
      this.RenderGrayScaleCheckBox.TabIndex = 5;
      this.RenderGrayScaleCheckBox.Text = "Render grayscale";
      // 
      // ImageFormatComboBox
      // 
      this.ImageFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ImageFormatComboBox.Items.AddRange(new object[] {
                                                             "BMP - Windows Bitmap",
                                                             "EMF - Enhanced Windows metafile",
                                                             "Exif - Exchangeable Image File",
                                                             "GIF - Graphics Interchange Forma",
                                                             "ICO - Windows icon image format",
                                                             "JPEG - Joint Photographic Experts Group",
                                                             "PNG - Portable Network Graphics",
                                                             "TIFF - Tag Image File Format",
                                                             "WMF - Windows metafile"});
      this.ImageFormatComboBox.Location = new System.Drawing.Point(87, 42);
      this.ImageFormatComboBox.Name = "ImageFormatComboBox";
      this.ImageFormatComboBox.Size = new System.Drawing.Size(197, 21);
      this.ImageFormatComboBox.TabIndex = 4;
      this.ImageFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.ImageFormatComboBox_SelectedIndexChanged);
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(7, 46);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(77, 17);
      this.label4.TabIndex = 3;
      this.label4.Text = "Image format:";
      // 
      // CopyToClipboardButton
      // 
      this.CopyToClipboardButton.Location = new System.Drawing.Point(4, 204);
      this.CopyToClipboardButton.Name = "CopyToClipboardButton";
      this.CopyToClipboardButton.Size = new System.Drawing.Size(292, 23);
      this.CopyToClipboardButton.TabIndex = 10;
      this.CopyToClipboardButton.Text = "Copy to clipboard";
      this.CopyToClipboardButton.Click += new System.EventHandler(this.CopyToClipboardButton_Click);
      // 
      // SaveToFileButton
      // 
      this.SaveToFileButton.Location = new System.Drawing.Point(4, 233);
      this.SaveToFileButton.Name = "SaveToFileButton";
      this.SaveToFileButton.Size = new System.Drawing.Size(292, 23);
      this.SaveToFileButton.TabIndex = 11;
      this.SaveToFileButton.Text = "Save to File...";
      this.SaveToFileButton.Click += new System.EventHandler(this.SaveToFileButton_Click);
      // 
      // ImageExportDialog
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(303, 288);
      this.Controls.Add(this.CloseButton);
      this.Controls.Add(this.CopyToClipboardButton);
      this.Controls.Add(this.SaveToFileButton);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.groupBox2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ImageExportDialog";
      this.Text = "Chart Image Export";
      this.Load += new System.EventHandler(this.ImageExportDialog_Load);
      ((System.ComponentModel.ISupportInitialize)(this.WidthUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.HeightUpDown)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.QualityNumericUpDown)).EndInit();
      this.ResumeLayout(false);

		}

		private void SaveToFileButton_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog SaveFileDialog = new SaveFileDialog();
			SaveFileDialog.Filter = this.GetFilterFormat();
			// Cancelling returns before any rendering. The format comes from the combo, not from
			// the chosen file's extension.
			if ( SaveFileDialog.ShowDialog() != DialogResult.OK )
				return;

			bool gray = this.RenderGrayScaleCheckBox.Checked;
			System.Drawing.Imaging.ImageFormat imageFormat = this.GetImageFormat();
			System.Drawing.Imaging.PixelFormat PixelFormat = this.GetPixelFormat();
      Size imageDimensions = this.GetImageDimensions();
			// Quality is read even for non-JPEG formats, where SaveToImageFile ignores it.
			int quality = (int) this.QualityNumericUpDown.Value;

			try
			{
        m_ImageExport.SaveToImageFile(SaveFileDialog.FileName, imageDimensions, PixelFormat, imageFormat, quality, gray);
			}
			catch (Exception exception)
			{
				MessageBox.Show( exception.Message );
			}
		}

    private void UseControlDimensionsCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      bool enable = ! this.UseControlDimensionsCheckBox.Checked;
      this.WidthUpDown.Enabled = enable;
      this.HeightUpDown.Enabled = enable;
    }

		private System.Windows.Forms.ComboBox BitsPerPixelComboBox;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Button CopyToClipboardButton;
    private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.NumericUpDown HeightUpDown;
		private System.Windows.Forms.ComboBox ImageFormatComboBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private ChartControlBase m_BaseControl;
		private ImageExport m_ImageExport;
    private System.ComponentModel.Container components = null;
		private System.Windows.Forms.NumericUpDown QualityNumericUpDown;
		private System.Windows.Forms.CheckBox RenderGrayScaleCheckBox;
		private System.Windows.Forms.Button SaveToFileButton;
    private System.Windows.Forms.CheckBox UseControlDimensionsCheckBox;
    private System.Windows.Forms.NumericUpDown WidthUpDown;
	}
}
