namespace Program.Tests
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using Xceed.Chart;
    using Xceed.Chart.Core;
    using Xceed.Chart.GraphicsCore;
    using Xceed.Chart.Standard;
    using Xceed.Chart.Utilities;
    using Xunit;

    // Axes, legends, labels, watermarks, background, the view and the settings, as a chart control draws them.
    public class ChartPartsTests
    {
        static BarSeries AddBars(Chart chart, Color color, params double[] values)
        {
            BarSeries bar = SeriesTests.Add<BarSeries>(chart, SeriesType.Bar, values);
            bar.BarFillEffect.SetSolidColor(color);
            return bar;
        }

        // The label texts of the axis' last render: its displayed major (or minor) ticks in its value formatting.
        static List<string> TickTexts(Axis axis, bool bMajor)
        {
            FieldInfo field = typeof(Axis).GetField(bMajor ? "m_arrDisplayedMajorTicks" : "m_arrDisplayedMinorTicks", BindingFlags.NonPublic | BindingFlags.Instance);
            List<string> texts = new List<string>();
            foreach (object tick in (IList)field.GetValue(axis))
                texts.Add(axis.ValueFormatting.FormatValue(Convert.ToDouble(tick)));
            return texts;
        }

        // The rows (top to bottom) in which the colour shows.
        static List<int> Rows(Bitmap bitmap, Color color)
        {
            List<int> rows = new List<int>();
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb()) { rows.Add(y); break; }
            return rows;
        }

        [Fact]
        public void NumericAxisLabelsTheRoundTicksOfTheValuesAndItsMinorTicks()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                AddBars(chartControl.Charts[0], Color.Blue, 12, 20, 7, 16, 25);
                Axis axis = chartControl.Charts[0].Axis(StandardAxis.PrimaryY);
                axis.NumericScale.MinorTickCount = 1;
                ChartControlTests.Render(chartControl).Dispose();

                Assert.Equal(new[] { "0", "5", "10", "15", "20", "25" }, TickTexts(axis, true));
                Assert.Equal(new[] { "2.5", "7.5", "12.5", "17.5", "22.5" }, TickTexts(axis, false).ConvertAll(s => s.Replace(',', '.')));
            }
        }

        [Fact]
        public void LogarithmicAxisTicksThePowersOfItsBase()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                LineSeries line = (LineSeries)chartControl.Charts[0].Series.Add(SeriesType.Line);
                line.Values.AddRange(new double[] { 1, 10, 100, 5000 });
                Axis axis = chartControl.Charts[0].Axis(StandardAxis.PrimaryY);
                axis.ScaleMode = AxisScaleMode.Logarithmic;
                axis.LogarithmicScale.MajorTickMode = MajorTickModeLogarithmic.PowCustomStep;
                ChartControlTests.Render(chartControl).Dispose();

                Assert.Equal(new[] { "1", "10", "100", "1000", "10000" }, TickTexts(axis, true));
            }
        }

        [Fact]
        public void DateTimeAxisLabelsItsStepsAsDates()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                LineSeries line = (LineSeries)chartControl.Charts[0].Series.Add(SeriesType.Line);
                line.Values.AddRange(new double[] { 1, 3, 2 });
                line.UseXValues = true;
                foreach (int nDay in new[] { 1, 8, 15 })
                    line.XValues.Add(new DateTime(2024, 1, nDay).ToOADate());
                Axis axis = chartControl.Charts[0].Axis(StandardAxis.PrimaryX);
                axis.ScaleMode = AxisScaleMode.DateTime;
                axis.DateTimeScale.MajorTickMode = MajorTickModeDateTime.CustomStep;
                axis.DateTimeScale.CustomStep = TimeSpan.FromDays(7);
                axis.ValueFormatting.Format = ValueFormat.DateTime;
                axis.ValueFormatting.CustomFormat = "yyyy-MM-dd";
                ChartControlTests.Render(chartControl).Dispose();

                Assert.Equal(new[] { "2024-01-01", "2024-01-08", "2024-01-15" }, TickTexts(axis, true));
            }
        }

        [Fact]
        public void SeriesInDepthRowsGetADepthTickEachAndAllShowOnTheValueAxis()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                AddBars(chartControl.Charts[0], Color.Blue, 12, 20, 7);
                AddBars(chartControl.Charts[0], Color.Red, 2, 10, 17).MultiBarMode = MultiBarMode.Series;
                ChartControlTests.Render(chartControl).Dispose();

                List<string> values = TickTexts(chartControl.Charts[0].Axis(StandardAxis.PrimaryY), true);
                Assert.Equal("20", values[values.Count - 1]);
                Assert.Equal(3, TickTexts(chartControl.Charts[0].Axis(StandardAxis.Depth), true).Count);
            }
        }

        [Fact]
        public void BackWallFillsThePlotArea()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                AddBars(chartControl.Charts[0], Color.Blue, 10, 20);
                chartControl.Charts[0].Wall(ChartWallType.Back).FillEffect.SetSolidColor(Color.Lime);

                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                {
                    List<int> wall = Rows(bitmap, Color.Lime), bar = Rows(bitmap, Color.Blue);
                    Assert.InRange(wall[0] - bar[0], -2, 2);
                    Assert.InRange(wall[wall.Count - 1] - bar[bar.Count - 1], -2, 2);
                }
            }
        }

        [Fact]
        public void StripeAndConstLineSitAtTheirValuesOfTheAxis()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                AddBars(chartControl.Charts[0], Color.Blue, 20);
                Axis axis = chartControl.Charts[0].Axis(StandardAxis.PrimaryY);
                axis.Stripes.Add(0, 5).FillEffect.SetSolidColor(Color.Lime);
                AxisConstLine constLine = axis.ConstLines.Add();
                constLine.Value = 15;
                constLine.LineProperties.Color = Color.Magenta;
                constLine.LineProperties.Width = 3;

                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                {
                    List<int> bar = Rows(bitmap, Color.Blue), stripe = Rows(bitmap, Color.Lime), line = Rows(bitmap, Color.Magenta);
                    float fUnit = (bar[bar.Count - 1] - bar[0]) / 20f;
                    Assert.InRange(stripe.Count / fUnit, 4.5, 5.5);
                    Assert.InRange((bar[bar.Count - 1] - line[1]) / fUnit, 14, 16);
                }
            }
        }

        [Fact]
        public void CustomLabelIsDrawnAtItsValue()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                AddBars(chartControl.Charts[0], Color.Blue, 20);
                AxisLabel label = chartControl.Charts[0].Axis(StandardAxis.PrimaryY).CustomLabels.Add();
                label.Value = 10;
                label.Text = "Target";
                label.TextProps.FillEffect.SetSolidColor(Color.Red);
                label.TextProps.Font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold);

                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                {
                    List<int> bar = Rows(bitmap, Color.Blue), text = Rows(bitmap, Color.Red);
                    float fMiddle = (text[0] + text[text.Count - 1]) / 2f;
                    Assert.InRange((bar[bar.Count - 1] - fMiddle) / ((bar[bar.Count - 1] - bar[0]) / 20f), 8, 12);
                }
            }
        }

        [Fact]
        public void HorizontalChartStyleDrawsTheBarsAlongTheWidth()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                chartControl.Charts[0].PredefinedChartStyle = PredefinedChartStyle.HorizontalLeft;
                AddBars(chartControl.Charts[0], Color.Blue, 10, 20, 40);

                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                {
                    bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    ChartControlTests.AssertBars(bitmap, Color.Blue, 0.05);
                }
            }
        }

        [Fact]
        public void SeveralChartsDrawSideBySideAndShareTheLegend()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                chartControl.Charts[0].Margins = new RectangleF(5, 10, 40, 80);
                AddBars(chartControl.Charts[0], Color.Red, 10, 20, 40).Name = "Left";
                Chart second = chartControl.Charts.Add();
                second.Margins = new RectangleF(55, 10, 40, 80);
                AddBars(second, Color.Blue, 30, 10).Name = "Right";
                chartControl.Legends[0].Mode = LegendMode.Automatic;
                chartControl.Legends[0].SetPredefinedLegendStyle(PredefinedLegendStyle.Bottom);

                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                {
                    ChartControlTests.AssertBars(bitmap, Color.Red, 0.05);
                    List<int> blue = ChartControlTests.BarHeights(bitmap, Color.Blue);
                    Assert.Equal(2, blue.Count);
                    Assert.InRange(blue[0] / (double)blue[1], 2.8, 3.2);
                }
                List<string> texts = new List<string>();
                foreach (LegendDataItem item in chartControl.Legends[0].Data.Items)
                    texts.Add(item.Text);
                Assert.Equal(new[] { "Left", "Right" }, texts);
            }
        }

        [Fact]
        public void LegendsListTheSeriesTheirDataPointsAndManualItems()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                chartControl.Legends[0].Mode = LegendMode.Automatic;
                AddBars(chartControl.Charts[0], Color.Blue, 10, 20).Name = "Sales";
                LineSeries line = (LineSeries)chartControl.Charts[0].Series.Add(SeriesType.Line);
                line.Values.AddRange(new double[] { 15, 25 });
                line.Legend.Mode = SeriesLegendMode.DataPoints;
                line.Legend.Format = "<value>";
                line.Values.ValueFormatting.Format = ValueFormat.General;
                Legend manual = chartControl.Legends.Add();
                manual.Mode = LegendMode.Manual;
                LegendDataItem manualItem = new LegendDataItem();
                manualItem.Text = "Note";
                manual.Data.Items.Add(manualItem);
                ChartControlTests.Render(chartControl).Dispose();

                List<string> texts = new List<string>();
                foreach (Legend legend in chartControl.Legends)
                    foreach (LegendDataItem item in legend.Data.Items)
                        texts.Add(item.Text);
                Assert.Equal(new[] { "Sales", "15", "25", "Note" }, texts);
                Assert.True(chartControl.Legends[0].GetRectangle().Right <= 400);
            }
        }

        [Fact]
        public void HeaderIsDrawnAtTheTopAndFooterAtTheBottom()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                AddBars(chartControl.Charts[0], Color.Blue, 10);
                Font font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold);
                ChartLabel header = chartControl.Labels.AddHeader("Header");
                header.TextProps.FillEffect.SetSolidColor(Color.Red);
                header.TextProps.Font = font;
                ChartLabel footer = chartControl.Labels.AddFooter("Footer");
                footer.TextProps.FillEffect.SetSolidColor(Color.Lime);
                footer.TextProps.Font = font;

                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                {
                    List<int> top = Rows(bitmap, Color.Red), bottom = Rows(bitmap, Color.Lime);
                    Assert.InRange(top[0], 5, 40);
                    Assert.True(top[top.Count - 1] < 45);
                    Assert.InRange(bottom[bottom.Count - 1], 260, 295);
                }
            }
        }

        [Fact]
        public void WatermarkBehindIsCoveredByTheChartAndInFrontIsNot()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                AddBars(chartControl.Charts[0], Color.Blue, 10);
                Bitmap image = new Bitmap(20, 20);
                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.Lime);
                Watermark watermark = new Watermark();
                watermark.Image = image;
                chartControl.Watermarks.Add(watermark);

                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                    Assert.Empty(Rows(bitmap, Color.Lime));

                watermark.Foreground = true;
                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                    Assert.NotEmpty(Rows(bitmap, Color.Lime));
            }
        }

        [Fact]
        public void BackgroundFillsTheCornersAndTheFrameEdgesThem()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                AddBars(chartControl.Charts[0], Color.Blue, 10);
                chartControl.Background.FillEffect.SetSolidColor(Color.LightYellow);
                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                    Assert.Equal(Color.LightYellow.ToArgb(), bitmap.GetPixel(1, 298).ToArgb());

                chartControl.Background.FrameType = FrameType.StandardFrame;
                chartControl.Background.StandardFrame.SetPredefinedFrameStyle(PredefinedStandardFrame.SingleFixed);
                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                    Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(0, 298).ToArgb());
            }
        }

        // Pixels that blend the blue line into the white wall (only an antialiased line has them).
        static int BlendedBluePixels(Bitmap bitmap)
        {
            int nCount = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Color c = bitmap.GetPixel(x, y);
                    if (c.B == 255 && c.R == c.G && c.R > 0 && c.R < 255)
                        nCount++;
                }
            return nCount;
        }

        [Fact]
        public void SettingsTakeEffectOnTheGdiDrawing()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                LineSeries line = (LineSeries)chartControl.Charts[0].Series.Add(SeriesType.Line);
                line.Values.AddRange(new double[] { 10, 30, 15 });
                line.LineBorder.Color = Color.Blue;
                line.DataLabels.Mode = DataLabelsMode.None;
                form.Show();

                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                    Assert.NotEqual(0, BlendedBluePixels(bitmap));
                chartControl.Settings.EnableAntialiasing = false;
                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                    Assert.Equal(0, BlendedBluePixels(bitmap));

                chartControl.Settings.TransparentBackground = true;
                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                    Assert.Equal(0, bitmap.GetPixel(0, 0).A);

                chartControl.Settings.RenderSurface = TargetRenderSurface.Window;
                using (Bitmap bitmap = new Bitmap(400, 300))
                {
                    chartControl.DrawToBitmap(bitmap, new Rectangle(0, 0, 400, 300));
                    Assert.NotEmpty(Rows(bitmap, Color.Blue));
                }
            }
        }
    }
}
