namespace Program.Tests
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using Xceed.Chart;
    using Xceed.Chart.Core;
    using Xceed.Chart.GraphicsCore;
    using Xceed.Chart.Standard;
    using Xunit;

    public class ToolbarAndGridTests
    {
        // The toolbar as a user clicks it: a button raises ButtonClick, a menu item MenuItemClicked.
        private class Toolbar : ChartToolbarControl
        {
            public Toolbar(ChartControl chartControl)
            {
                ChartControl = chartControl;
                ResetDefaults();
            }

            public void Press(ChartToolbarButtons id)
            {
                ToolBar_ButtonClick(GetButtonFromId(id), EventArgs.Empty);
            }

            public void Pick(ChartToolbarButtons id, int nItem)
            {
                ToolBar_ButtonDropDown(GetButtonFromId(id), EventArgs.Empty);
                Xceed.Chart.UIControls.PopupWindow menu = GetButtonFromId(id).ContextMenu;
                typeof(ChartToolbarControl).GetMethod(menu == m_ProjectionMenu ? "ProjectionMenuItemClicked" : menu == m_LightSchemeMenu ? "LightSchemeMenuItemClicked" :
                    menu == m_BorderMenu ? "ImageBorderMenuItemClicked" : menu == m_RenderDeviceMenu ? "RenderDeviceMenuItemClicked" : "ActiveChartMenuItemClicked",
                    BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, new object[] { menu.MenuItems[nItem], EventArgs.Empty });
            }
        }

        [Fact]
        public void ViewButtonsStepTheActiveChartsView()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            Toolbar toolbar = new Toolbar(chartControl);
            Xceed.Chart.Standard.View view = chartControl.Charts[0].View;
            float fRotation = view.Rotation, fElevation = view.Elevation, fZoom = view.Zoom, fViewer = view.ViewerRotation;

            toolbar.Press(ChartToolbarButtons.RotateLeft);
            toolbar.Press(ChartToolbarButtons.ElevationDown);
            toolbar.Press(ChartToolbarButtons.ZoomIn);
            toolbar.Press(ChartToolbarButtons.ViewerRotationRight);
            Assert.Equal(fRotation - toolbar.RotationStep, view.Rotation);
            Assert.Equal(fElevation + toolbar.ElevationStep, view.Elevation);
            Assert.Equal(fZoom + toolbar.ZoomStep, view.Zoom);
            Assert.Equal(fViewer + toolbar.RotationStep, view.ViewerRotation);
        }

        [Fact]
        public void SizeAndOffsetButtonsStepTheChartAndItsMargins()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            Toolbar toolbar = new Toolbar(chartControl);
            Chart chart = chartControl.Charts[0];
            float fWidth = chart.Width, fDepth = chart.Depth;
            RectangleF margins = chart.Margins;

            toolbar.Press(ChartToolbarButtons.IncreaseChartWidth);
            toolbar.Press(ChartToolbarButtons.DecreaseChartDepth);
            toolbar.Press(ChartToolbarButtons.OffsetXRight);
            toolbar.Press(ChartToolbarButtons.OffsetYUp);
            Assert.Equal(fWidth + toolbar.ChartSizeStep, chart.Width);
            Assert.Equal(fDepth - toolbar.ChartSizeStep, chart.Depth);
            Assert.Equal(margins.X + toolbar.OffsetStep, chart.Margins.X);
            Assert.Equal(margins.Y - toolbar.OffsetStep, chart.Margins.Y);
        }

        [Fact]
        public void ProjectionButtonsAndMenuSetTheProjection()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            Toolbar toolbar = new Toolbar(chartControl);
            Xceed.Chart.Standard.View view = chartControl.Charts[0].View;

            toolbar.Press(ChartToolbarButtons.Perspective);
            Assert.Equal(ProjectionType.Perspective, view.Projection);
            toolbar.Press(ChartToolbarButtons.View2D);
            Assert.Equal(ProjectionType.Orthogonal, view.Projection);
            Assert.Equal(0f, view.Elevation);
            toolbar.Pick(ChartToolbarButtons.PredefinedProjection, 10);     // "Perspective"
            Assert.Equal(ProjectionType.Perspective, view.Projection);
        }

        [Fact]
        public void MouseModeButtonsSwitchTheInteractivityOperations()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            Toolbar toolbar = new Toolbar(chartControl);

            toolbar.Press(ChartToolbarButtons.MouseTrackball);
            toolbar.Press(ChartToolbarButtons.MouseZoom);
            Assert.IsType<ZoomDragOperation>(Assert.Single(chartControl.InteractivityOperations));
            toolbar.Press(ChartToolbarButtons.MouseDisabled);
            Assert.Empty(chartControl.InteractivityOperations);
        }

        [Fact]
        public void MenusSetTheActiveChartLightsBorderAndRenderDevice()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            chartControl.Charts.Add();
            Toolbar toolbar = new Toolbar(chartControl);

            toolbar.Pick(ChartToolbarButtons.ActiveChart, 1);
            Assert.Equal(1, chartControl.Charts.ActiveChart);
            toolbar.Pick(ChartToolbarButtons.PredefinedLightScheme, 8);     // "Northern Lights" on the active chart
            Assert.Equal(3, chartControl.Charts[1].LightModel.LightSources.Count);
            toolbar.Pick(ChartToolbarButtons.ImageBorder, 3);               // "Raised"
            Assert.Equal(FrameType.StandardFrame, chartControl.Background.FrameType);
            toolbar.Pick(ChartToolbarButtons.ImageBorder, 7);               // "Embed (image frame)"
            Assert.Equal(FrameType.ImageFrame, chartControl.Background.FrameType);
            toolbar.Pick(ChartToolbarButtons.RenderDevice, 3);              // "OpenGL Window"
            Assert.Equal(RenderDevice.OpenGL, chartControl.Settings.RenderDevice);
            Assert.Equal(TargetRenderSurface.Window, chartControl.Settings.RenderSurface);
        }

        [Fact]
        public void EditorButtonOpensTheChartEditor()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            Toolbar toolbar = new Toolbar(chartControl);
            string sTitle = null;

            Dialogs.Drive(delegate { toolbar.Press(ChartToolbarButtons.ChartEditor); },
                delegate(Form form) { sTitle = form.Text; Dialogs.Press(form, "Close"); });
            Assert.Equal("Chart Control Editor", sTitle);
        }

        [Fact]
        public void ConfigFormChoosesTheButtonsOnOkOnly()
        {
            ChartToolbarControl toolbar = new ChartToolbarControl();
            Action<Form> addZoomIn = delegate(Form form)
            {
                ListView available = Dialogs.Find<ListView>(form, delegate(ListView l) { return l.Name == "AvailableView"; });
                available.Items[(int)ChartToolbarButtons.ZoomIn].Selected = true;
                Dialogs.Press(form, ">>");
            };

            Dialogs.Drive(delegate { Dialogs.EditProperty(toolbar, "ButtonsConfig"); }, delegate(Form form) { addZoomIn(form); Dialogs.Press(form, "OK"); });
            Assert.Equal(ChartToolbarButtons.ZoomIn, Assert.Single(toolbar.ButtonsConfig));
            Assert.Equal(1, toolbar.Buttons.Count);

            Dialogs.Drive(delegate { Dialogs.EditProperty(toolbar, "ButtonsConfig"); },
                delegate(Form form) { Dialogs.Press(form, "Reset Defaults"); Dialogs.Press(form, "Cancel"); });
            Assert.Equal(1, toolbar.Buttons.Count);
        }

        private static void PressGridButton(ChartGridControl grid, string sToolTip)
        {
            ToolBar toolBar = Dialogs.Find<ToolBar>(grid, null);
            foreach (ToolBarButton button in toolBar.Buttons)
            {
                if (button.ToolTipText == sToolTip)
                    Dialogs.PressTool(toolBar, button);
            }
        }

        [Fact]
        public void GridShowsTheSeriesAndUpdatesItBothWays()
        {
            ChartControl chartControl = ChartControlTests.BarChart(new Form());
            ChartGridControl grid = new ChartGridControl();
            grid.ChartControl = chartControl;
            Series bar = (Series)chartControl.Charts[0].Series[0];
            DataView rows = (DataView)grid.DataSeriesGrid.DataSource;
            Assert.Equal(new object[] { 10.0, 20.0, 40.0 }, new object[] { rows[0][0], rows[1][0], rows[2][0] });

            rows[1][0] = 25.0;
            Assert.Equal(20.0, bar.Values[1]);
            PressGridButton(grid, "Update Series From Grid");
            Assert.Equal(25.0, bar.Values[1]);

            bar.Values[2] = 45.0;
            PressGridButton(grid, "Update Grid From Series");
            rows = (DataView)grid.DataSeriesGrid.DataSource;
            Assert.Equal(45.0, rows[2][0]);

            PressGridButton(grid, "Binds the Chart to the Grid");
            rows[0][0] = 12.0;
            rows[0].EndEdit();      // the grid ends the edit as the user leaves the row
            Assert.Equal(12.0, bar.Values[0]);
        }
    }
}
