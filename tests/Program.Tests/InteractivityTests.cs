namespace Program.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using Xceed.Chart;
    using Xceed.Chart.Core;
    using Xceed.Chart.GraphicsCore;
    using Xceed.Chart.Standard;
    using Xunit;

    // The control's mouse handlers drive the interactivity operations, as a user's mouse does.
    public class InteractivityTests
    {
        // Calls the control's protected OnMouseDown/OnMouseMove/OnMouseUp.
        internal static void Mouse(Control control, string sHandler, MouseButtons button, int x, int y)
        {
            typeof(Control).GetMethod(sHandler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        static void Drag(Control control, MouseButtons button, Point from, Point to)
        {
            Mouse(control, "OnMouseDown", button, from.X, from.Y);
            Mouse(control, "OnMouseMove", button, to.X, to.Y);
            Mouse(control, "OnMouseUp", button, to.X, to.Y);
        }

        static void PressEscape(ChartControl chartControl)
        {
            typeof(ChartControl).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(chartControl, new object[] { Keys.Escape });
        }

        // The bounds of the bar of the last data point (40, the axis maximum, so the bar spans the
        // plot's height), found by hit testing across the middle of the control.
        static Rectangle TallBar(ChartControl chartControl)
        {
            int x0 = -1, x1 = -1, y0 = -1, y1 = -1;
            for (int x = 0; x < 400; x++)
            {
                if (chartControl.HitTest(x, 150).DataPointIndex == 2)
                {
                    if (x0 < 0) x0 = x;
                    x1 = x;
                }
            }
            for (int y = 0; y < 300; y++)
            {
                if (chartControl.HitTest((x0 + x1) / 2, y).DataPointIndex == 2)
                {
                    if (y0 < 0) y0 = y;
                    y1 = y;
                }
            }
            return Rectangle.FromLTRB(x0, y0, x1, y1);
        }

        // The height in the control of a value of the vertical axis (0 to 40 along the tall bar).
        static int ValueY(Rectangle tallBar, double dValue)
        {
            return tallBar.Bottom - (int)(tallBar.Height * dValue / 40);
        }

        static Point Center(Rectangle rect)
        {
            return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }

        [Fact]
        public void TrackballDragTurnsTheViewAndRaisesViewChange()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                chartControl.InteractivityOperations.Add(new TrackballDragOperation());
                int nViewChanges = 0;
                chartControl.ViewChange += delegate { nViewChanges++; };

                Drag(chartControl, MouseButtons.Left, new Point(100, 100), new Point(140, 80));

                Assert.Equal(20f, chartControl.Charts[0].View.Rotation);
                Assert.Equal(-10f, chartControl.Charts[0].View.Elevation);
                Assert.Equal(1, nViewChanges);
            }
        }

        [Fact]
        public void ZoomDragUpZoomsTheViewIn()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                chartControl.InteractivityOperations.Add(new ZoomDragOperation());

                Drag(chartControl, MouseButtons.Left, new Point(100, 100), new Point(100, 20));

                Assert.Equal(140f, chartControl.Charts[0].View.Zoom);
            }
        }

        [Fact]
        public void OffsetDragMovesTheViewMargins()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                chartControl.InteractivityOperations.Add(new OffsetDragOperation());
                RectangleF margins = chartControl.Charts[0].View.GetMarginsRect();

                // 40 of 400 and 30 of 300 pixels: 10 percent of the viewport each way
                Drag(chartControl, MouseButtons.Left, new Point(100, 100), new Point(140, 130));

                margins.Offset(10, 10);
                Assert.Equal(margins, chartControl.Charts[0].View.GetMarginsRect());
            }
        }

        [Fact]
        public void TooltipShowsTheTooltipOfTheDataPointUnderTheMouse()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                Rectangle tallBar = TallBar(chartControl);
                BarSeries bar = (BarSeries)chartControl.Charts[0].Series[0];
                bar.Interactivity.TooltipMode = SeriesTooltipMode.DataPoints;
                bar.Interactivity.Tooltips.AddRange(new string[] { "ten", "twenty", "forty" });
                TooltipInteractivityOperation tooltip = new TooltipInteractivityOperation();
                chartControl.InteractivityOperations.Add(tooltip);
                ToolTip toolTip() => (ToolTip)typeof(TooltipInteractivityOperation)
                    .GetField("m_ToolTip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tooltip);

                Mouse(chartControl, "OnMouseMove", MouseButtons.None, Center(tallBar).X, ValueY(tallBar, 30));
                Assert.Equal("forty", toolTip().GetToolTip(chartControl));

                // the wall above the bar of 20 has no tooltip
                Mouse(chartControl, "OnMouseMove", MouseButtons.None, tallBar.Left - 5, ValueY(tallBar, 37.5));
                Assert.Equal("", toolTip().GetToolTip(chartControl));
            }
        }

        [Fact]
        public void CursorChangeGivesTheControlTheCursorOfTheDataPointUnderTheMouse()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                Rectangle tallBar = TallBar(chartControl);
                BarSeries bar = (BarSeries)chartControl.Charts[0].Series[0];
                bar.Interactivity.CursorMode = SeriesCursorMode.DataPoints;
                bar.Interactivity.Cursors.AddRange(new object[] { CursorType.Hand, CursorType.Hand, CursorType.Cross });
                chartControl.InteractivityOperations.Add(new CursorChangeInteractivityOperation());

                Mouse(chartControl, "OnMouseMove", MouseButtons.None, Center(tallBar).X, ValueY(tallBar, 30));
                Assert.Equal(Cursors.Cross, chartControl.Cursor);

                Mouse(chartControl, "OnMouseMove", MouseButtons.None, tallBar.Left - 5, ValueY(tallBar, 37.5));
                Assert.Equal(Cursors.Default, chartControl.Cursor);
            }
        }

        [Fact]
        public void DataCursorToolReportsTheAxisValuesUnderTheMouse()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                Rectangle tallBar = TallBar(chartControl);
                DataCursorTool tool = new DataCursorTool();
                List<DataCusorToolEventArgs> changes = new List<DataCusorToolEventArgs>();
                tool.DataCursorChange += delegate(object sender, EventArgs e) { changes.Add((DataCusorToolEventArgs)e); };
                chartControl.InteractivityOperations.Add(tool);

                Mouse(chartControl, "OnMouseDown", MouseButtons.Left, Center(tallBar).X, ValueY(tallBar, 30));

                Assert.Single(changes);
                Assert.InRange(changes[0].HorizontalAxisValue, 1.95, 2.05);
                Assert.InRange(changes[0].VerticalAxisValue, 29.5, 30.5);
            }
        }

        [Fact]
        public void DataCursorToolDragMovesTheConstLinesAndEscapePutsThemBack()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                Rectangle tallBar = TallBar(chartControl);
                AxisConstLine line = chartControl.Charts[0].Axis(StandardAxis.PrimaryY).ConstLines.Add();
                DataCursorTool tool = new DataCursorTool();
                tool.DataCursorMode = DataCursorMode.MouseDrag;
                tool.VerticalAxisConstLineIndex = 0;
                chartControl.InteractivityOperations.Add(tool);

                Mouse(chartControl, "OnMouseDown", MouseButtons.Left, Center(tallBar).X, ValueY(tallBar, 10));
                Mouse(chartControl, "OnMouseMove", MouseButtons.Left, Center(tallBar).X, ValueY(tallBar, 30));
                Assert.InRange(line.Value, 29.5, 30.5);

                // the drag began by putting the line at the pressed point
                PressEscape(chartControl);
                Assert.InRange(line.Value, 9.5, 10.5);
            }
        }

        [Fact]
        public void DataPanToolDragMovesTheAxisPageAndEscapePutsItBack()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                Rectangle tallBar = TallBar(chartControl);
                AxisRuler ruler = chartControl.Charts[0].Axis(StandardAxis.PrimaryY).Ruler;
                ruler.PagingMode = RulerPagingMode.FixedPageSize;
                ruler.CurrentPageMode = RulerCurrentPageMode.BeginValue;
                ruler.PageSize = 10;
                chartControl.Refresh();
                for (int i = 0; i < 20; i++)
                    Application.DoEvents();
                chartControl.InteractivityOperations.Add(new DataPanTool());

                // the page of 10 spans the plot: dragging the content down half its height shows 5 to 15
                Point from = Center(tallBar);
                Mouse(chartControl, "OnMouseDown", MouseButtons.Right, from.X, from.Y);
                Mouse(chartControl, "OnMouseMove", MouseButtons.Right, from.X, from.Y + tallBar.Height / 2);
                Assert.InRange(ruler.CurrentPageBeginValue, 4.7, 5.3);

                PressEscape(chartControl);
                Assert.Equal(0.0, ruler.CurrentPageBeginValue);
            }
        }

        [Fact]
        public void DataZoomToolDragShowsTheDraggedRangeAsTheAxisPage()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                Rectangle tallBar = TallBar(chartControl);
                chartControl.InteractivityOperations.Add(new DataZoomTool());

                Drag(chartControl, MouseButtons.Left, new Point(tallBar.Left, ValueY(tallBar, 30)), new Point(tallBar.Right, ValueY(tallBar, 10)));

                AxisRuler ruler = chartControl.Charts[0].Axis(StandardAxis.PrimaryY).Ruler;
                Assert.Equal(RulerPagingMode.FixedPageSize, ruler.PagingMode);
                Assert.InRange(ruler.CurrentPageBeginValue, 9.5, 10.5);
                Assert.InRange(ruler.PageSize, 19.5, 20.5);
            }
        }

        [Fact]
        public void HitTestNamesTheChartElementUnderAPoint()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                Rectangle tallBar = TallBar(chartControl);

                HitTestResult hit = chartControl.HitTest(Center(tallBar).X, ValueY(tallBar, 30));
                Assert.Equal(ChartElement.SeriesData, hit.ChartElement);
                Assert.Same(chartControl.Charts[0].Series[0], hit.Series);
                Assert.Equal(2, hit.DataPointIndex);

                // inside the plot, off the bars and grid lines: the wall (the outlines drawn over it are hit along their lines only)
                Assert.Equal(ChartElement.ChartWall, chartControl.HitTest(tallBar.Left - 5, ValueY(tallBar, 37.5)).ChartElement);

                // the rest of the control: the axes, the legend and its item
                HashSet<string> found = new HashSet<string>();
                for (int y = 0; y < 300; y += 3)
                {
                    for (int x = 0; x < 400; x += 3)
                    {
                        hit = chartControl.HitTest(x, y);
                        found.Add(hit.ChartElement + " " + hit.AxisIndex + " " + hit.LegendIndex + " " + hit.LegendDataItemIndex);
                    }
                }
                Assert.Contains("Axis " + (int)StandardAxis.PrimaryY + " -1 -1", found);
                Assert.Contains("Axis " + (int)StandardAxis.PrimaryX + " -1 -1", found);
                Assert.Contains("Legend -1 0 -1", found);
                Assert.Contains("LegendDataItem -1 0 0", found);
            }
        }

        [Fact]
        public void HitTestNamesTheBackgroundTheLabelsAndTheWatermarks()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                chartControl.Labels.AddHeader("Header");
                chartControl.Labels.AddFooter("Footer");
                chartControl.Watermarks.Add(new Watermark());
                Watermark watermark = new Watermark();
                watermark.Size = new Size(30, 30);
                watermark.HorizontalMargin = watermark.VerticalMargin = 90;
                watermark.Foreground = true;
                chartControl.Watermarks.Add(watermark);
                chartControl.Refresh();
                Application.DoEvents();

                HitTestResult hit = chartControl.HitTest(2, 2);
                Assert.Equal(ChartElement.Background, hit.ChartElement);
                Assert.Same(chartControl.Background, hit.Background);

                // the footer's text stands above its position, the bottom centre at 97 percent of the height
                hit = chartControl.HitTest(200, 285);
                Assert.Equal(ChartElement.Label, hit.ChartElement);
                Assert.Equal(1, hit.LabelIndex);
                Assert.Same(chartControl.Labels[1], hit.Label);

                hit = chartControl.HitTest(359, 269);
                Assert.Equal(1, hit.WatermarkIndex);
                Assert.Same(watermark, hit.Watermark);
            }
        }

        [Fact]
        public void HitTestAnswersForTheWindowAfterAnImageExportOfAnotherSize()
        {
            using (Form form = new Form())
            {
                ChartControl chartControl = ChartControlTests.ShownBarChart(form);
                Rectangle tallBar = TallBar(chartControl);

                using (Bitmap bitmap = new Bitmap(800, 600))
                    chartControl.ImageExport.RenderToBitmap(bitmap);

                Assert.Equal(2, chartControl.HitTest(Center(tallBar).X, ValueY(tallBar, 30)).DataPointIndex);
            }
        }
    }
}
