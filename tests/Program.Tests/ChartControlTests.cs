namespace Program.Tests
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Xceed.Chart;
    using Xceed.Chart.Core;
    using Xunit;

    public class ChartControlTests
    {
        // The heights of the runs of at least 15 columns that hold the colour (bars, not legend marks), left to right.
        internal static List<int> BarHeights(Bitmap bitmap, Color color)
        {
            List<int> heights = new List<int>();
            int nRun = 0, nHeight = 0;
            for (int x = 0; x <= bitmap.Width; x++)
            {
                int nCount = 0;
                for (int y = 0; x < bitmap.Width && y < bitmap.Height; y++)
                {
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                        nCount++;
                }
                if (nCount > 0)
                {
                    nRun++;
                    nHeight = System.Math.Max(nHeight, nCount);
                    continue;
                }
                if (nRun >= 15)
                    heights.Add(nHeight);
                nRun = nHeight = 0;
            }
            return heights;
        }

        // A 400x300 chart control on the form, with or without its legend.
        internal static ChartControl NewControl(Form form, bool bLegend)
        {
            ChartControl chartControl = new ChartControl();
            chartControl.Size = new Size(400, 300);
            form.Controls.Add(chartControl);
            if (!bLegend)
                chartControl.Legends[0].Mode = LegendMode.Disabled;
            return chartControl;
        }

        // A 400x300 chart control on the form with blue bars of 10, 20 and 40.
        internal static ChartControl BarChart(Form form)
        {
            ChartControl chartControl = NewControl(form, true);
            BarSeries bar = (BarSeries)chartControl.Charts[0].Series.Add(SeriesType.Bar);
            bar.Values.AddRange(new double[] { 10, 20, 40 });
            bar.BarFillEffect.SetSolidColor(Color.Blue);
            return chartControl;
        }

        // The bar chart on the shown form; painted, so it knows what it drew where.
        internal static ChartControl ShownBarChart(Form form)
        {
            ChartControl chartControl = BarChart(form);
            form.ClientSize = chartControl.Size;
            form.Show();
            for (int i = 0; i < 20; i++)
                Application.DoEvents();
            return chartControl;
        }

        internal static Bitmap Render(ChartControl chartControl)
        {
            Bitmap bitmap = new Bitmap(chartControl.Width, chartControl.Height);
            chartControl.ImageExport.RenderToBitmap(bitmap);
            return bitmap;
        }

        // The bitmap shows the three bars of BarChart in the colour, as high as 10, 20 and 40.
        internal static void AssertBars(Bitmap bitmap, Color color)
        {
            List<int> heights = BarHeights(bitmap, color);
            Assert.Equal(3, heights.Count);
            Assert.InRange(heights[1] - 2 * heights[0], -2, 2);
            Assert.InRange(heights[2] - 4 * heights[0], -3, 3);
        }

        // The same within a share of the heights, for pictures scaled or turned.
        internal static void AssertBars(Bitmap bitmap, Color color, double dShare)
        {
            List<int> heights = BarHeights(bitmap, color);
            Assert.Equal(3, heights.Count);
            Assert.InRange(heights[1] / (double)heights[0], 2 * (1 - dShare), 2 * (1 + dShare));
            Assert.InRange(heights[2] / (double)heights[0], 4 * (1 - dShare), 4 * (1 + dShare));
        }

        [Fact]
        public void ControlOnAFormDrawsABarChartOfItsValues()
        {
            using (Form form = new Form())
            using (Bitmap bitmap = Render(BarChart(form)))
                AssertBars(bitmap, Color.Blue);
        }
    }
}
