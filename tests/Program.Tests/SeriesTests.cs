namespace Program.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Xceed.Chart;
    using Xceed.Chart.Core;
    using Xceed.Chart.GraphicsCore;
    using Xceed.Chart.Standard;
    using Xceed.Chart.Utilities;
    using Xunit;

    public class SeriesTests
    {
        // A series of the type with the values, without data labels.
        internal static T Add<T>(Chart chart, SeriesType type, params double[] values) where T : Series
        {
            T series = (T)chart.Series.Add(type);
            series.Values.AddRange(values);
            series.DataLabels.Mode = DataLabelsMode.None;
            return series;
        }

        // The bounds of each run of adjacent columns that hold the colour, left to right.
        static List<Rectangle> Runs(Bitmap bitmap, Color color)
        {
            List<Rectangle> runs = new List<Rectangle>();
            Rectangle run = Rectangle.Empty;
            for (int x = 0; x <= bitmap.Width; x++)
            {
                int nTop = -1, nBottom = -1;
                for (int y = 0; x < bitmap.Width && y < bitmap.Height; y++)
                {
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                    {
                        nTop = nTop < 0 ? y : nTop;
                        nBottom = y;
                    }
                }
                if (nTop >= 0)
                    run = run.IsEmpty ? Rectangle.FromLTRB(x, nTop, x + 1, nBottom + 1)
                        : Rectangle.FromLTRB(run.Left, Math.Min(run.Top, nTop), x + 1, Math.Max(run.Bottom, nBottom + 1));
                else if (!run.IsEmpty)
                {
                    runs.Add(run);
                    run = Rectangle.Empty;
                }
            }
            return runs;
        }

        static int Count(Bitmap bitmap, Color color, Rectangle rect)
        {
            int nCount = 0;
            for (int x = rect.Left; x < rect.Right; x++)
                for (int y = rect.Top; y < rect.Bottom; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                        nCount++;
            return nCount;
        }

        // The height of a bar that the colour fills below its one-pixel outline.
        static int Height(Rectangle rect)
        {
            return rect.Height + 1;
        }

        static float CenterY(Rectangle rect)
        {
            return (rect.Top + rect.Bottom) / 2f;
        }

        [Fact]
        public void PyramidBarsRiseToTheirValuesAsTriangles()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            BarSeries bar = Add<BarSeries>(chartControl.Charts[0], SeriesType.Bar, 10, 20, 40);
            bar.BarStyle = BarStyle.Pyramid;
            bar.BarFillEffect.SetSolidColor(Color.Blue);

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                List<Rectangle> bars = Runs(bitmap, Color.Blue);
                Assert.Equal(3, bars.Count);
                Assert.InRange(Height(bars[2]) - 4 * Height(bars[0]), -2, 2);
                foreach (Rectangle rect in bars)
                    Assert.InRange(Count(bitmap, Color.Blue, rect) / (double)(rect.Width * rect.Height), 0.4, 0.6);
            }
        }

        [Fact]
        public void ClusteredBarsStandSideBySideInTheirCategory()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            Add<BarSeries>(chartControl.Charts[0], SeriesType.Bar, 10, 20, 40).BarFillEffect.SetSolidColor(Color.Blue);
            BarSeries red = Add<BarSeries>(chartControl.Charts[0], SeriesType.Bar, 40, 20, 10);
            red.BarFillEffect.SetSolidColor(Color.Red);
            red.MultiBarMode = MultiBarMode.Clustered;

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                List<Rectangle> blue = Runs(bitmap, Color.Blue), reds = Runs(bitmap, Color.Red);
                Assert.Equal(3, blue.Count);
                Assert.Equal(3, reds.Count);
                for (int i = 0; i < 3; i++)
                {
                    Assert.InRange(reds[i].Left - blue[i].Right, 0, 2);
                    Assert.Equal(blue[i].Bottom, reds[i].Bottom);
                }
                Assert.InRange(Height(reds[0]) - 4 * Height(blue[0]), -2, 2);
                Assert.Equal(blue[1].Height, reds[1].Height);
            }
        }

        [Fact]
        public void StackedBarsStandOnTheBarsBelow()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            Add<BarSeries>(chartControl.Charts[0], SeriesType.Bar, 10, 20, 40).BarFillEffect.SetSolidColor(Color.Blue);
            BarSeries red = Add<BarSeries>(chartControl.Charts[0], SeriesType.Bar, 30, 20, 10);
            red.BarFillEffect.SetSolidColor(Color.Red);
            red.MultiBarMode = MultiBarMode.Stacked;

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                List<Rectangle> blue = Runs(bitmap, Color.Blue), reds = Runs(bitmap, Color.Red);
                Assert.Equal(3, reds.Count);
                for (int i = 0; i < 3; i++)
                {
                    Assert.InRange(blue[i].Top - reds[i].Bottom, 0, 2);
                    Assert.Equal(blue[i].Left, reds[i].Left);
                }
                Assert.InRange(Height(reds[0]) - 3 * Height(blue[0]), -2, 2);
                Assert.InRange(reds[0].Top - reds[1].Top, -1, 1);
                Assert.InRange(reds[1].Top - reds[2].Top - Height(blue[0]), -1, 1);
            }
        }

        [Fact]
        public void StackedPercentBarsFillTheAxisToItsTop()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            Add<BarSeries>(chartControl.Charts[0], SeriesType.Bar, 10, 20, 40).BarFillEffect.SetSolidColor(Color.Blue);
            BarSeries red = Add<BarSeries>(chartControl.Charts[0], SeriesType.Bar, 30, 20, 10);
            red.BarFillEffect.SetSolidColor(Color.Red);
            red.MultiBarMode = MultiBarMode.StackedPercent;

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                List<Rectangle> blue = Runs(bitmap, Color.Blue), reds = Runs(bitmap, Color.Red);
                double[] shares = { 0.25, 0.5, 0.8 };
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(reds[0].Top, reds[i].Top);
                    double total = blue[i].Bottom - reds[i].Top;
                    Assert.InRange(Height(blue[i]) / total, shares[i] - 0.02, shares[i] + 0.02);
                }
            }
        }

        // Two lines with blue and red markers, the red one in the mode, rendered.
        static Bitmap RenderMarkedLines(MultiLineMode mode, double[] blueValues, double[] redValues)
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            LineSeries blue = Add<LineSeries>(chartControl.Charts[0], SeriesType.Line, blueValues);
            LineSeries red = Add<LineSeries>(chartControl.Charts[0], SeriesType.Line, redValues);
            red.MultiLineMode = mode;
            blue.Markers.Visible = red.Markers.Visible = true;
            blue.Markers.FillEffect.SetSolidColor(Color.Blue);
            red.Markers.FillEffect.SetSolidColor(Color.Red);
            return ChartControlTests.Render(chartControl);
        }

        // The markers of two lines, blue (10, 20, 40) and red (30, 20, 10) in the mode, sit at the expected
        // values of the vertical axis.
        static void AssertLineMarkers(MultiLineMode mode, double[] blueValues, double[] redValues)
        {
            using (Bitmap bitmap = RenderMarkedLines(mode, new double[] { 10, 20, 40 }, new double[] { 30, 20, 10 }))
            {
                List<Rectangle> blues = Runs(bitmap, Color.Blue), reds = Runs(bitmap, Color.Red);
                Assert.Equal(3, reds.Count);
                // The pixels per unit from the first and last blue markers.
                double scale = (CenterY(blues[0]) - CenterY(blues[2])) / (blueValues[2] - blueValues[0]);
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(blues[i].Left, reds[i].Left);
                    double blueY = (blueValues[i] - blueValues[0]) * scale, redY = (redValues[i] - blueValues[0]) * scale;
                    Assert.InRange(CenterY(blues[0]) - CenterY(blues[i]), blueY - 1.5, blueY + 1.5);
                    Assert.InRange(CenterY(blues[0]) - CenterY(reds[i]), redY - 1.5, redY + 1.5);
                }
            }
        }

        [Fact]
        public void SeriesModeLinesEachSitAtTheirOwnValues()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            LineSeries blue = Add<LineSeries>(chartControl.Charts[0], SeriesType.Line, 200, 300, 10);
            LineSeries red = Add<LineSeries>(chartControl.Charts[0], SeriesType.Line, 100, 110, 120);
            blue.Markers.Visible = red.Markers.Visible = true;
            blue.Markers.FillEffect.SetSolidColor(Color.Blue);
            red.Markers.FillEffect.SetSolidColor(Color.Red);

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                List<Rectangle> blues = Runs(bitmap, Color.Blue), reds = Runs(bitmap, Color.Red);
                Assert.Equal(3, blues.Count);
                Assert.Equal(3, reds.Count);
                // the pixels per unit from the blue markers at 200 and 300
                double scale = (CenterY(blues[0]) - CenterY(blues[1])) / 100;
                for (int i = 0; i < 3; i++)
                    Assert.InRange(CenterY(reds[i]) - CenterY(blues[0]), (100 - 10 * i) * scale - 1.5, (100 - 10 * i) * scale + 1.5);
            }
        }

        [Fact]
        public void StackedLineMarkersSitAtTheSumOfTheValues()
        {
            AssertLineMarkers(MultiLineMode.Stacked, new double[] { 10, 20, 40 }, new double[] { 40, 40, 50 });
        }

        [Fact]
        public void StackedPercentLinesSitAtTheirShareOfTheSum()
        {
            AssertLineMarkers(MultiLineMode.StackedPercent, new double[] { 0.25, 0.5, 0.8 }, new double[] { 1, 1, 1 });

            // Where all values are zero the markers sit at zero, below the others.
            using (Bitmap bitmap = RenderMarkedLines(MultiLineMode.StackedPercent, new double[] { 10, 0, 40 }, new double[] { 30, 0, 10 }))
            {
                List<Rectangle> reds = Runs(bitmap, Color.Red);
                Assert.Equal(3, reds.Count);
                Assert.True(CenterY(reds[1]) > CenterY(Runs(bitmap, Color.Blue)[0]));
            }
        }

        [Fact]
        public void StackedAreasRiseFromTheAreaBelowToTheSum()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            Add<AreaSeries>(chartControl.Charts[0], SeriesType.Area, 10, 40).AreaFillEffect.SetSolidColor(Color.Blue);
            AreaSeries red = Add<AreaSeries>(chartControl.Charts[0], SeriesType.Area, 30, 10);
            red.AreaFillEffect.SetSolidColor(Color.Red);
            red.MultiAreaMode = MultiAreaMode.Stacked;

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                Rectangle blue = Runs(bitmap, Color.Blue)[0], reds = Runs(bitmap, Color.Red)[0];
                Assert.Equal(blue.Left, reds.Left);
                // At the first point blue rises 10 and red 30 on it; at the last blue 40 and red 10.
                int[] first = { Count(bitmap, Color.Blue, new Rectangle(blue.Left + 1, 0, 1, 300)), Count(bitmap, Color.Red, new Rectangle(blue.Left + 1, 0, 1, 300)) };
                int[] last = { Count(bitmap, Color.Blue, new Rectangle(blue.Right - 2, 0, 1, 300)), Count(bitmap, Color.Red, new Rectangle(blue.Right - 2, 0, 1, 300)) };
                Assert.InRange(first[1] - 3 * first[0], -4, 4);
                Assert.InRange(last[0] - 4 * first[0], -4, 4);
                Assert.InRange(4 * last[1] - last[0], -4, 4);
            }

            // In percent, a category whose values are all zero brings both areas down to zero.
            red.MultiAreaMode = MultiAreaMode.StackedPercent;
            foreach (AreaSeries area in chartControl.Charts[0].Series)
                area.Values.Insert(1, 0.0);
            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                List<Rectangle> blues = Runs(bitmap, Color.Blue);
                Rectangle middle = new Rectangle((blues[0].Left + blues[blues.Count - 1].Right) / 2, 0, 1, bitmap.Height);
                Assert.InRange(Count(bitmap, Color.Blue, middle) + Count(bitmap, Color.Red, middle), 0, 2);
            }
        }

        [Fact]
        public void PieSlicesTakeTheShareOfTheirValuesFromTheBeginAngle()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            PieSeries pie = Add<PieSeries>(chartControl.Charts[0], SeriesType.Pie);
            pie.Appearance.FillMode = AppearanceFillMode.DataPoints;
            Color[] colors = { Color.Blue, Color.Red, Color.Lime };
            for (int i = 0; i < 3; i++)
            {
                FillEffect fillEffect = new FillEffect();
                fillEffect.SetSolidColor(colors[i]);
                pie.Add(10 * (i + 1), "", fillEffect);
            }

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                Rectangle all = new Rectangle(0, 0, 400, 300);
                int[] counts = Array.ConvertAll(colors, color => Count(bitmap, color, all));
                Assert.InRange(counts[1] / (double)counts[0], 1.9, 2.1);
                Assert.InRange(counts[2] / (double)counts[0], 2.85, 3.15);
                // The first slice runs from 0 to 60 degrees counterclockwise, the last one is the lower half.
                Rectangle first = Runs(bitmap, Color.Blue)[0], last = Runs(bitmap, Color.Lime)[0];
                Assert.InRange(first.Right - last.Right, -1, 1);
                Assert.InRange(first.Bottom - last.Top, -2, 2);
                Assert.InRange(first.Height / (double)last.Height, 0.83, 0.9);
            }
        }

        [Fact]
        public void ScatterPointsSitAtTheirXAndYValues()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            chartControl.Charts[0].Axis(StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.Numeric;
            PointSeries point = Add<PointSeries>(chartControl.Charts[0], SeriesType.Point);
            point.UseXValues = true;
            point.InflateMargins = true;
            point.AddXY(10, 1);
            point.AddXY(20, 2);
            point.AddXY(40, 10);
            point.PointFillEffect.SetSolidColor(Color.Blue);

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                List<Rectangle> points = Runs(bitmap, Color.Blue);
                Assert.Equal(3, points.Count);
                Assert.InRange(points[0].Width - points[0].Height, -1, 1);
                float fX0 = points[0].Left, fY0 = CenterY(points[0]);
                Assert.InRange((points[2].Left - fX0) / (points[1].Left - fX0), 8.8, 9.2);
                Assert.InRange((fY0 - CenterY(points[2])) / (fY0 - CenterY(points[1])), 2.9, 3.1);
            }
        }

        [Fact]
        public void BubblesGrowWithTheirSizesFromMinSizeToMaxSize()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            BubbleSeries bubble = Add<BubbleSeries>(chartControl.Charts[0], SeriesType.Bubble);
            bubble.InflateMargins = true;
            bubble.AddBubble(10, 0, 5);
            bubble.AddBubble(20, 1, 10);
            bubble.AddBubble(15, 2, 20);
            bubble.BubbleFillEffect.SetSolidColor(Color.Blue);

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                List<Rectangle> bubbles = Runs(bitmap, Color.Blue);
                Assert.Equal(3, bubbles.Count);
                // Diameters (the fill and its outline) 2.5 (MinSize), 2.5 + 5 / 15 * 10 and 12.5 (MaxSize).
                Assert.InRange((bubbles[2].Width + 2) / (double)(bubbles[0].Width + 2), 4.7, 5.3);
                Assert.InRange((bubbles[1].Width + 2) / (double)(bubbles[0].Width + 2), 2.1, 2.5);
            }
        }

        [Fact]
        public void StockCandlesRunFromOpenToCloseInTheUpOrDownColour()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            StockSeries stock = Add<StockSeries>(chartControl.Charts[0], SeriesType.Stock);
            stock.AddStock(10, 20, 5, 15);
            stock.AddStock(15, 25, 12, 13);
            stock.AddStock(13, 30, 10, 28);
            stock.UpFillEffect.SetSolidColor(Color.Blue);
            stock.DownFillEffect.SetSolidColor(Color.Red);

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                List<Rectangle> up = Runs(bitmap, Color.Blue), down = Runs(bitmap, Color.Red);
                Assert.Equal(2, up.Count);
                Assert.Single(down);
                Assert.True(up[0].Right < down[0].Left && down[0].Right < up[1].Left);
                Assert.InRange(Height(up[1]) - 3 * Height(up[0]), -2, 2);
                // Down from 15 to 13 (outlined in red too), where the first went up from 10 to 15.
                Assert.InRange(down[0].Top - up[0].Top, -1, 1);
                Assert.InRange(5 * down[0].Height - 2 * Height(up[0]), -5, 5);
            }
        }

        [Fact]
        public void HighLowAreaTakesTheColourOfTheHigherSeries()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            HighLowSeries highLow = Add<HighLowSeries>(chartControl.Charts[0], SeriesType.HighLow, 20, 10);
            highLow.LowValues.AddRange(new double[] { 10, 20 });
            highLow.HighFillEffect.SetSolidColor(Color.Blue);
            highLow.LowFillEffect.SetSolidColor(Color.Red);

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                Rectangle high = Runs(bitmap, Color.Blue)[0], low = Runs(bitmap, Color.Red)[0];
                // High over low on the left, low over high on the right; they cross half way.
                Assert.InRange(low.Left - high.Right, 0, 4);
                Rectangle all = new Rectangle(0, 0, 400, 300);
                Assert.InRange(Count(bitmap, Color.Blue, all) / (double)Count(bitmap, Color.Red, all), 0.9, 1.1);
            }
        }

        [Fact]
        public void FloatBarsRunFromTheirBeginToTheirEndValues()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            FloatBarSeries floatBar = Add<FloatBarSeries>(chartControl.Charts[0], SeriesType.FloatBar);
            floatBar.AddFloatBar(5, 10);
            floatBar.AddFloatBar(10, 30);
            floatBar.AddFloatBar(0, 15);
            floatBar.FloatBarFillEffect.SetSolidColor(Color.Blue);

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                List<Rectangle> bars = Runs(bitmap, Color.Blue);
                Assert.Equal(3, bars.Count);
                Assert.InRange(Height(bars[1]) - 4 * Height(bars[0]), -2, 2);
                Assert.InRange(Height(bars[2]) - 3 * Height(bars[0]), -2, 2);
                // The second begins where the first ends; the third begins under the first.
                Assert.InRange(bars[1].Bottom - bars[0].Top, -1, 1);
                Assert.InRange(bars[2].Bottom - bars[0].Bottom - Height(bars[0]), -1, 1);
            }
        }

        // The reddish pixels in the rectangle, moved to the corner of their bounds.
        static HashSet<Point> Ink(Bitmap bitmap, Rectangle rect)
        {
            List<Point> points = new List<Point>();
            for (int x = rect.Left; x < rect.Right; x++)
                for (int y = rect.Top; y < rect.Bottom; y++)
                    if (bitmap.GetPixel(x, y).R - bitmap.GetPixel(x, y).G > 128)
                        points.Add(new Point(x, y));
            int nLeft = points.Min(p => p.X), nTop = points.Min(p => p.Y);
            return new HashSet<Point>(points.Select(p => new Point(p.X - nLeft, p.Y - nTop)));
        }

        [Fact]
        public void DataLabelsShowTheShareOfEachValue()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            BarSeries bar = Add<BarSeries>(chartControl.Charts[0], SeriesType.Bar, 10, 30, 60);
            bar.BarFillEffect.SetSolidColor(Color.Blue);
            bar.DataLabels.Mode = DataLabelsMode.Every;
            bar.DataLabels.Format = "<percent>";
            bar.DataLabels.VertAlign = VertAlign.Top;
            bar.DataLabels.Text.Backplane.Visible = false;
            bar.DataLabels.Text.FillEffect.SetSolidColor(Color.Red);
            bar.PercentValueFormatting.Format = ValueFormat.Percent;

            // The ink of each expected text drawn in the labels' font.
            List<HashSet<Point>> texts = new List<HashSet<Point>>();
            foreach (double share in new double[] { 0.1, 0.3, 0.6 })
            {
                using (Bitmap text = new Bitmap(200, 50))
                using (Graphics graphics = Graphics.FromImage(text))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawString(bar.PercentValueFormatting.FormatValue(share), bar.DataLabels.Text.Font, Brushes.Red, 0, 0);
                    texts.Add(Ink(text, new Rectangle(0, 0, 200, 50)));
                }
            }

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                List<Rectangle> bars = Runs(bitmap, Color.Blue);
                for (int i = 0; i < 3; i++)
                {
                    // The label over the bar is the text that differs least from it.
                    HashSet<Point> label = Ink(bitmap, Rectangle.FromLTRB(bars[i].Left, 0, bars[i].Right, bars[i].Top));
                    int[] differences = texts.Select(text => text.Count + label.Count - 2 * text.Count(label.Contains)).ToArray();
                    Assert.Equal(i, Array.IndexOf(differences, differences.Min()));
                }
            }
        }

        [Fact]
        public void EmptyDataPointsAreSkippedOrMarkedAtTheAverageOfTheirNeighbours()
        {
            ChartControl chartControl = ChartControlTests.NewControl(new Form(), false);
            BarSeries bar = Add<BarSeries>(chartControl.Charts[0], SeriesType.Bar, 10, 0, 40);
            bar.Values[1] = DBNull.Value;
            bar.BarFillEffect.SetSolidColor(Color.Blue);
            LineSeries line = Add<LineSeries>(chartControl.Charts[0], SeriesType.Line, 10, 0, 40);
            line.Values[1] = DBNull.Value;
            line.Values.EmptyDataPoints.ValueMode = EmptyDataPointsValueMode.Average;
            line.EmptyDataPointsAppearance.Mode = EmptyDataPointsAppearanceMode.Marker;
            line.EmptyDataPointsAppearance.Markers.FillEffect.SetSolidColor(Color.Red);

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                List<Rectangle> bars = Runs(bitmap, Color.Blue), markers = Runs(bitmap, Color.Red);
                Assert.Equal(2, bars.Count);
                Assert.Single(markers);
                Assert.True(bars[0].Right < markers[0].Left && markers[0].Right < bars[1].Left);
                // At 25, half way between the tops of the bars at 10 and 40.
                Assert.InRange(CenterY(markers[0]) - (bars[0].Top + bars[1].Top) / 2f, -2, 2);
            }
        }

        [Fact]
        public void TheControlsWindowDrawsTheSeriesAsTheBitmapDoes()
        {
            using (Form form = new Form())
            {
                form.ClientSize = new Size(400, 300);
                ChartControl chartControl = ChartControlTests.NewControl(form, false);
                Add<BarSeries>(chartControl.Charts[0], SeriesType.Bar, 10, 20, 40).BarFillEffect.SetSolidColor(Color.Blue);
                BarSeries red = Add<BarSeries>(chartControl.Charts[0], SeriesType.Bar, 30, 20, 10);
                red.BarFillEffect.SetSolidColor(Color.Red);
                red.MultiBarMode = MultiBarMode.Stacked;
                form.Show();
                Application.DoEvents();

                using (Bitmap window = new Bitmap(400, 300))
                using (Bitmap bitmap = ChartControlTests.Render(chartControl))
                {
                    chartControl.DrawToBitmap(window, new Rectangle(0, 0, 400, 300));
                    Assert.Equal(3, Runs(window, Color.Red).Count);
                    Assert.Equal(Runs(bitmap, Color.Red), Runs(window, Color.Red));
                    Assert.Equal(Runs(bitmap, Color.Blue), Runs(window, Color.Blue));
                }
            }
        }
    }
}
