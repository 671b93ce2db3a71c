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

        [Fact]
        public void ControlOnAFormDrawsABarChartOfItsValues()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = new ChartControl();
                chartControl.Size = new Size(400, 300);
                form.Controls.Add(chartControl);

                BarSeries bar = (BarSeries)chartControl.Charts[0].Series.Add(SeriesType.Bar);
                bar.Values.AddRange(new double[] { 10, 20, 40 });
                bar.BarFillEffect.SetSolidColor(Color.Blue);

                using (Bitmap bitmap = new Bitmap(400, 300))
                {
                    chartControl.ImageExport.RenderToBitmap(bitmap);

                    List<int> heights = BarHeights(bitmap, Color.Blue);
                    Assert.Equal(3, heights.Count);
                    Assert.InRange(heights[1] - 2 * heights[0], -2, 2);
                    Assert.InRange(heights[2] - 4 * heights[0], -3, 3);
                }
            }
        }
    }
}
