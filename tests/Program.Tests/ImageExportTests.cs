namespace Program.Tests
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Imaging;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Windows.Forms;
    using Xceed.Chart;
    using Xceed.Chart.Core;
    using Xceed.Chart.GraphicsCore.SVG;
    using Xunit;

    public class ImageExportTests
    {
        // A shown 400x300 chart control of three blue bars (10, 20, 40).
        static ChartControl ShowChart(Form form)
        {
            ChartControl chartControl = new ChartControl();
            chartControl.Size = new Size(400, 300);
            form.Controls.Add(chartControl);
            form.ClientSize = new Size(400, 300);
            BarSeries bar = (BarSeries)chartControl.Charts[0].Series.Add(SeriesType.Bar);
            bar.Values.AddRange(new double[] { 10, 20, 40 });
            bar.BarFillEffect.SetSolidColor(Color.Blue);
            form.Show();
            Application.DoEvents();
            return chartControl;
        }

        static void AssertBars(Bitmap bitmap, Color color)
        {
            var heights = ChartControlTests.BarHeights(bitmap, color);
            Assert.Equal(3, heights.Count);
            Assert.InRange(heights[1] - 2 * heights[0], -2, 2);
            Assert.InRange(heights[2] - 4 * heights[0], -3, 3);
        }

        static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
        }

        // Runs open() and, on timer ticks inside the modal dialogs it shows, each step in turn (a step
        // that returns false is tried again on the next tick). A step that opens a modal dialog is
        // started from the message queue so that the ticks go on inside it. After 20 s the dialogs
        // still open are closed.
        static void Drive(Action open, params Func<bool>[] steps)
        {
            int nStep = 0, nTick = 0;
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    if (nStep < steps.Length && steps[nStep]())
                        nStep++;
                    if (++nTick > 400)
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                            form.Close();
                };
                timer.Start();
                open();
            }
            Assert.Equal(steps.Length, nStep);
        }

        static Form OpenForm(string typeName)
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == typeName && f.Visible);
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static Func<bool> Click(string formType, string buttonText)
        {
            return () =>
            {
                Form form = OpenForm(formType);
                Button button = form == null ? null : AllControls(form).OfType<Button>().FirstOrDefault(b => b.Text == buttonText && b.Visible);
                if (button == null)
                    return false;
                form.BeginInvoke((Action)button.PerformClick);
                return true;
            };
        }

        static System.Collections.Generic.IEnumerable<Control> AllControls(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        // Mono's save file dialog: types the name and presses Save.
        static Func<bool> SaveAs(string fileName)
        {
            return () =>
            {
                Form form = OpenForm("DialogForm");
                if (form == null)
                    return false;
                AllControls(form).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                return Click("DialogForm", "Save")();
            };
        }

        [Fact]
        public void SaveToImageFileWritesAPngOfTheControlSize()
        {
            string file = TempFile(".png");
            using (Form form = new Form())
            {
                ShowChart(form).ImageExport.SaveToImageFile(file, PixelFormat.Format24bppRgb, ImageFormat.Png, 0, false);
            }
            using (Bitmap bitmap = new Bitmap(file))
            {
                Assert.True(bitmap.RawFormat.Equals(ImageFormat.Png));
                Assert.Equal(new Size(400, 300), bitmap.Size);
                AssertBars(bitmap, Color.Blue);
            }
        }

        [Fact]
        public void SaveToImageFileWritesAJpegOfTheGivenSizeAtItsQuality()
        {
            string low = TempFile(".jpg"), high = TempFile(".jpg");
            using (Form form = new Form())
            {
                ImageExport imageExport = ShowChart(form).ImageExport;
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
                ShowChart(form).ImageExport.RenderToBitmapGrayScale(bitmap);

                for (int x = 0; x < bitmap.Width; x += 7)
                    for (int y = 0; y < bitmap.Height; y += 7)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        Assert.True(c.R == c.G && c.G == c.B);
                    }
                // blue has the gray level 0.114 * 255
                AssertBars(bitmap, Color.FromArgb(29, 29, 29));
            }
        }

        [Fact]
        public void CopyToClipboardPutsThePictureOfTheControlOnTheClipboard()
        {
            using (Form form = new Form())
            {
                ShowChart(form).ImageExport.CopyToClipboard(PixelFormat.Format24bppRgb, false);
            }
            using (Bitmap bitmap = (Bitmap)Clipboard.GetDataObject().GetData(typeof(Bitmap)))
            {
                Assert.Equal(new Size(400, 300), bitmap.Size);
                AssertBars(bitmap, Color.Blue);
            }
        }

        [Fact]
        public void SaveToSVGFileWritesTheDocumentPlainOrGzipCompressed()
        {
            string plain = TempFile(".svg"), compressed = TempFile(".svgz");
            using (Form form = new Form())
            {
                ImageExport imageExport = ShowChart(form).ImageExport;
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
                ShowChart(form).ImageExport.RenderToHBitmap(200, 100, 24, ref hBitmap);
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
                ImageExport imageExport = ShowChart(form).ImageExport;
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
            bool bMessageShown = false;
            using (Form form = new Form())
            {
                ChartControl chartControl = ShowChart(form);
                ChartToolbarControl toolbar = new ChartToolbarControl();
                toolbar.ChartControl = chartControl;
                toolbar.ButtonsConfig.Add(ChartToolbarButtons.ImageExport);
                form.Controls.Add(toolbar);

                Drive(() => toolbar.OnToolbarButtonClicked(toolbar.Buttons[0], EventArgs.Empty),
                    () =>
                    {
                        Form dialog = OpenForm("ImageExportDialog");
                        if (dialog == null)
                            return false;
                        Find<ComboBox>(dialog, "ImageFormatComboBox").SelectedIndex = 6;
                        Find<CheckBox>(dialog, "UseControlDimensionsCheckBox").Checked = false;
                        Find<NumericUpDown>(dialog, "WidthUpDown").Value = 200;
                        Find<NumericUpDown>(dialog, "HeightUpDown").Value = 0;
                        return true;
                    },
                    Click("ImageExportDialog", "Save to File..."),
                    SaveAs(file),
                    () =>
                    {
                        bMessageShown = Click("MessageBoxForm", "OK")();
                        return bMessageShown;
                    },
                    () =>
                    {
                        if (OpenForm("MessageBoxForm") != null)
                            return false;
                        Find<NumericUpDown>(OpenForm("ImageExportDialog"), "HeightUpDown").Value = 150;
                        return true;
                    },
                    Click("ImageExportDialog", "Save to File..."),
                    SaveAs(file),
                    () => File.Exists(file) && Click("ImageExportDialog", "Close")());
            }
            Assert.True(bMessageShown);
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
                ImageExport imageExport = ShowChart(form).ImageExport;
                UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetEditor(imageExport, typeof(UITypeEditor));
                object result = null;

                Drive(() => result = editor.EditValue(null, null, imageExport),
                    () =>
                    {
                        Form dialog = OpenForm("ImageExportDialog");
                        if (dialog == null)
                            return false;
                        Find<CheckBox>(dialog, "RenderGrayScaleCheckBox").Checked = true;
                        return true;
                    },
                    Click("ImageExportDialog", "Copy to clipboard"),
                    Click("ImageExportDialog", "Close"));

                Assert.Same(imageExport, result);
            }
            using (Bitmap bitmap = (Bitmap)Clipboard.GetDataObject().GetData(typeof(Bitmap)))
            {
                Assert.Equal(new Size(400, 300), bitmap.Size);
                AssertBars(bitmap, Color.FromArgb(29, 29, 29));
            }
        }
    }
}
