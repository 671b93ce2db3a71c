namespace Program.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Xceed.Chart;
    using Xceed.Chart.Core;
    using Xceed.Chart.GraphicsCore;
    using Xceed.Chart.Standard;
    using Xunit;

    public class PolarRadarSurfaceTests
    {
        // The bounds of the 4-connected areas of the colour, left to right.
        static List<Rectangle> Blobs(Bitmap bitmap, Color color)
        {
            List<Rectangle> blobs = new List<Rectangle>();
            bool[,] seen = new bool[bitmap.Width, bitmap.Height];
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                {
                    if (seen[x, y] || bitmap.GetPixel(x, y).ToArgb() != color.ToArgb())
                        continue;
                    Rectangle r = new Rectangle(x, y, 1, 1);
                    Stack<Point> todo = new Stack<Point>();
                    todo.Push(new Point(x, y));
                    seen[x, y] = true;
                    while (todo.Count > 0)
                    {
                        Point p = todo.Pop();
                        r = Rectangle.Union(r, new Rectangle(p.X, p.Y, 1, 1));
                        foreach (Point q in new Point[] { new Point(p.X + 1, p.Y), new Point(p.X - 1, p.Y), new Point(p.X, p.Y + 1), new Point(p.X, p.Y - 1) })
                        {
                            if (q.X >= 0 && q.Y >= 0 && q.X < bitmap.Width && q.Y < bitmap.Height && !seen[q.X, q.Y] && bitmap.GetPixel(q.X, q.Y).ToArgb() == color.ToArgb())
                            {
                                seen[q.X, q.Y] = true;
                                todo.Push(q);
                            }
                        }
                    }
                    blobs.Add(r);
                }
            return blobs;
        }

        static Rectangle Bounds(Bitmap bitmap, Color color)
        {
            Rectangle bounds = Rectangle.Empty;
            foreach (Rectangle blob in Blobs(bitmap, color))
                bounds = bounds.IsEmpty ? blob : Rectangle.Union(bounds, blob);
            return bounds;
        }

        static PointF Centre(Rectangle r)
        {
            return new PointF(r.X + (r.Width - 1) / 2f, r.Y + (r.Height - 1) / 2f);
        }

        static ChartControl NewControl()
        {
            ChartControl chartControl = new ChartControl();
            chartControl.Size = new Size(400, 400);
            chartControl.Legends[0].Mode = LegendMode.Disabled;
            chartControl.Settings.EnableAntialiasing = false;
            Chart chart = chartControl.Charts[0];
            chart.View.SetPredefinedProjection(PredefinedProjection.None);
            chart.Width = 70f;
            chart.Height = 70f;
            chart.Depth = 0f;
            return chartControl;
        }

        static void Markers(Series series)
        {
            series.DataLabels.Mode = DataLabelsMode.None;
            series.Markers.Visible = true;
            series.Markers.Border.Width = 0;
            series.Markers.FillEffect.SetSolidColor(Color.Lime);
        }

        // The markers of four points lying right, up, left and down of the centre: their centre
        // and their distances from it in that order.
        static float[] Radii(Bitmap bitmap, out PointF centre)
        {
            List<Rectangle> blobs = Blobs(bitmap, Color.Lime);
            Assert.Equal(4, blobs.Count);
            blobs.Sort((a, b) => a.X.CompareTo(b.X));
            PointF left = Centre(blobs[0]), right = Centre(blobs[3]);
            PointF up = Centre(blobs[1]), down = Centre(blobs[2]);
            if (up.Y > down.Y)
            {
                PointF t = up; up = down; down = t;
            }
            Assert.InRange(up.X - down.X, -1, 1);
            Assert.InRange(left.Y - right.Y, -1, 1);
            centre = new PointF(up.X, left.Y);
            return new float[] { right.X - centre.X, centre.Y - up.Y, centre.X - left.X, down.Y - centre.Y };
        }

        static void AssertRatios(float[] radii, params float[] ratios)
        {
            for (int i = 0; i < radii.Length; i++)
                Assert.InRange(radii[i] / radii[0], ratios[i] * 0.95f, ratios[i] * 1.05f);
        }

        [Fact]
        public void PolarSeriesDrawsItsPointsAtTheirAnglesAndRadiiAmongTheAxisRings()
        {
            ChartControl chartControl = NewControl();
            Chart chart = chartControl.Charts[0];
            Axis axis = chart.Axis(StandardAxis.Polar);
            axis.NumericScale.AutoMin = false;
            axis.NumericScale.Min = 0;
            axis.NumericScale.MajorTickMode = MajorTickModeNumeric.CustomStep;
            axis.NumericScale.CustomStep = 10;
            axis.MajorGridLine.Color = Color.Magenta;
            PolarSeries polar = (PolarSeries)chart.Series.Add(SeriesType.Polar);
            Markers(polar);
            polar.AddPolar(10, 0);
            polar.AddPolar(20, 90);
            polar.AddPolar(30, 180);
            polar.AddPolar(40, 270);

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                PointF centre;
                float[] radii = Radii(bitmap, out centre);
                AssertRatios(radii, 1, 2, 3, 4);

                // The rings of the ticks 10, 20, 30 and 40 cross the ray at -52.5 degrees (between two
                // spokes, away from the line) at multiples of the radius of 10.
                List<float> rings = new List<float>();
                for (float t = 10; t < 200; t += 0.5f)
                {
                    int x = (int)Math.Round(centre.X + t * Math.Cos(-Math.PI * 7 / 24)), y = (int)Math.Round(centre.Y - t * Math.Sin(-Math.PI * 7 / 24));
                    if (bitmap.GetPixel(x, y).ToArgb() == Color.Magenta.ToArgb() && (rings.Count == 0 || t - rings[rings.Count - 1] > 3))
                        rings.Add(t);
                }
                Assert.Equal(4, rings.Count);
                for (int i = 0; i < 4; i++)
                    Assert.InRange(rings[i], (i + 1) * radii[0] - 3, (i + 1) * radii[0] + 3);
            }
        }

        [Fact]
        public void RadarSeriesFillsTheOutlineOfItsValuesOnTheCategorySpokesOfItsWall()
        {
            ChartControl chartControl = NewControl();
            Chart chart = chartControl.Charts[0];
            RadarAxis axis = (RadarAxis)chart.Axis(StandardAxis.Radar);
            axis.NumericScale.AutoMin = false;
            axis.NumericScale.Min = 0;
            axis.NumericScale.AutoMax = false;
            axis.NumericScale.Max = 50;
            axis.MajorGridLine.Color = Color.Magenta;
            axis.AutoRadarLabels = true;
            axis.RadarLabelsText.Font = new Font("Arial", 20, FontStyle.Bold);
            axis.RadarLabelsText.FillEffect.SetSolidColor(Color.Blue);
            chart.Wall(ChartWallType.Radar).FillEffect.SetSolidColor(Color.LightYellow);
            RadarSeries radar = (RadarSeries)chart.Series.Add(SeriesType.Radar);
            Markers(radar);
            radar.Style = RadarStyle.FilledArea;
            radar.RadarFillEffect.SetSolidColor(Color.Gold);
            radar.Values.AddRange(new double[] { 10, 20, 30, 40 });

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                // Category i lies on the spoke at 90 - 360 * i / 4 degrees: up, right, down, left.
                PointF centre;
                float[] radii = Radii(bitmap, out centre);
                AssertRatios(radii, 1, 0.5f, 2, 1.5f);

                // The filled outline runs through the points (its corners are under the markers).
                Rectangle fill = Bounds(bitmap, Color.Gold);
                Assert.InRange(centre.X + radii[0] - fill.Right, 0, 8);
                Assert.InRange(fill.Left - (centre.X - radii[2]), 0, 8);

                // The wall and its grid are drawn once, around the same centre, and the category
                // labels outside them.
                foreach (Color color in new Color[] { Color.LightYellow, Color.Magenta })
                {
                    Rectangle bounds = Bounds(bitmap, color);
                    Assert.InRange(Centre(bounds).X - centre.X, -3, 3);
                    Assert.InRange(Centre(bounds).Y - centre.Y, -3, 3);
                }
                Assert.Equal(4, Blobs(bitmap, Color.Blue).FindAll(b => b.Height > 8).Count);
            }
        }

        [Fact]
        public void RadarLeavesAnEmptyValueOutOfItsOutline()
        {
            ChartControl chartControl = NewControl();
            RadarSeries radar = (RadarSeries)chartControl.Charts[0].Series.Add(SeriesType.Radar);
            Markers(radar);
            radar.RadarBorder.Color = Color.Red;
            radar.Values.Add(20.0);
            radar.Values.Add(DBNull.Value);
            radar.Values.Add(30.0);
            radar.Values.Add(40.0);

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                // Markers up, down and left; none on the right spoke, and no line to it.
                List<Rectangle> markers = Blobs(bitmap, Color.Lime);
                Assert.Equal(3, markers.Count);
                markers.Sort((a, b) => a.X.CompareTo(b.X));
                PointF centre = new PointF(Centre(markers[1]).X, Centre(markers[0]).Y);
                int nUpRight = 0, nDownLeft = 0;
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < bitmap.Height; y++)
                        if (bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())
                        {
                            if (x > centre.X + 2 && y < centre.Y - 2)
                                nUpRight++;
                            if (x < centre.X - 2 && y > centre.Y + 2)
                                nDownLeft++;
                        }
                Assert.Equal(0, nUpRight);
                Assert.True(nDownLeft > 20);
            }
        }

        [Fact]
        public void ShapeSeriesDrawsEachShapeAtItsValuesWithItsSizes()
        {
            ChartControl chartControl = NewControl();
            Chart chart = chartControl.Charts[0];
            chart.Axis(StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.Numeric;
            ShapeSeries shape = (ShapeSeries)chart.Series.Add(SeriesType.Shape);
            shape.DataLabels.Mode = DataLabelsMode.None;
            shape.ShapeBorder.Width = 0;
            shape.ShapeFillEffect.SetSolidColor(Color.CornflowerBlue);
            shape.UseXValues = true;
            shape.AddShape(2, 1, 0, 1, 4, 1);
            shape.AddShape(3, 4, 0, 2, 6, 1);
            shape.AddShape(4, 7, 0, 1.5, 8, 1);

            using (Bitmap bitmap = ChartControlTests.Render(chartControl))
            {
                // Centred on (x, y), xsize wide and ysize high: all three stand on 0.
                List<Rectangle> shapes = Blobs(bitmap, Color.CornflowerBlue);
                Assert.Equal(3, shapes.Count);
                float fUnitX = shapes[1].Width / 2f, fUnitY = shapes[0].Height / 4f;
                Assert.InRange(shapes[0].Width / fUnitX, 0.95, 1.05);
                Assert.InRange(shapes[2].Width / fUnitX, 1.4, 1.6);
                Assert.InRange(shapes[1].Height / fUnitY, 5.8, 6.2);
                Assert.InRange(shapes[2].Height / fUnitY, 7.8, 8.2);
                Assert.InRange(Centre(shapes[1]).X - Centre(shapes[0]).X, 3 * fUnitX - 3, 3 * fUnitX + 3);
                Assert.InRange(Centre(shapes[2]).X - Centre(shapes[1]).X, 3 * fUnitX - 3, 3 * fUnitX + 3);
                Assert.True(shapes[0].Bottom == shapes[1].Bottom && shapes[1].Bottom == shapes[2].Bottom);
            }
        }

        // Surfaces render on the GL device only (on GDI they are left out, as the wizard lists
        // them); the zones of the palette that colours their cells follow the values, and the
        // legend lists them.
        static string Zones(ChartControl chartControl, SurfaceSeriesBase surface)
        {
            surface.Legend.Mode = SeriesLegendMode.SeriesLogic;
            chartControl.Charts[0].View.SetPredefinedProjection(PredefinedProjection.IsoNW);
            ChartControlTests.Render(chartControl).Dispose();
            string zones = "";
            foreach (LegendDataItem item in chartControl.Legends[0].Data.Items)
                zones += "[" + item.Text + " " + item.MarkFillEffect.Color.Name + "]";
            return zones;
        }

        [Fact]
        public void GridSurfaceColoursItsCellsInEqualZonesOfItsValues()
        {
            ChartControl chartControl = new ChartControl();
            chartControl.Settings.RenderDevice = RenderDevice.GL;
            GridSurfaceSeries surface = (GridSurfaceSeries)chartControl.Charts[0].Series.Add(SeriesType.GridSurface);
            surface.SyncPaletteWithAxisScale = false;
            surface.Data.SetGridSize(4, 4);
            for (int x = 0; x < 4; x++)
                for (int z = 0; z < 4; z++)
                    surface.Data.SetValue(x, z, 10 * x + 5 * z);

            Assert.Equal("[0 - 15 Red][15 - 30 Orange][30 - 45 Yellow]", Zones(chartControl, surface));
        }

        [Fact]
        public void MeshSurfaceColoursItsCellsInTheZonesOfTheAxisTicks()
        {
            ChartControl chartControl = new ChartControl();
            chartControl.Settings.RenderDevice = RenderDevice.GL;
            Chart chart = chartControl.Charts[0];
            chart.Axis(StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.Numeric;
            chart.Axis(StandardAxis.Depth).ScaleMode = AxisScaleMode.Numeric;
            chart.Axis(StandardAxis.PrimaryY).NumericScale.MajorTickMode = MajorTickModeNumeric.CustomStep;
            chart.Axis(StandardAxis.PrimaryY).NumericScale.CustomStep = 10;
            MeshSurfaceSeries surface = (MeshSurfaceSeries)chart.Series.Add(SeriesType.MeshSurface);
            surface.Data.SetGridSize(3, 3);
            for (int x = 0; x < 3; x++)
                for (int z = 0; z < 3; z++)
                    surface.Data.SetValue(x, z, 10 * x + 5 * z, x * 2.5, z + x);

            Assert.Equal("[0 - 10 Red][10 - 20 Orange][20 - 30 Yellow]", Zones(chartControl, surface));
        }

        [Fact]
        public void GLDeviceRunsEachSeriesTypeToTheEndOfItsFrameInABitmapAndInTheWindow()
        {
            foreach (SeriesType type in Enum.GetValues(typeof(SeriesType)))
                foreach (PredefinedProjection projection in new PredefinedProjection[] { PredefinedProjection.Orthogonal, PredefinedProjection.Perspective })
                    using (Form form = new Form())
                    {
                        ChartControl chartControl = new ChartControl();
                        chartControl.Dock = DockStyle.Fill;
                        form.Controls.Add(chartControl);
                        chartControl.Settings.RenderDevice = RenderDevice.GL;
                        Chart chart = chartControl.Charts[0];
                        chart.View.SetPredefinedProjection(projection);
                        int nFrames = 0;
                        chart.AfterPaint += delegate { nFrames++; };
                        SeriesBase series = chart.Series.Add(type);
                        series.Name = type.ToString();
                        switch (type)
                        {
                            case SeriesType.Stock: ((StockSeries)series).AddStock(10, 14, 8, 12); ((StockSeries)series).AddStock(12, 15, 11, 13); break;
                            case SeriesType.HighLow: ((HighLowSeries)series).HighValues.AddRange(new double[] { 5, 7 }); ((HighLowSeries)series).LowValues.AddRange(new double[] { 1, 3 }); break;
                            case SeriesType.FloatBar: ((FloatBarSeries)series).BeginValues.AddRange(new double[] { 1, 2 }); ((FloatBarSeries)series).EndValues.AddRange(new double[] { 4, 6 }); break;
                            case SeriesType.Bubble: ((BubbleSeries)series).AddBubble(5, 1, 2); ((BubbleSeries)series).AddBubble(7, 2, 3); break;
                            case SeriesType.Polar: ((PolarSeries)series).AddPolar(10, 0); ((PolarSeries)series).AddPolar(20, 120); ((PolarSeries)series).AddPolar(15, 240); break;
                            case SeriesType.Shape: ((ShapeSeries)series).AddShape(2, 1, 1, 1, 2, 1); ((ShapeSeries)series).AddShape(3, 3, 2, 1, 3, 1); break;
                            case SeriesType.GridSurface:
                                ((GridSurfaceSeries)series).Data.SetGridSize(2, 2);
                                for (int i = 0; i < 4; i++)
                                    ((GridSurfaceSeries)series).Data.SetValue(i % 2, i / 2, i);
                                break;
                            case SeriesType.MeshSurface:
                                ((MeshSurfaceSeries)series).Data.SetGridSize(2, 2);
                                for (int i = 0; i < 4; i++)
                                    ((MeshSurfaceSeries)series).Data.SetValue(i % 2, i / 2, i, i % 2, i / 2);
                                break;
                            default: ((Series)series).Values.AddRange(new double[] { 3, 5, 2, 6 }); break;
                        }

                        using (Bitmap bitmap = new Bitmap(300, 200))
                            chartControl.ImageExport.RenderToBitmap(bitmap);
                        Assert.True(nFrames == 1, type + " " + projection + " in a bitmap");
                        Assert.Equal(type.ToString(), ((LegendDataItem)chartControl.Legends[0].Data.Items[0]).Text);

                        form.Show();
                        chartControl.Refresh();
                        Application.DoEvents();
                        Assert.True(nFrames > 1, type + " " + projection + " in the window");
                    }
        }
    }
}
