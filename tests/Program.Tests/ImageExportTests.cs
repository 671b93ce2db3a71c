namespace Program.Tests
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Imaging;
    using System.IO;
    using System.IO.Compression;
    using System.Windows.Forms;
    using Xceed.Chart;
    using Xceed.Chart.Core;
    using Xceed.Chart.GraphicsCore.SVG;
    using Xunit;

    public class ImageExportTests
    {
        static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        }

        [Fact]
        public void SaveToImageFileWritesAPngOfTheControlSize()
        {
            string file = TempFile(".png");
            using (Form form = new Form())
            {
                ChartControlTests.ShownBarChart(form).ImageExport.SaveToImageFile(file, PixelFormat.Format24bppRgb, ImageFormat.Png, 0, false);
            }
            using (Bitmap bitmap = new Bitmap(file))
            {
                Assert.True(bitmap.RawFormat.Equals(ImageFormat.Png));
                Assert.Equal(new Size(400, 300), bitmap.Size);
                ChartControlTests.AssertBars(bitmap, Color.Blue);
            }
        }

        [Fact]
        public void SaveToImageFileWritesAJpegOfTheGivenSizeAtItsQuality()
        {
            string low = TempFile(".jpg"), high = TempFile(".jpg");
            using (Form form = new Form())
            {
                ImageExport imageExport = ChartControlTests.ShownBarChart(form).ImageExport;
                imageExport.SaveToImageFile(low, new Size(300, 200), PixelFormat.Format24bppRgb, ImageFormat.Jpeg, 5, false);
                imageExport.SaveToImageFile(high, new Size(300, 200), PixelFormat.Format24bppRgb, ImageFormat.Jpeg, 100, false);
            }
            using (Bitmap bitmap = new Bitmap(high))
            {
                Assert.True(bitmap.RawFormat.Equals(ImageFormat.Jpeg));
                Assert.Equal(new Size(300, 200), bitmap.Size);
            }
            Assert.True(new FileInfo(high).Length > 3 * new FileInfo(low).Length);
        }

        [Fact]
        public void RenderToBitmapGrayScaleDrawsTheBarsInGray()
        {
            using (Form form = new Form())
            using (Bitmap bitmap = new Bitmap(400, 300, PixelFormat.Format24bppRgb))
            {
                ChartControlTests.ShownBarChart(form).ImageExport.RenderToBitmapGrayScale(bitmap);

                for (int x = 0; x < bitmap.Width; x += 7)
                    for (int y = 0; y < bitmap.Height; y += 7)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        Assert.True(c.R == c.G && c.G == c.B);
                    }
                // blue has the gray level 0.114 * 255
                ChartControlTests.AssertBars(bitmap, Color.FromArgb(29, 29, 29));
            }
        }

        [Fact]
        public void CopyToClipboardPutsThePictureOfTheControlOnTheClipboard()
        {
            using (Form form = new Form())
            {
                ChartControlTests.ShownBarChart(form).ImageExport.CopyToClipboard(PixelFormat.Format24bppRgb, false);
            }
            using (Bitmap bitmap = (Bitmap)Clipboard.GetDataObject().GetData(typeof(Bitmap)))
            {
                Assert.Equal(new Size(400, 300), bitmap.Size);
                ChartControlTests.AssertBars(bitmap, Color.Blue);
            }
        }

        [Fact]
        public void SaveToSVGFileWritesTheDocumentPlainOrGzipCompressed()
        {
            string plain = TempFile(".svg"), compressed = TempFile(".svgz");
            using (Form form = new Form())
            {
                ImageExport imageExport = ChartControlTests.ShownBarChart(form).ImageExport;
                imageExport.SaveToSVGFile(plain, new Size(300, 200), false, new SVGRenderSettings());
                imageExport.SaveToSVGFile(compressed, new Size(300, 200), true, new SVGRenderSettings());
            }
            string document = File.ReadAllText(plain);
            Assert.Contains("<svg", document);
            Assert.Contains("width=\"300\" height=\"200\"", document);
            using (GZipStream stream = new GZipStream(File.OpenRead(compressed), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(stream))
            {
                Assert.Equal(document, reader.ReadToEnd());
            }
        }

        [Fact]
        public void RenderToHBitmapSetsTheHandle()
        {
            int hBitmap = 0;
            using (Form form = new Form())
            {
                ChartControlTests.ShownBarChart(form).ImageExport.RenderToHBitmap(200, 100, 24, ref hBitmap);
            }
            Assert.NotEqual(0, hBitmap);
            Assert.NotEqual(1, hBitmap);
        }

        [Fact]
        public void RenderToHBitmapRefusesOtherDepths()
        {
            int hBitmap = 0;
            using (Form form = new Form())
            {
                ImageExport imageExport = ChartControlTests.ShownBarChart(form).ImageExport;
                ArgumentException e = Assert.Throws<ArgumentException>(() => imageExport.RenderToHBitmap(200, 100, 12, ref hBitmap));
                Assert.Equal("nBitsPerPixel", e.ParamName);
            }
            Assert.Equal(1, hBitmap);
        }

        // The user picks PNG and 200 x 0, saves (the message box tells of the zero height), types
        // 150 and saves again.
        [Fact]
        public void ToolbarExportButtonSavesTheFormatAndSizeTheUserPicks()
        {
            string file = TempFile(".png");
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                ChartToolbarControl toolbar = new ChartToolbarControl();
                toolbar.ChartControl = chartControl;
                toolbar.ButtonsConfig.Add(ChartToolbarButtons.ImageExport);
                form.Controls.Add(toolbar);

                Action<Form> saveAs = delegate(Form dialog)
                {
                    Dialogs.Find<ComboBox>(dialog, delegate(ComboBox c) { return c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown; }).Text = file;
                    Dialogs.Press(dialog, "Save");
                };
                Dialogs.Drive(() => toolbar.OnToolbarButtonClicked(toolbar.Buttons[0], EventArgs.Empty),
                    delegate(Form dialog)
                    {
                        Dialogs.Find<ComboBox>(dialog, c => c.Name == "ImageFormatComboBox").SelectedIndex = 6;
                        Dialogs.Find<CheckBox>(dialog, c => c.Name == "UseControlDimensionsCheckBox").Checked = false;
                        NumericUpDown height = Dialogs.Find<NumericUpDown>(dialog, n => n.Name == "HeightUpDown");
                        Dialogs.Find<NumericUpDown>(dialog, n => n.Name == "WidthUpDown").Value = 200;
                        height.Value = 0;
                        Dialogs.Press(dialog, "Save to File...");
                        height.Value = 150;
                        Dialogs.Press(dialog, "Save to File...");
                        Dialogs.Press(dialog, "Close");
                    },
                    saveAs,
                    delegate(Form message) { Dialogs.Press(message, "OK"); },
                    saveAs);
            }
            using (Bitmap bitmap = new Bitmap(file))
            {
                Assert.True(bitmap.RawFormat.Equals(ImageFormat.Png));
                Assert.Equal(new Size(200, 150), bitmap.Size);
            }
        }

        [Fact]
        public void TypeEditorDialogCopiesAGrayPictureToTheClipboard()
        {
            using (Form form = new Form())
            {
                ImageExport imageExport = ChartControlTests.ShownBarChart(form).ImageExport;
                UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetEditor(imageExport, typeof(UITypeEditor));
                object result = null;

                Dialogs.Drive(() => result = editor.EditValue(null, null, imageExport), delegate(Form dialog)
                {
                    Dialogs.Find<CheckBox>(dialog, c => c.Name == "RenderGrayScaleCheckBox").Checked = true;
                    Dialogs.Press(dialog, "Copy to clipboard");
                    Dialogs.Press(dialog, "Close");
                });

                Assert.Same(imageExport, result);
            }
            using (Bitmap bitmap = (Bitmap)Clipboard.GetDataObject().GetData(typeof(Bitmap)))
            {
                Assert.Equal(new Size(400, 300), bitmap.Size);
                ChartControlTests.AssertBars(bitmap, Color.FromArgb(29, 29, 29));
            }
        }
    }
}
