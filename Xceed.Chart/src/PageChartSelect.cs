/*
 * Lets the user pick a chart type and subtype, then rebuilds a supplied chart control as a sample
 * of that pick. The 2D/3D combo sets the render device, and the device filters the type list.
 * Picking a type fills the subtype list with the entries the device supports. Picking a subtype
 * clears the chart control, calls the Create...Series method for that type and then notifies the
 * wizard form. A chart type's position links everything: position i in m_arrChartTypes is also its
 * image index, its list item Tag, its slot in m_arrSubtypeArrays and its case in
 * UpdateChartFromPage.
 */
namespace Xceed.Chart
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Xceed.Chart.Core;
    using Xceed.Chart.GraphicsCore;
    using Xceed.Chart.Standard;
    using Xceed.Chart.Utilities;

    /// <summary>
    /// AutoDual makes COM generate a dual class interface for the page. The page keeps only a
    /// little selection state of its own. The chosen type is read back from the ListView, and the
    /// chosen subtype from the ListBox and its Tag.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    internal class PageChartSelect : UserControl, IWizardPage
    {
        /// <summary>
        /// The two labels and their layout are set up in InitializeComponent.
        /// </summary>
        private Label m_Label1;
        private Label m_Label2;
        /// <summary>
        /// Shows one item per chart type that the current render device supports. Each item's Tag
        /// holds the type's position in m_arrChartTypes, not its row in the list.
        /// </summary>
        private ListView m_ChartTypeList;
        /// <summary>
        /// Owner-drawn in ChartSubTypeList_DrawItem. Its Tag holds the last chosen WizardTypeInfo,
        /// so that choice can be reselected when the list is rebuilt.
        /// </summary>
        private ListBox m_ChartSubTypeList;
        /// <summary>
        /// Item 0 selects the Standard render device and item 1 selects OpenGL. The combo starts
        /// with no selection, so the first assignment to SelectedIndex raises its change event.
        /// </summary>
        private ComboBox m_Combo2Dor3D;
        /// <summary>
        /// Built in InitChartTypes in the same order as m_arrChartTypes, because every list item
        /// uses its type position as its image index.
        /// </summary>
        private ImageList m_ImageList;
        /// <summary>
        /// Chart type descriptors in a fixed order. Keep this order in step with the image list,
        /// m_arrSubtypeArrays and the switch in UpdateChartFromPage. Reordering any one of them
        /// alone would show the wrong icon, the wrong subtypes or the wrong chart.
        /// </summary>
        private ArrayList m_arrChartTypes;
        /// <summary>
        /// One WizardTypeInfo array per chart type, at the type's position. Subtype numbers passed
        /// to the Create methods are positions in these full arrays. They are not rows in the
        /// filtered list box, so a hidden subtype does not shift the numbers of the others.
        /// </summary>
        private ArrayList m_arrSubtypeArrays;
        /// <summary>
        /// The owning form. OnNewChartSelected is called on it after every chart rebuild.
        /// </summary>
        public ChartWizardForm m_WizardForm;
        /// <summary>
        /// Assigned only by SetChartControl. UpdateChartFromPage uses it without a null check, so
        /// SetChartControl must run before any selection change.
        /// </summary>
        private ChartControlBase m_ChartCtrl;
        /// <summary>
        /// Filters both lists through SupportsRenderDevice. It is copied into the chart settings on
        /// each rebuild, and the polar and radar builders use it to choose marker shapes.
        /// </summary>
        private RenderDevice m_nRenderDevice;
        /// <summary>
        /// Type row that was selected when the mouse went down on empty space in the type list, or
        /// -1 when the press hit an item. ChartTypeList_SelectedIndexChanged uses it to undo the
        /// deselect caused by such a click.
        /// </summary>
        private int m_nReturnSelIndex;
        /// <summary>
        /// When set, each rebuild halves 2D object scaling and refreshes the control so the preview
        /// redraws at once.
        /// </summary>
        private bool m_bPreview;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the controls and the descriptor tables but fills no list. The lists are filled
        /// only when the 2D/3D combo selection changes, usually through UpdatePageFromChart.
        /// </summary>
        public PageChartSelect(ChartWizardForm form)
        {
            m_WizardForm = form;
            // Matches combo index 0. Until the combo fires its event, every descriptor is checked
            // against the Standard device.
            m_nRenderDevice = RenderDevice.Standard;

            this.InitializeComponent();
            // Without owner drawing the ListBox would never raise DrawItem, and subtype entries
            // would lose their special colours.
            m_ChartSubTypeList.DrawMode = DrawMode.OwnerDrawFixed;
            // Both tables must exist before any list is filled. PopulateChartTypeList reads
            // m_arrChartTypes, and the type handler reads m_arrSubtypeArrays.
            InitChartTypes();
            InitSubtypeArrays();
        }

        /// <summary>
        /// Switches the appearance to fill-effect mode and adds five colours. The callers use this
        /// for the multi-coloured and pie subtypes, whose sample data has five points or slices.
        /// </summary>
        private void AddAppearanceColors(Xceed.Chart.Core.Appearance appearance)
        {
            appearance.FillMode = AppearanceFillMode.DataPoints;
            appearance.FillEffects.Add(new FillEffect(Color.Red));
            appearance.FillEffects.Add(new FillEffect(Color.Yellow));
            appearance.FillEffects.Add(new FillEffect(Color.PaleGreen));
            appearance.FillEffects.Add(new FillEffect(Color.CornflowerBlue));
            appearance.FillEffects.Add(new FillEffect(Color.MediumOrchid));
        }

        /// <summary>
        /// Draws each subtype entry with its display text and colour. Windows passes an index of -1
        /// when there is nothing to draw, for example when the list is empty, so that case draws
        /// nothing.
        /// </summary>
        private void ChartSubTypeList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index != -1)
            {
                WizardTypeInfo info = (WizardTypeInfo)m_ChartSubTypeList.Items[e.Index];

                // The selected check comes first so highlighted entries always use the system
                // highlight text colour. The descriptor's special brush is used only for entries
                // that are not selected.
                Brush brush = Brushes.Black;
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    brush = SystemBrushes.HighlightText;
                else if (info.NeedsSpecialColor())
                    brush = info.GetSpecialBrush();

                // Background first, then text, then focus rectangle. Without the background call,
                // earlier text and highlight would stay behind the new drawing.
                e.DrawBackground();
                e.Graphics.DrawString(info.ToString(), e.Font, brush, (RectangleF)e.Bounds, StringFormat.GenericDefault);
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Fires when the user picks a subtype and also when PopulateChartSubtypeList sets
        /// SelectedIndex after refilling the list.
        /// </summary>
        private void ChartSubTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            WizardTypeInfo tag = (WizardTypeInfo)m_ChartSubTypeList.SelectedItem;
            // Remembering the descriptor in Tag lets PopulateChartSubtypeList reselect the same
            // subtype after the list is rebuilt, for example after a 2D/3D switch. It works only
            // when that descriptor passes the new device filter.
            m_ChartSubTypeList.Tag = tag;
            // The chart is rebuilt before the form is notified, so the form always sees the chart
            // that matches the new choice.
            this.UpdateChartFromPage();
            m_WizardForm.OnNewChartSelected();
        }

        /// <summary>
        /// A click on blank space in a ListView clears its selection. The current row is saved here
        /// so the change handler can put it back. A click on an item stores -1, so a normal change
        /// of type is not undone.
        /// </summary>
        private void ChartTypeList_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_ChartTypeList.GetItemAt(e.X, e.Y) == null)
                m_nReturnSelIndex = GetSelectedIndex();
            else
                m_nReturnSelIndex = -1;
        }

        private void ChartTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A ListView usually raises this event twice on a change: once with nothing selected,
            // after the old item loses selection, and once when the new item is selected. The
            // empty pass is ignored unless a blank-space click was recorded.
            int selectedIndex = GetSelectedIndex();
            if (selectedIndex == -1)
            {
                // Selecting the saved row raises this event again. On that pass an item is
                // selected, so the subtype list is rebuilt for the restored type.
                if (m_nReturnSelIndex != -1)
                {
                    int nReturnSelIndex = m_nReturnSelIndex;
                    m_nReturnSelIndex = -1;
                    m_ChartTypeList.Items[nReturnSelIndex].Selected = true;
                }
            }
            else
            {
                ListViewItem item = m_ChartTypeList.Items[selectedIndex];
                // The Tag holds a boxed int. Unboxing it straight to WizardChartType relies on
                // that enum having int as its underlying type. The type number picks the subtype
                // array.
                PopulateChartSubtypeList((WizardChartType)item.Tag);
            }
        }

        /// <summary>
        /// Maps combo index 0 to the Standard device and any other index to OpenGL. It then
        /// rebuilds the type list, which in turn refills the subtype list and rebuilds the chart
        /// for the new device.
        /// </summary>
        private void Combo2Dor3D_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Combo2Dor3D.SelectedIndex == 0)
                m_nRenderDevice = RenderDevice.Standard;
            else
                m_nRenderDevice = RenderDevice.OpenGL;
            PopulateChartTypeList();
        }

        /// <summary>
        /// Builds an area sample from five points. Subtype 0 is a single series. Subtypes 1 and 2
        /// stack a second series by value or by percent. Subtype 3 places the two series in
        /// separate depth rows.
        /// </summary>
        private void CreateAreaSeries(int nSubtypeIndex, Chart chart)
        {
            AreaSeries series = null;
            // series2 stays null unless the first switch creates it. The second switch uses it
            // only in the cases that the first switch also covers.
            AreaSeries series2 = null;
            series = (AreaSeries)chart.Series.Add(SeriesType.Area);
            series.DataLabels.Format = "<value>";
            series.Name = "Area 1";
            series.AreaFillEffect.SetSolidColor(Color.CornflowerBlue);
            WizardDataSource.PositiveIntData(series.Values, 5, 2);
            // Adds the second series for subtypes 1 to 3. A new subtype that needs series2 in the
            // second switch must also be listed here, or series2 is still null when the second
            // switch dereferences it.
            switch (nSubtypeIndex)
            {
                case 1:
                case 2:
                case 3:
                    series2 = (AreaSeries)chart.Series.Add(SeriesType.Area);
                    series2.DataLabels.Format = "<value>";
                    series2.Name = "Area 2";
                    series2.AreaFillEffect.SetSolidColor(Color.PaleGreen);
                    WizardDataSource.PositiveIntData(series2.Values, 5, 0);
                    break;
            }
            switch (nSubtypeIndex)
            {
                case 0:
                    chart.Axis(StandardAxis.Depth).Visible = false;
                    return;

                case 1:
                    chart.Axis(StandardAxis.Depth).Visible = false;
                    series2.MultiAreaMode = MultiAreaMode.Stacked;
                    // In the stacked subtypes the labels are aligned to the top so they sit at the
                    // upper edge of each stacked band.
                    series.DataLabels.VertAlign = VertAlign.Top;
                    series2.DataLabels.VertAlign = VertAlign.Top;
                    return;

                case 2:
                    chart.Axis(StandardAxis.Depth).Visible = false;
                    series2.MultiAreaMode = MultiAreaMode.StackedPercent;
                    series.DataLabels.VertAlign = VertAlign.Top;
                    series2.DataLabels.VertAlign = VertAlign.Top;
                    return;

                case 3:
                    // In the multi-row subtype the labels are turned off, and the chart depth is
                    // raised to 30 so both depth rows are visible.
                    series.DataLabels.Mode = DataLabelsMode.None;
                    series2.DataLabels.Mode = DataLabelsMode.None;
                    series2.MultiAreaMode = MultiAreaMode.Series;
                    chart.Depth = 30f;
                    return;
            }
        }

        /// <summary>
        /// The subtype arrives as a position in the Bar subtype array cast to BarSubtypes. That
        /// cast relies on the enum members following the order of the Bar entries built in
        /// InitSubtypeArrays.
        /// </summary>
        private void CreateBarSeries(BarSubtypes subtype, Chart chart)
        {
            BarSeries series = null;
            BarSeries series2 = null;

            series = (BarSeries)chart.Series.Add(SeriesType.Bar);
            series.Name = "Bar 1";
            series.DataLabels.Format = "<value>";
            series.BarFillEffect.SetSolidColor(Color.CornflowerBlue);
            WizardDataSource.PositiveIntData(series.Values, 5, 1);
            // Hidden for every bar subtype except the Manhattan case, which turns the depth axis
            // back on after adding its rows.
            chart.Axis(StandardAxis.Depth).Visible = false;

            // Adds the second series for the clustered, stacked and percent subtypes in both
            // orientations. The second switch sets MultiBarMode on series2 only for these
            // subtypes, plus the two subtypes that create their own extra series.
            switch (subtype)
            {
                case BarSubtypes.bsClusterBar:
                case BarSubtypes.bsStackedBar:
                case BarSubtypes.bsStackedPercentBar:
                case BarSubtypes.bsHorizontalCluster:
                case BarSubtypes.bsHorizontalStacked:
                case BarSubtypes.bsHorizontalStackedPercent:
                    series2 = (BarSeries)chart.Series.Add(SeriesType.Bar);
                    series2.DataLabels.Format = "<value>";
                    series2.Name = "Bar 2";
                    series2.BarFillEffect.SetSolidColor(Color.PaleGreen);
                    WizardDataSource.PositiveIntData(series2.Values, 5, 2);
                    break;
            }
            switch (subtype)
            {
                case BarSubtypes.bsMultiColorBar:
                    AddAppearanceColors(series.Appearance);
                    return;

                case BarSubtypes.bsClusterBar:
                    series2.MultiBarMode = MultiBarMode.Clustered;
                    return;

                case BarSubtypes.bsStackedBar:
                    series2.MultiBarMode = MultiBarMode.Stacked;
                    series.DataLabels.VertAlign = VertAlign.Top;
                    series2.DataLabels.VertAlign = VertAlign.Top;
                    return;

                case BarSubtypes.bsStackedPercentBar:
                    series2.MultiBarMode = MultiBarMode.StackedPercent;
                    series.DataLabels.VertAlign = VertAlign.Top;
                    series2.DataLabels.VertAlign = VertAlign.Top;
                    return;

                case BarSubtypes.bsHorizontalBar:
                    SetupHorizontalChart(chart);
                    return;

                case BarSubtypes.bsHorizontalCluster:
                    series2.MultiBarMode = MultiBarMode.Clustered;
                    SetupHorizontalChart(chart);
                    return;

                case BarSubtypes.bsHorizontalStacked:
                    series2.MultiBarMode = MultiBarMode.Stacked;
                    series.DataLabels.VertAlign = VertAlign.Top;
                    series2.DataLabels.VertAlign = VertAlign.Top;
                    SetupHorizontalChart(chart);
                    return;

                case BarSubtypes.bsHorizontalStackedPercent:
                    series2.MultiBarMode = MultiBarMode.StackedPercent;
                    series.DataLabels.VertAlign = VertAlign.Top;
                    series2.DataLabels.VertAlign = VertAlign.Top;
                    SetupHorizontalChart(chart);
                    return;

                // This subtype creates its second series only after the chart is made horizontal.
                // The series is stacked and filled by NegativeIntData, so its bars extend on the
                // other side of zero from the first series.
                case BarSubtypes.bsHorizontalZeroAxis:
                    SetupHorizontalChart(chart);
                    series2 = (BarSeries)chart.Series.Add(SeriesType.Bar);
                    series2.MultiBarMode = MultiBarMode.Stacked;
                    series2.DataLabels.Format = "<value>";
                    series2.Name = "Bar 2";
                    series2.BarFillEffect.SetSolidColor(Color.PaleGreen);
                    WizardDataSource.NegativeIntData(series2.Values, 5, 2);
                    return;

                // Three bar series in Series mode, each in its own depth row. Labels are off
                // because they would overlap in this view. The plot is a 50 by 50 by 50 box seen
                // from the predefined IsoNW projection.
                case BarSubtypes.bsManhattan:
                    {
                        series.DataLabels.Mode = DataLabelsMode.None;
                        series2 = (BarSeries)chart.Series.Add(SeriesType.Bar);
                        series2.MultiBarMode = MultiBarMode.Series;
                        series2.DataLabels.Mode = DataLabelsMode.None;
                        series2.Name = "Bar 2";
                        series2.BarFillEffect.SetSolidColor(Color.PaleGreen);
                        WizardDataSource.PositiveIntData(series2.Values, 5, 2);
                        BarSeries series3 = (BarSeries)chart.Series.Add(SeriesType.Bar);
                        series3.MultiBarMode = MultiBarMode.Series;
                        series3.DataLabels.Mode = DataLabelsMode.None;
                        series3.Name = "Bar 3";
                        series3.BarFillEffect.SetSolidColor(Color.Crimson);
                        WizardDataSource.PositiveIntData(series3.Values, 5, 0);
                        chart.Width = 50f;
                        chart.Height = 50f;
                        chart.Depth = 50f;
                        chart.View.SetPredefinedProjection(PredefinedProjection.IsoNW);
                        chart.Axis(StandardAxis.Depth).Visible = true;
                        return;
                    }

                case BarSubtypes.bsSmoothEdgeBar:
                    series.BarStyle = BarStyle.SmoothEdgeBar;
                    return;

                case BarSubtypes.bsCone:
                    series.BarStyle = BarStyle.Cone;
                    return;

                case BarSubtypes.bsCylinder:
                    series.BarStyle = BarStyle.Cylinder;
                    return;

                // The plain bar needs nothing beyond the common setup done before the switches.
                case BarSubtypes.bsStandardBar:
                    return;
            }
        }

        /// <summary>
        /// Builds one bubble series. The five sizes are filled here for every subtype, and the
        /// values are filled per subtype. The axes get dashed grids, and X grid lines are shown on
        /// the back wall only.
        /// </summary>
        private void CreateBubbleSeries(int nSubtypeIndex, Chart chart)
        {
            BubbleSeries series = (BubbleSeries)chart.Series.Add(SeriesType.Bubble);
            series.DataLabels.Format = "<value>";
            series.Name = "Bubble";
            series.BubbleFillEffect.SetSolidColor(Color.Crimson);
            WizardDataSource.PositiveIntData(series.Sizes, 5, 2);
            series.InflateMargins = true;
            // Runs before the grid-line settings so those settings apply to the orthogonal layout
            // with zero-width walls.
            this.SetupOrtho3DChart(chart);
            chart.Axis(StandardAxis.PrimaryY).MajorGridLine.Pattern = LinePattern.Dash;
            chart.Axis(StandardAxis.PrimaryX).MajorGridLine.Pattern = LinePattern.Dash;
            chart.Axis(StandardAxis.PrimaryX).SetMajorShowAtWall(ChartWallType.Back, true);
            chart.Axis(StandardAxis.PrimaryX).SetMajorShowAtWall(ChartWallType.Floor, false);
            switch (nSubtypeIndex)
            {
                case 0:
                    series.BubbleStyle = PointStyle.Sphere;
                    WizardDataSource.PositiveIntData(series.Values, 5, 0);
                    return;

                case 1:
                    series.BubbleStyle = PointStyle.Sphere;
                    WizardDataSource.PositiveIntData(series.Values, 5, 0);
                    this.AddAppearanceColors(series.Appearance);
                    return;

                // Uses separate X values from PosNegIntData, together with Y values from the same
                // generator. The X axis is switched to a value scale, and both axes are positioned
                // through PositionAxis with 0.0.
                case 2:
                    series.UseXValues = true;
                    series.BubbleStyle = PointStyle.Sphere;
                    WizardDataSource.PosNegIntData(series.Values, 5, 0);
                    WizardDataSource.PosNegIntData(series.XValues, 5, 1);
                    chart.Axis(StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.Numeric;
                    chart.Axis(StandardAxis.PrimaryX).PositionAxis(0, 0.0, true);
                    chart.Axis(StandardAxis.PrimaryY).PositionAxis(2, 0.0, true);
                    this.AddAppearanceColors(series.Appearance);
                    return;
            }
        }

        /// <summary>
        /// Builds one float bar series. Each bar runs from a begin value to an end value, and the
        /// legend shows both ends. Subtypes 0 and 1 are vertical and horizontal bars with random
        /// float ends. Subtype 2 is a Gantt-style sample with date ranges.
        /// </summary>
        private void CreateFloatBarSeries(int nSubtypeIndex, Chart chart)
        {
            FloatBarSeries series = (FloatBarSeries)chart.Series.Add(SeriesType.FloatBar);
            series.Legend.Format = "<begin> <end>";
            series.DataLabels.Format = "<label>";
            series.Name = "FloatBar";
            chart.Axis(StandardAxis.Depth).Visible = false;
            switch (nSubtypeIndex)
            {
                case 0:
                    WizardDataSource.PositiveFloatData(series.EndValues, 5, 1);
                    WizardDataSource.PositiveFloatData(series.BeginValues, 5, 2);
                    this.AddAppearanceColors(series.Appearance);
                    return;

                case 1:
                    this.SetupHorizontalChart(chart);
                    WizardDataSource.PositiveFloatData(series.EndValues, 5, 1);
                    WizardDataSource.PositiveFloatData(series.BeginValues, 5, 2);
                    this.AddAppearanceColors(series.Appearance);
                    return;

                // Bars are added as begin/end pairs of OLE automation dates, which count days as
                // doubles, so a three-day task spans 3.0 units. Because the chart is horizontal,
                // the value axis that gets the DateTime scale and format is PrimaryY.
                case 2:
                    {
                        this.SetupHorizontalChart(chart);
                        series.InflateMargins = true;
                        series.FloatBarFillEffect.SetSolidColor(Color.Orange);
                        series.BeginValues.ValueFormatting.Format = ValueFormat.DateTime;
                        series.EndValues.ValueFormatting.Format = ValueFormat.DateTime;
                        DateTime time = new DateTime(0x7db, 3, 0x19);
                        DateTime time2 = new DateTime(0x7db, 3, 0x1b);
                        series.AddFloatBar(time.ToOADate(), time2.ToOADate());
                        time = new DateTime(0x7db, 3, 0x1c);
                        time2 = new DateTime(0x7db, 3, 0x1f);
                        series.AddFloatBar(time.ToOADate(), time2.ToOADate());
                        time = new DateTime(0x7db, 4, 1);
                        time2 = new DateTime(0x7db, 4, 4);
                        series.AddFloatBar(time.ToOADate(), time2.ToOADate());
                        time = new DateTime(0x7db, 4, 3);
                        time2 = new DateTime(0x7db, 4, 7);
                        series.AddFloatBar(time.ToOADate(), time2.ToOADate());
                        time = new DateTime(0x7db, 4, 7);
                        time2 = new DateTime(0x7db, 4, 9);
                        series.AddFloatBar(time.ToOADate(), time2.ToOADate());
                        chart.Axis(StandardAxis.PrimaryY).ScaleMode = AxisScaleMode.DateTime;
                        chart.Axis(StandardAxis.PrimaryY).ValueFormatting.Format = ValueFormat.DateTime;
                        // Date labels are rotated so they do not overlap along the horizontal
                        // value axis.
                        chart.Axis(StandardAxis.PrimaryY).SetPredefinedTextLayout(PredefinedTextLayout.TiltedAscending);
                        chart.Axis(StandardAxis.PrimaryX).SetMajorShowAtWall(ChartWallType.Back, true);
                        chart.Axis(StandardAxis.PrimaryX).DimensionScale.DisplayDataPointsBetweenTicks = false;
                        return;
                    }
            }
        }

        /// <summary>
        /// Builds a 20 by 20 grid surface. With a label every 5 data points, each of the X and
        /// depth axes shows 20 / 5 = 4 label intervals. The subtypes differ only in palette, frame,
        /// flat drawing and view.
        /// </summary>
        private void CreateGridSurfaceSeries(int nSubtypeIndex, Chart chart)
        {
            chart.Width = 55f;
            chart.Depth = 55f;
            chart.Height = 36f;
            chart.Axis(StandardAxis.PrimaryX).DimensionScale.NumberOfDataPointsBetweenTicks = 5;
            chart.Axis(StandardAxis.PrimaryX).DimensionScale.NumberOfDataPointsBetweenLabels = 5;
            chart.Axis(StandardAxis.Depth).SetMajorShowAtWall(ChartWallType.Floor, true);
            chart.Axis(StandardAxis.Depth).DimensionScale.NumberOfDataPointsBetweenTicks = 5;
            chart.Axis(StandardAxis.Depth).DimensionScale.NumberOfDataPointsBetweenLabels = 5;
            GridSurfaceSeries series = (GridSurfaceSeries)chart.Series.Add(SeriesType.GridSurface);
            series.Data.SetGridSize(20, 20);
            WizardDataSource.FillGridSurface(series);
            switch (nSubtypeIndex)
            {
                case 0:
                    chart.View.SetPredefinedProjection(PredefinedProjection.IsoNW);
                    return;

                // A smooth palette with no frame lines. The legend shows zone values instead of a
                // series name.
                case 1:
                    series.SmoothPalette = true;
                    series.FrameStyle = SurfaceFrameStyle.None;
                    series.Legend.Format = "<zone_value>";
                    chart.View.SetPredefinedProjection(PredefinedProjection.IsoNW);
                    return;

                // A contour view: the surface is drawn flat at the base, the left and back walls
                // and the Y axis are hidden, the light is flat, and the view looks from the front,
                // so only the colour zones carry the values.
                case 2:
                    series.DrawFlat = true;
                    series.PositionMode = SurfacePositionMode.AxisBegin;
                    chart.Wall(ChartWallType.Left).Visible = false;
                    chart.Wall(ChartWallType.Back).Visible = false;
                    chart.Axis(StandardAxis.PrimaryY).Visible = false;
                    chart.LightModel.SetPredefinedScheme(LightScheme.Flat);
                    chart.View.SetPredefinedProjection(PredefinedProjection.Front);
                    return;

                // A wireframe: the fill is removed and the standard frame is kept.
                case 3:
                    series.FillStyle = SurfaceFillStyle.None;
                    series.FrameStyle = SurfaceFrameStyle.Mesh;
                    chart.View.SetPredefinedProjection(PredefinedProjection.IsoNW);
                    return;
            }
        }

        /// <summary>
        /// Builds a high-low series from five high and five low values, with the depth axis hidden.
        /// Subtype 1 adds explicit X values.
        /// </summary>
        private void CreateHighLowSeries(int nSubtypeIndex, Chart chart)
        {
            HighLowSeries series = (HighLowSeries)chart.Series.Add(SeriesType.HighLow);
            series.Name = "High-Low";
            series.DataLabels.Mode = DataLabelsMode.None;
            series.HighFillEffect.SetSolidColor(Color.SlateBlue);
            series.LowFillEffect.SetSolidColor(Color.IndianRed);
            WizardDataSource.PositiveIntData(series.HighValues, 5, 2);
            WizardDataSource.PositiveIntData(series.LowValues, 5, 1);
            chart.Axis(StandardAxis.Depth).Visible = false;
            switch (nSubtypeIndex)
            {
                case 0:
                    return;

                case 1:
                    // The five X values match the five data points. On a value scale the gaps
                    // differ, for example 14.6 - 11.2 = 3.4 but 15.5 - 14.6 = 0.9, so the uneven
                    // spacing becomes visible.
                    series.UseXValues = true;
                    series.XValues.Add(11.2);
                    series.XValues.Add(14.6);
                    series.XValues.Add(15.5);
                    series.XValues.Add(19);
                    series.XValues.Add(20.1);
                    chart.Axis(StandardAxis.PrimaryY).MajorGridLine.Pattern = LinePattern.Dash;
                    chart.Axis(StandardAxis.PrimaryX).MajorGridLine.Pattern = LinePattern.Dash;
                    chart.Axis(StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.Numeric;
                    chart.Axis(StandardAxis.PrimaryX).SetMajorShowAtWall(ChartWallType.Back, true);
                    return;
            }
        }

        /// <summary>
        /// Builds a line sample from five points. The first switch adds a second series for the
        /// overlapped, stacked and percent subtypes, with and without markers. The second switch
        /// sets each subtype's mode, colours and markers.
        /// </summary>
        private void CreateLineSeries(int nSubtypeIndex, Chart chart)
        {
            LineSeries series = null;
            LineSeries series2 = null;
            series = (LineSeries)chart.Series.Add(SeriesType.Line);
            series.DataLabels.Format = "<value>";
            series.Name = "Line 1";
            series.Markers.Style = PointStyle.Bar;
            WizardDataSource.PositiveIntData(series.Values, 5, 2);
            chart.Axis(StandardAxis.Depth).Visible = false;
            // The listed subtypes are exactly those whose cases in the second switch set
            // MultiLineMode on series2. Keep the two switches in step.
            switch (nSubtypeIndex)
            {
                case 1:
                case 2:
                case 3:
                case 5:
                case 6:
                case 7:
                    series.LineBorder.Color = Color.MidnightBlue;
                    series.Markers.Border.Color = Color.MidnightBlue;
                    series2 = (LineSeries)chart.Series.Add(SeriesType.Line);
                    series2.DataLabels.Format = "<value>";
                    series2.Name = "Line 2";
                    series2.LineBorder.Color = Color.SeaGreen;
                    series2.Markers.Border.Color = Color.SeaGreen;
                    series2.Markers.Style = PointStyle.Bar;
                    WizardDataSource.PositiveIntData(series2.Values, 5, 1);
                    break;
            }
            switch (nSubtypeIndex)
            {
                case 0:
                    series.LineBorder.Color = Color.OrangeRed;
                    chart.Axis(StandardAxis.PrimaryY).MajorGridLine.Pattern = LinePattern.Dash;
                    return;

                case 1:
                    series2.MultiLineMode = MultiLineMode.Overlaped;
                    return;

                case 2:
                    series2.MultiLineMode = MultiLineMode.Stacked;
                    return;

                case 3:
                    series2.MultiLineMode = MultiLineMode.StackedPercent;
                    return;

                case 4:
                    series.LineBorder.Color = Color.SlateBlue;
                    series.Markers.Border.Color = Color.SlateBlue;
                    series.Markers.Visible = true;
                    chart.Axis(StandardAxis.PrimaryY).MajorGridLine.Pattern = LinePattern.Dash;
                    return;

                case 5:
                    series.Markers.Visible = true;
                    series2.MultiLineMode = MultiLineMode.Overlaped;
                    series2.Markers.Visible = true;
                    return;

                case 6:
                    series.Markers.Visible = true;
                    series2.MultiLineMode = MultiLineMode.Stacked;
                    series2.Markers.Visible = true;
                    return;

                case 7:
                    series.Markers.Visible = true;
                    series2.MultiLineMode = MultiLineMode.StackedPercent;
                    series2.Markers.Visible = true;
                    return;

                // A pipe line at 10 percent depth, with small sphere markers that size their own
                // depth.
                case 8:
                    series.LineStyle = LineSeriesStyle.Tube;
                    series.LineBorder.Width = 0;
                    series.DepthPercent = 10;
                    series.LineBorder.Width = 0;
                    series.Markers.Visible = true;
                    series.Markers.Style = PointStyle.Sphere;
                    series.Markers.Border.Width = 0;
                    series.Markers.AutoDepth = true;
                    series.Markers.Width = 4f;
                    series.Markers.Height = 4f;
                    return;

                case 9:
                    series.LineStyle = LineSeriesStyle.Tape;
                    series.Markers.Visible = true;
                    return;
            }
        }

        /// <summary>
        /// Builds a mesh surface with value-scaled X and depth axes. Rounding to ticks is turned
        /// off so the axes end at the data extremes. Subtypes 0, 1 and 3 use the spiral sample
        /// data. Subtype 2 fills a 20 by 20 grid and shows it as a flat contour.
        /// </summary>
        private void CreateMeshSurfaceSeries(int nSubtypeIndex, Chart chart)
        {
            chart.Width = 55f;
            chart.Depth = 55f;
            chart.Height = 36f;
            chart.Axis(StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.Numeric;
            chart.Axis(StandardAxis.PrimaryX).NumericScale.RoundToTickMax = false;
            chart.Axis(StandardAxis.PrimaryX).NumericScale.RoundToTickMin = false;
            chart.Axis(StandardAxis.PrimaryX).MajorGridLine.Pattern = LinePattern.Dash;
            chart.Axis(StandardAxis.Depth).ScaleMode = AxisScaleMode.Numeric;
            chart.Axis(StandardAxis.Depth).NumericScale.RoundToTickMax = false;
            chart.Axis(StandardAxis.Depth).NumericScale.RoundToTickMin = false;
            chart.Axis(StandardAxis.Depth).SetMajorShowAtWall(ChartWallType.Floor, true);
            chart.Axis(StandardAxis.Depth).MajorGridLine.Pattern = LinePattern.Dash;
            MeshSurfaceSeries series = (MeshSurfaceSeries)chart.Series.Add(SeriesType.MeshSurface);
            switch (nSubtypeIndex)
            {
                case 0:
                    WizardDataSource.SpiralMesh(series);
                    chart.View.SetPredefinedProjection(PredefinedProjection.IsoNW);
                    return;

                case 1:
                    WizardDataSource.SpiralMesh(series);
                    series.SmoothPalette = true;
                    series.Legend.Format = "<zone_value>";
                    series.FrameStyle = SurfaceFrameStyle.None;
                    chart.View.SetPredefinedProjection(PredefinedProjection.IsoNW);
                    return;

                case 2:
                    // The grid size is set before FillMeshSurface, which fills the data that
                    // SetGridSize sized.
                    series.Data.SetGridSize(20, 20);
                    WizardDataSource.FillMeshSurface(series);
                    series.DrawFlat = true;
                    series.PositionMode = SurfacePositionMode.AxisBegin;
                    chart.Wall(ChartWallType.Left).Visible = false;
                    chart.Wall(ChartWallType.Back).Visible = false;
                    chart.Axis(StandardAxis.PrimaryY).Visible = false;
                    chart.LightModel.SetPredefinedScheme(LightScheme.Flat);
                    chart.View.SetPredefinedProjection(PredefinedProjection.Front);
                    return;

                case 3:
                    WizardDataSource.SpiralMesh(series);
                    series.FillStyle = SurfaceFillStyle.None;
                    series.FrameStyle = SurfaceFrameStyle.Mesh;
                    chart.View.SetPredefinedProjection(PredefinedProjection.IsoNW);
                    return;
            }
        }

        /// <summary>
        /// Builds a five-slice pie seen from the top. The slices total 35 + 17 + 42 + 28 + 9 = 131,
        /// so the largest slice takes about 32 percent of the circle. Border lines are turned off
        /// for every subtype.
        /// </summary>
        private void CreatePieSeries(int nSubtypeIndex, Chart chart)
        {
            chart.View.SetPredefinedProjection(PredefinedProjection.Top);
            PieSeries series = (PieSeries)chart.Series.Add(SeriesType.Pie);
            series.Name = "Pie Chart";
            series.LabelMode = PieLabelMode.Rim;
            series.Appearance.LineMode = AppearanceLineMode.Series;
            AddAppearanceColors(series.Appearance);
            series.AddPie(35.0, 0.0, "Pie 1");
            series.AddPie(17.0, 0.0, "Pie 2");
            series.AddPie(42.0, 0.0, "Pie 3");
            series.AddPie(28.0, 0.0, "Pie 4");
            series.AddPie(9.0, 0.0, "Pie 5");
            switch (nSubtypeIndex)
            {
                case 0:
                    series.PieBorder.Width = 0;
                    series.PieStyle = PieStyle.Pie;
                    return;

                case 1:
                    series.PieBorder.Width = 0;
                    series.PieStyle = PieStyle.Torus;
                    return;

                case 2:
                    series.PieBorder.Width = 0;
                    series.PieStyle = PieStyle.Pie;
                    // Detachments are indexed by slice, so indices 0 to 4 cover all five slices.
                    // Slice 0 stays attached and the others move out by different amounts.
                    series.Detachments[0] = 0;
                    series.Detachments[1] = 5;
                    series.Detachments[2] = 3.25;
                    series.Detachments[3] = 5.5;
                    series.Detachments[4] = 4.5;
                    return;

                case 3:
                    series.PieBorder.Width = 0;
                    series.PieStyle = PieStyle.SmoothEdgePie;
                    return;
            }
        }

        /// <summary>
        /// Builds a point series of five values. Subtypes 0 and 1 are category charts with the
        /// depth axis hidden. Subtype 2 adds X values for a 2D scatter. Subtype 3 adds X and Z
        /// values for a 3D scatter inside a 45 by 45 by 45 box.
        /// </summary>
        private void CreatePointSeries(int nSubtypeIndex, Chart chart)
        {
            PointSeries series = (PointSeries)chart.Series.Add(SeriesType.Point);
            series.DataLabels.Format = "<value>";
            series.Name = "Point";
            series.PointFillEffect.SetSolidColor(Color.Orange);
            WizardDataSource.PositiveIntData(series.Values, 5, 2);
            switch (nSubtypeIndex)
            {
                case 0:
                    chart.Axis(StandardAxis.Depth).Visible = false;
                    return;

                case 1:
                    chart.Axis(StandardAxis.Depth).Visible = false;
                    // Predefined fill mode colours points by their position instead of using the
                    // one orange fill.
                    series.Appearance.FillMode = AppearanceFillMode.Predefined;
                    return;

                case 2:
                    series.UseXValues = true;
                    series.InflateMargins = true;
                    WizardDataSource.PositiveIntData(series.XValues, 5, 0);
                    chart.Axis(StandardAxis.PrimaryY).MajorGridLine.Pattern = LinePattern.Dash;
                    chart.Axis(StandardAxis.PrimaryX).MajorGridLine.Pattern = LinePattern.Dash;
                    chart.Axis(StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.Numeric;
                    chart.Axis(StandardAxis.PrimaryX).SetMajorShowAtWall(ChartWallType.Back, true);
                    chart.Axis(StandardAxis.Depth).Visible = false;
                    return;

                // The depth axis is kept for this subtype. Both it and X use value scales, and
                // depth grid lines go on the floor and left walls so each point can be read
                // against all three axes.
                case 3:
                    series.UseXValues = true;
                    series.UseZValues = true;
                    series.InflateMargins = true;
                    WizardDataSource.PositiveIntData(series.XValues, 5, 0);
                    WizardDataSource.PositiveIntData(series.ZValues, 5, 1);
                    chart.Axis(StandardAxis.PrimaryY).MajorGridLine.Pattern = LinePattern.Dash;
                    chart.Axis(StandardAxis.PrimaryX).MajorGridLine.Pattern = LinePattern.Dash;
                    chart.Axis(StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.Numeric;
                    chart.Axis(StandardAxis.PrimaryX).SetMajorShowAtWall(ChartWallType.Back, true);
                    chart.Axis(StandardAxis.Depth).MajorGridLine.Pattern = LinePattern.Dash;
                    chart.Axis(StandardAxis.Depth).ScaleMode = AxisScaleMode.Numeric;
                    chart.Axis(StandardAxis.Depth).SetMajorShowAtWall(ChartWallType.Floor, true);
                    chart.Axis(StandardAxis.Depth).SetMajorShowAtWall(ChartWallType.Left, true);
                    chart.View.SetPredefinedProjection(PredefinedProjection.IsoNW);
                    chart.Width = 45f;
                    chart.Height = 45f;
                    chart.Depth = 45f;
                    return;
            }
        }

        /// <summary>
        /// Builds a polar series from Cardioid sample data. The two switches are independent flags:
        /// subtypes 2 and 3 are filled, and subtypes 1 and 3 show markers. So subtype 3 gets both,
        /// and subtype 0 is a plain line.
        /// </summary>
        private void CreatePolarSeries(int nSubtypeIndex, Chart chart)
        {
            chart.View.SetPredefinedProjection(PredefinedProjection.None);
            chart.Axis(StandardAxis.Polar).MajorGridLine.Pattern = LinePattern.Dash;
            chart.Width = 70f;
            chart.Height = 70f;
            PolarSeries series = (PolarSeries)chart.Series.Add(SeriesType.Polar);
            series.PolarBorder.Color = Color.OrangeRed;
            series.DataLabels.Mode = DataLabelsMode.None;
            series.Values.ValueFormatting.Format = ValueFormat.CustomAll;
            series.Values.ValueFormatting.CustomFormat = "0.00";
            series.Name = "Polar";
            // With the Standard device the markers are plus signs, and with OpenGL they are
            // squares.
            series.Markers.Style = (m_nRenderDevice == RenderDevice.Standard) ? PointStyle.Cross : PointStyle.Bar;
            WizardDataSource.Cardioid(series.Values, series.Angles, 40);
            switch (nSubtypeIndex)
            {
                case 2:
                case 3:
                    series.Style = PolarStyle.FilledArea;
                    series.PolarFillEffect.SetSolidColor(Color.Gold);
                    break;
            }
            switch (nSubtypeIndex)
            {
                case 1:
                case 3:
                    series.Markers.Visible = true;
                    series.Markers.Border.Width = 0;
                    series.Markers.Width = 2f;
                    series.Markers.Height = 2f;
                    break;
            }
        }

        /// <summary>
        /// Builds a five-value radar chart with depth 0. Subtype 1 adds markers, subtype 2 fills
        /// the area, and subtype 3 does both. Subtype 4 also fills at 50 percent transparency and
        /// switches to a perspective view with depth 20.
        /// </summary>
        private void CreateRadarSeries(int nSubtypeIndex, Chart chart)
        {
            chart.View.SetPredefinedProjection(PredefinedProjection.None);
            chart.Axis(StandardAxis.Radar).MajorGridLine.Pattern = LinePattern.Dash;
            chart.Width = 70f;
            chart.Height = 70f;
            chart.Depth = 0f;
            RadarSeries series = (RadarSeries)chart.Series.Add(SeriesType.Radar);
            series.RadarBorder.Color = Color.OrangeRed;
            series.DataLabels.Mode = DataLabelsMode.None;
            series.Values.ValueFormatting.Format = ValueFormat.CustomAll;
            series.Values.ValueFormatting.CustomFormat = "0.00";
            series.Name = "Radar";
            series.Markers.Border.Width = 0;
            series.Markers.Width = 2.3f;
            series.Markers.Height = 2.3f;
            // The same device rule as the polar builder: plus markers for the Standard device and
            // squares for OpenGL.
            series.Markers.Style = (m_nRenderDevice == RenderDevice.Standard) ? PointStyle.Cross : PointStyle.Bar;
            series.Values.Add(10.4);
            series.Values.Add(12);
            series.Values.Add(11.1);
            series.Values.Add(11.5);
            series.Values.Add(9.8);
            switch (nSubtypeIndex)
            {
                case 1:
                    series.Markers.Visible = true;
                    return;

                case 2:
                    series.Style = RadarStyle.FilledArea;
                    series.RadarFillEffect.SetSolidColor(Color.Gold);
                    return;

                case 3:
                    series.Markers.Visible = true;
                    series.Style = RadarStyle.FilledArea;
                    series.RadarFillEffect.SetSolidColor(Color.Gold);
                    return;

                case 4:
                    series.Markers.Visible = true;
                    series.Style = RadarStyle.FilledArea;
                    series.RadarFillEffect.SetSolidColor(Color.Gold);
                    series.RadarFillEffect.SetTransparencyPercent(50f);
                    chart.View.SetPredefinedProjection(PredefinedProjection.Perspective);
                    chart.Depth = 20f;
                    return;
            }
        }

        /// <summary>
        /// Builds a shape series on a value-scaled X axis with dashed grids. Subtype 0 draws
        /// cylinders in the orthogonal layout without Z values. Subtypes 1 and 2 use Z values on a
        /// value-scaled depth axis in an IsoNW box, drawn as boxes and as spheres.
        /// </summary>
        private void CreateShapeSeries(int nSubtypeIndex, Chart chart)
        {
            chart.Axis(StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.Numeric;
            chart.Axis(StandardAxis.PrimaryX).SetMajorShowAtWall(ChartWallType.Back, true);
            chart.Axis(StandardAxis.PrimaryX).MajorGridLine.Pattern = LinePattern.Dash;
            chart.Axis(StandardAxis.PrimaryY).MajorGridLine.Pattern = LinePattern.Dash;
            ShapeSeries series = (ShapeSeries)chart.Series.Add(SeriesType.Shape);
            series.Name = "Shape";
            series.Legend.Format = "<ysize>";
            series.DataLabels.Format = "<ysize>";
            series.ShapeFillEffect.SetSolidColor(Color.CornflowerBlue);
            switch (nSubtypeIndex)
            {
                case 0:
                    // Each call passes six numbers. In this subtype the fourth number is always
                    // 5.0 and the sixth is always 0.4, so only the other values vary between
                    // shapes.
                    series.AddShape(2.5, 1.0, 1.0, 5.0, 5.0, 0.4);
                    series.AddShape(3.0, 4.0, 3.2, 5.0, 6.0, 0.4);
                    series.AddShape(4.0, 5.9, 4.1, 5.0, 8.0, 0.4);
                    series.AddShape(2.0, 8.3, 8.2, 5.0, 4.0, 0.4);
                    series.AddShape(4.0, 9.1, 4.7, 5.0, 8.0, 0.4);
                    series.XSizesUnits = MeasurementUnits.Scale;
                    series.InflateMargins = true;
                    series.ShapeBorder.Width = 0;
                    series.ShapeStyle = BarStyle.Cylinder;
                    series.UseXValues = true;
                    series.UseZValues = false;
                    this.SetupOrtho3DChart(chart);
                    return;

                case 1:
                    series.AddShape(2.5, 1.0, 1.0, 4.5, 5.0, 4.5);
                    series.AddShape(3.0, 4.0, 3.2, 4.5, 6.0, 4.5);
                    series.AddShape(4.0, 5.9, 4.1, 4.5, 8.0, 4.5);
                    series.AddShape(2.0, 8.3, 8.2, 4.5, 4.0, 4.5);
                    series.AddShape(4.0, 9.1, 4.7, 4.5, 8.0, 4.5);
                    series.ShapeStyle = BarStyle.Bar;
                    series.UseXValues = true;
                    series.UseZValues = true;
                    series.XSizesUnits = MeasurementUnits.Scale;
                    series.ZSizesUnits = MeasurementUnits.Scale;
                    series.InflateMargins = true;
                    chart.Width = 55f;
                    chart.Height = 39f;
                    chart.Depth = 55f;
                    chart.View.SetPredefinedProjection(PredefinedProjection.IsoNW);
                    chart.Axis(StandardAxis.Depth).ScaleMode = AxisScaleMode.Numeric;
                    chart.Axis(StandardAxis.Depth).MajorGridLine.Pattern = LinePattern.Dash;
                    chart.Axis(StandardAxis.Depth).SetMajorShowAtWall(ChartWallType.Floor, true);
                    chart.Axis(StandardAxis.Depth).SetMajorShowAtWall(ChartWallType.Left, true);
                    return;

                case 2:
                    // In the sphere subtype the last three numbers of each call are equal, and the
                    // X, Y and Z size units are all Scale, so the sizes are measured in the same
                    // scale units along all three axes.
                    series.AddShape(1.5, 1.0, 1.0, 12.7, 12.7, 12.7);
                    series.AddShape(6.9, 4.0, 3.2, 9.4, 9.4, 9.4);
                    series.AddShape(3.3, 5.9, 4.1, 15.2, 15.2, 15.2);
                    series.AddShape(8.1, 8.3, 8.2, 4.5, 4.5, 4.5);
                    series.AddShape(5.8, 9.1, 4.7, 2.5, 2.5, 2.5);
                    series.ShapeStyle = BarStyle.Ellipsoid;
                    series.UseXValues = true;
                    series.UseZValues = true;
                    series.XSizesUnits = MeasurementUnits.Scale;
                    series.ZSizesUnits = MeasurementUnits.Scale;
                    series.YSizesUnits = MeasurementUnits.Scale;
                    series.InflateMargins = true;
                    chart.Width = 55f;
                    chart.Height = 39f;
                    chart.Depth = 55f;
                    chart.View.SetPredefinedProjection(PredefinedProjection.IsoNW);
                    chart.Axis(StandardAxis.Depth).ScaleMode = AxisScaleMode.Numeric;
                    chart.Axis(StandardAxis.Depth).ScaleMode = AxisScaleMode.Numeric;
                    chart.Axis(StandardAxis.Depth).MajorGridLine.Pattern = LinePattern.Dash;
                    chart.Axis(StandardAxis.Depth).SetMajorShowAtWall(ChartWallType.Floor, true);
                    chart.Axis(StandardAxis.Depth).SetMajorShowAtWall(ChartWallType.Left, true);
                    return;
            }
        }

        /// <summary>
        /// Builds a stock series with ten open, high, low and close values, viewed from the
        /// FrontTopLeft projection. Subtypes 3 and 4 add ten date X values. The second switch then
        /// sets candle or stick drawing, with green up lines for the stick subtypes.
        /// </summary>
        private void CreateStockSeries(int nSubtypeIndex, Chart chart)
        {
            StockSeries series = (StockSeries)chart.Series.Add(SeriesType.Stock);
            series.DataLabels.Mode = DataLabelsMode.None;
            series.Name = "Stock";
            WizardDataSource.PositiveFloatData(series.OpenValues, 10, 0);
            WizardDataSource.PositiveFloatData(series.HighValues, 10, 1);
            WizardDataSource.PositiveFloatData(series.LowValues, 10, 2);
            WizardDataSource.PositiveFloatData(series.CloseValues, 10, 3);
            chart.View.SetPredefinedProjection(PredefinedProjection.FrontTopLeft);
            chart.Axis(StandardAxis.Depth).Visible = false;
            chart.Axis(StandardAxis.PrimaryY).MajorGridLine.Pattern = LinePattern.Dash;
            chart.Axis(StandardAxis.PrimaryX).SetMajorShowAtWall(ChartWallType.Floor, false);
            switch (nSubtypeIndex)
            {
                // The ten X values are OLE automation dates, one per point, so the X axis can
                // place points by date instead of by index.
                case 3:
                case 4:
                    series.UseXValues = true;
                    series.InflateMargins = true;
                    {
                        DateTime time = new DateTime(0x7db, 3, 0x18);
                        series.XValues.Add(time.ToOADate());
                        time = new DateTime(0x7db, 3, 0x19);
                        series.XValues.Add(time.ToOADate());
                        time = new DateTime(0x7db, 3, 0x1a);
                        series.XValues.Add(time.ToOADate());
                        time = new DateTime(0x7db, 3, 0x1b);
                        series.XValues.Add(time.ToOADate());
                        time = new DateTime(0x7db, 3, 0x1c);
                        series.XValues.Add(time.ToOADate());
                        time = new DateTime(0x7db, 3, 0x1f);
                        series.XValues.Add(time.ToOADate());
                        time = new DateTime(0x7db, 4, 1);
                        series.XValues.Add(time.ToOADate());
                        time = new DateTime(0x7db, 4, 2);
                        series.XValues.Add(time.ToOADate());
                        time = new DateTime(0x7db, 4, 3);
                        series.XValues.Add(time.ToOADate());
                        time = new DateTime(0x7db, 4, 4);
                        series.XValues.Add(time.ToOADate());
                        // Now and Now plus one day differ by 1.0 in OLE automation units, so
                        // CustomStep puts a major tick every day. Because the origin is the first
                        // X value, the ticks fall on the sample days.
                        TimeSpan span = new TimeSpan(1, 0, 0, 0);
                        double dNow = DateTime.Now.ToOADate();
                        double dOneDayLater = (DateTime.Now + span).ToOADate();
                        chart.Axis(StandardAxis.PrimaryX).ValueFormatting.Format = ValueFormat.DateTime;
                        chart.Axis(StandardAxis.PrimaryX).SetMajorShowAtWall(ChartWallType.Back, true);
                        chart.Axis(StandardAxis.PrimaryX).MajorGridLine.Pattern = LinePattern.Dash;
                        chart.Axis(StandardAxis.PrimaryX).SetPredefinedTextLayout(PredefinedTextLayout.TiltedAscending);
                        chart.Axis(StandardAxis.PrimaryX).ScaleMode = AxisScaleMode.Numeric;
                        chart.Axis(StandardAxis.PrimaryX).NumericScale.Origin = (double)series.XValues[0];
                        chart.Axis(StandardAxis.PrimaryX).NumericScale.MajorTickMode = MajorTickModeNumeric.CustomStep;
                        chart.Axis(StandardAxis.PrimaryX).NumericScale.CustomStep = dOneDayLater - dNow;
                        break;
                    }
            }
            switch (nSubtypeIndex)
            {
                case 0:
                    series.CandleStyle = CandleStyle.Bar;
                    return;

                case 1:
                    // With ShowOpen off the sticks show high, low and close only.
                    series.ShowOpen = false;
                    series.CandleStyle = CandleStyle.Stick;
                    series.UpLineProps.Color = Color.ForestGreen;
                    return;

                case 2:
                    series.CandleStyle = CandleStyle.Stick;
                    series.UpLineProps.Color = Color.ForestGreen;
                    return;

                case 3:
                    series.CandleStyle = CandleStyle.Bar;
                    return;

                case 4:
                    series.CandleStyle = CandleStyle.Stick;
                    series.UpLineProps.Color = Color.ForestGreen;
                    return;
            }
        }

        /// <summary>
        /// Standard Windows Forms dispose pattern. The container is disposed only on an explicit
        /// dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the row of the selected type item, or -1 when nothing is selected.
        /// </summary>
        private int GetSelectedIndex()
        {
            ListViewItem selectedItem = this.GetSelectedItem();
            if (selectedItem == null)
            {
                return -1;
            }
            return selectedItem.Index;
        }

        /// <summary>
        /// MultiSelect is off, so the first selected item found is the only one. The result is null
        /// while the ListView is between deselecting one item and selecting the next.
        /// </summary>
        private ListViewItem GetSelectedItem()
        {
            foreach (ListViewItem item in m_ChartTypeList.Items)
            {
                if (item.Selected)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Falls back to wctBar when nothing is selected, which is the case for the first fill of
        /// the type list.
        /// </summary>
        private WizardChartType GetSelectedType()
        {
            ListViewItem selectedItem = this.GetSelectedItem();
            if (selectedItem == null)
            {
                return WizardChartType.wctBar;
            }
            return (WizardChartType)selectedItem.Tag;
        }

        /// <summary>
        /// Finds the descriptor's position in the full subtype array by reference, not by name. If
        /// it is missing, or null, the result is 0, so the first subtype of the type is built.
        /// </summary>
        private int GetSubtypeFromInfo(Array arrSubtypes, WizardTypeInfo info)
        {
            for (int i = 0; i < arrSubtypes.GetLength(0); i++)
            {
                if (object.ReferenceEquals(arrSubtypes.GetValue(i), info))
                {
                    return i;
                }
            }
            return 0;
        }

        private void InitChartTypes()
        {
            ColumnHeader header = new ColumnHeader();
            // A single headerless column, 4 pixels narrower than the list, so each chart name fits
            // on one row.
            header.Width = m_ChartTypeList.Width - 4;
            m_ChartTypeList.Columns.Add(header);

            // The icons are loaded by name from an embedded resource set. They are added in the
            // same order as the descriptors, because list items use the type position as their
            // image index.
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager("Xceed.Chart.ImagesWizard", base.GetType().Assembly);
            m_ImageList = new ImageList();
            m_ImageList.Images.Add((Icon)manager.GetObject("Bar"));
            m_ImageList.Images.Add((Icon)manager.GetObject("Line"));
            m_ImageList.Images.Add((Icon)manager.GetObject("Area"));
            m_ImageList.Images.Add((Icon)manager.GetObject("Pie"));
            m_ImageList.Images.Add((Icon)manager.GetObject("Point"));
            m_ImageList.Images.Add((Icon)manager.GetObject("Bubble"));
            m_ImageList.Images.Add((Icon)manager.GetObject("Stock"));
            m_ImageList.Images.Add((Icon)manager.GetObject("FloatBar"));
            m_ImageList.Images.Add((Icon)manager.GetObject("Polar"));
            m_ImageList.Images.Add((Icon)manager.GetObject("Radar"));
            m_ImageList.Images.Add((Icon)manager.GetObject("GridSurface"));
            m_ImageList.Images.Add((Icon)manager.GetObject("MeshSurface"));
            m_ImageList.Images.Add((Icon)manager.GetObject("Shape"));
            m_ImageList.Images.Add((Icon)manager.GetObject("HighLow"));
            m_ChartTypeList.SmallImageList = m_ImageList;
            m_arrChartTypes = new ArrayList();
            // The first argument is the display name. The two flags are what SupportsRenderDevice
            // and the colour methods of WizardTypeInfo work from when the lists are filtered and
            // coloured.
            m_arrChartTypes.Add(new WizardTypeInfo("Bar", true, true));
            m_arrChartTypes.Add(new WizardTypeInfo("Line", true, true));
            m_arrChartTypes.Add(new WizardTypeInfo("Area", true, true));
            m_arrChartTypes.Add(new WizardTypeInfo("Pie", true, true));
            m_arrChartTypes.Add(new WizardTypeInfo("Point", true, true));
            m_arrChartTypes.Add(new WizardTypeInfo("Bubble", true, true));
            m_arrChartTypes.Add(new WizardTypeInfo("Stock", true, true));
            m_arrChartTypes.Add(new WizardTypeInfo("Float Bar", true, true));
            m_arrChartTypes.Add(new WizardTypeInfo("Polar", true, true));
            m_arrChartTypes.Add(new WizardTypeInfo("Radar", true, true));
            // The two surface types use flags different from the others, and every one of their
            // subtypes is declared with the same pair.
            m_arrChartTypes.Add(new WizardTypeInfo("Grid Surface", true, false));
            m_arrChartTypes.Add(new WizardTypeInfo("Mesh Surface", true, false));
            m_arrChartTypes.Add(new WizardTypeInfo("Shape", true, true));
            m_arrChartTypes.Add(new WizardTypeInfo("HighLow", true, true));
        }

        /// <summary>
        /// Creates and places the five child controls and wires their handlers. No list is filled
        /// here. The combo is left without a selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ChartSubTypeList = new ListBox();
            this.m_Label2 = new Label();
            this.m_Label1 = new Label();
            this.m_ChartTypeList = new ListView();
            this.m_Combo2Dor3D = new ComboBox();
            base.SuspendLayout();
            this.m_ChartSubTypeList.Location = new Point(0x99, 0x34);
            this.m_ChartSubTypeList.Name = "m_ChartSubTypeList";
            this.m_ChartSubTypeList.Size = new Size(0xbc, 0xfb);
            this.m_ChartSubTypeList.TabIndex = 3;
            this.m_ChartSubTypeList.DrawItem += new DrawItemEventHandler(this.ChartSubTypeList_DrawItem);
            this.m_ChartSubTypeList.SelectedIndexChanged += new EventHandler(this.ChartSubTypeList_SelectedIndexChanged);
            this.m_Label2.Location = new Point(0x99, 0x22);
            this.m_Label2.Name = "m_Label2";
            this.m_Label2.Size = new Size(0xb8, 0x10);
            this.m_Label2.TabIndex = 2;
            this.m_Label2.Text = "Chart Subtype:";
            this.m_Label1.Location = new Point(3, 0x22);
            this.m_Label1.Name = "m_Label1";
            this.m_Label1.Size = new Size(0x90, 15);
            this.m_Label1.TabIndex = 0;
            this.m_Label1.Text = "Chart Type:";
            this.m_ChartTypeList.FullRowSelect = true;
            this.m_ChartTypeList.HeaderStyle = ColumnHeaderStyle.None;
            this.m_ChartTypeList.HideSelection = false;
            this.m_ChartTypeList.Location = new Point(2, 0x34);
            this.m_ChartTypeList.MultiSelect = false;
            this.m_ChartTypeList.Name = "m_ChartTypeList";
            this.m_ChartTypeList.Size = new Size(0x94, 0xfb);
            this.m_ChartTypeList.TabIndex = 1;
            this.m_ChartTypeList.View = System.Windows.Forms.View.Details;
            this.m_ChartTypeList.MouseDown += new MouseEventHandler(this.ChartTypeList_MouseDown);
            this.m_ChartTypeList.SelectedIndexChanged += new EventHandler(this.ChartTypeList_SelectedIndexChanged);
            this.m_Combo2Dor3D.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_Combo2Dor3D.Items.AddRange(new object[] { "2D Charts", "3D Charts" });
            this.m_Combo2Dor3D.Location = new Point(2, 6);
            this.m_Combo2Dor3D.Name = "m_Combo2Dor3D";
            this.m_Combo2Dor3D.Size = new Size(0x79, 0x15);
            this.m_Combo2Dor3D.TabIndex = 0;
            this.m_Combo2Dor3D.SelectedIndexChanged += new EventHandler(this.Combo2Dor3D_SelectedIndexChanged);
            base.Controls.Add(this.m_Combo2Dor3D);
            base.Controls.Add(this.m_ChartSubTypeList);
            base.Controls.Add(this.m_Label2);
            base.Controls.Add(this.m_Label1);
            base.Controls.Add(this.m_ChartTypeList);
            base.Name = "PageChartSelect";
            base.Size = new Size(0x16c, 0x13d);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Builds one descriptor array per chart type. Its position in the list must match the
        /// type's position in m_arrChartTypes, and the order of each array must match the numbers
        /// that the matching Create method switches on.
        /// </summary>
        private void InitSubtypeArrays()
        {
            m_arrSubtypeArrays = new ArrayList();

            // The order matters: CreateBarSeries reads these positions as BarSubtypes values.
            WizardTypeInfo[] infoArray = new WizardTypeInfo[] { 
			new WizardTypeInfo("Standard Bar", true, true), 
			new WizardTypeInfo("Bars With Different Colors", true, true), 
			new WizardTypeInfo("Cluster Bar", true, true), 
			new WizardTypeInfo("Stacked Bar", true, true), 
			new WizardTypeInfo("Stacked Percent Bar", true, true), 
			new WizardTypeInfo("Horizontal Bar", true, true), 
			new WizardTypeInfo("Horizontal Cluster", true, true), 
			new WizardTypeInfo("Horizontal Stacked", true, true), 
			new WizardTypeInfo("Horizontal Stacked Percent", true, true), 
			new WizardTypeInfo("Horizontal Zero Axis", true, true), 
			new WizardTypeInfo("Manhattan Chart", true, false), 
			new WizardTypeInfo("Smooth Edge Bar", true, true), 
			new WizardTypeInfo("Cones", true, true), 
			new WizardTypeInfo("Cylinders", true, false)
		 };
            WizardTypeInfo[] infoArray2 = new WizardTypeInfo[] { 
			new WizardTypeInfo("Standard Line", true, true), 
			new WizardTypeInfo("Overlapped Lines", true, true), 
			new WizardTypeInfo("Stacked Lines", true, true), 
			new WizardTypeInfo("Stacked Percent Lines", true, true), 
			new WizardTypeInfo("Standard Line With Markers", true, true), 
			new WizardTypeInfo("Overlapped Lines With Markers", true, true), 
			new WizardTypeInfo("Stacked Lines With Markers", true, true), 
			new WizardTypeInfo("Stacked Percent With Markers", true, true), 
			new WizardTypeInfo("Tubes", true, true), 
			new WizardTypeInfo("Tape", true, false)
		 };
            WizardTypeInfo[] infoArray3 = new WizardTypeInfo[] { 
			new WizardTypeInfo("Standard Area", true, true), 
			new WizardTypeInfo("Stacked Area", true, true), 
			new WizardTypeInfo("Stacked Percent Area", true, true), 
			new WizardTypeInfo("Multiseries Area", true, false)
		 };
            WizardTypeInfo[] infoArray4 = new WizardTypeInfo[] { 
			new WizardTypeInfo("Standard Pie", true, true), 
			new WizardTypeInfo("Torus", true, true), 
			new WizardTypeInfo("Exploaded Pie", true, true), 
			new WizardTypeInfo("Smooth Edge Pie", true, false)
		 };
            WizardTypeInfo[] infoArray5 = new WizardTypeInfo[] { 
			new WizardTypeInfo("Standard Point", true, true), 
			new WizardTypeInfo("Points With Different Colors", true, true), 
			new WizardTypeInfo("XY Scatter", true, true), 
			new WizardTypeInfo("XYZ Scatter", true, false)
		 };
            WizardTypeInfo[] infoArray6 = new WizardTypeInfo[] { 
			new WizardTypeInfo("Bubble", true, true), 
			new WizardTypeInfo("Bubbles With Different Colors", true, true), 
			new WizardTypeInfo("Bubble Zero Axes", true, true)
		 };
            WizardTypeInfo[] infoArray7 = new WizardTypeInfo[] { 
			new WizardTypeInfo("Candle", true, true), 
			new WizardTypeInfo("High-Low-Close", true, true), 
			new WizardTypeInfo("Open-High-Low-Close", true, true), 
			new WizardTypeInfo("DateTime Candle", true, true), 
			new WizardTypeInfo("DateTime Stick", true, true)
		 };
            WizardTypeInfo[] infoArray8 = new WizardTypeInfo[] { 
			new WizardTypeInfo("Vertical FloatBar", true, true), 
			new WizardTypeInfo("Horizontal FloatBar", true, true), 
			new WizardTypeInfo("Simple Gantt", true, true)
		 };
            // Here the first flag differs between entries, so which polar subtypes are listed
            // depends on the render device.
            WizardTypeInfo[] infoArray9 = new WizardTypeInfo[] { 
			new WizardTypeInfo("Polar Line", false, true), 
			new WizardTypeInfo("Polar Line With Markers", true, true), 
			new WizardTypeInfo("Filled Area Polar", false, true), 
			new WizardTypeInfo("Filled Area Polar With Markers", true, true)
		 };
            WizardTypeInfo[] infoArray10 = new WizardTypeInfo[] { 
			new WizardTypeInfo("Radar Line", false, true), 
			new WizardTypeInfo("Radar Line With Markers", true, true), 
			new WizardTypeInfo("Filled Area Radar", false, true), 
			new WizardTypeInfo("Filled Area Radar With Markers", true, true), 
			new WizardTypeInfo("3D Radar", true, false)
		 };
            WizardTypeInfo[] infoArray11 = new WizardTypeInfo[] { 
			new WizardTypeInfo("Zoned Surface", true, false), 
			new WizardTypeInfo("Smooth Palette Zoned Surface", true, false), 
			new WizardTypeInfo("Contour Chart", true, false), 
			new WizardTypeInfo("Wireframe Surface", true, false)
		 };
            // These entries have the same names as the grid surface ones but are separate
            // instances. Reselection and position lookups compare references, so a mesh subtype is
            // never taken for a grid one.
            WizardTypeInfo[] infoArray12 = new WizardTypeInfo[] { 
			new WizardTypeInfo("Zoned Surface", true, false), 
			new WizardTypeInfo("Smooth Palette Zoned Surface", true, false), 
			new WizardTypeInfo("Contour Chart", true, false), 
			new WizardTypeInfo("Wireframe Surface", true, false)
		 };
            WizardTypeInfo[] infoArray13 = new WizardTypeInfo[] { 
			new WizardTypeInfo("XY Scatter Bar", true, true), 
			new WizardTypeInfo("XYZ Scatter Bar", true, false), 
			new WizardTypeInfo("XYZ Scatter Bubble", true, false)
		 };
            WizardTypeInfo[] infoArray14 = new WizardTypeInfo[] { 
			new WizardTypeInfo("Standard High-Low", true, true), 
			new WizardTypeInfo("XY High-Low", true, true)
		 };

            // The order of these Add calls is the chart type numbering. Changing it would send a
            // type to another type's subtypes.
            m_arrSubtypeArrays.Add(infoArray);
            m_arrSubtypeArrays.Add(infoArray2);
            m_arrSubtypeArrays.Add(infoArray3);
            m_arrSubtypeArrays.Add(infoArray4);
            m_arrSubtypeArrays.Add(infoArray5);
            m_arrSubtypeArrays.Add(infoArray6);
            m_arrSubtypeArrays.Add(infoArray7);
            m_arrSubtypeArrays.Add(infoArray8);
            m_arrSubtypeArrays.Add(infoArray9);
            m_arrSubtypeArrays.Add(infoArray10);
            m_arrSubtypeArrays.Add(infoArray11);
            m_arrSubtypeArrays.Add(infoArray12);
            m_arrSubtypeArrays.Add(infoArray13);
            m_arrSubtypeArrays.Add(infoArray14);
        }

        /// <summary>
        /// Refills the subtype list for one chart type, keeping only the descriptors the current
        /// device supports, and reselects the remembered subtype if it is still listed. Otherwise
        /// the first row is selected. At least one subtype must pass the filter, because row 0 is
        /// always selected.
        /// </summary>
        private void PopulateChartSubtypeList(WizardChartType chartType)
        {
            Array array = (Array)m_arrSubtypeArrays[(int)chartType];
            m_ChartSubTypeList.Items.Clear();
            int nSelIndex = 0;
            foreach (WizardTypeInfo info in array)
            {
                if (info.SupportsRenderDevice(m_nRenderDevice))
                {
                    int index = m_ChartSubTypeList.Items.Add(info);
                    // Tag holds the descriptor from the last subtype selection, so a subtype
                    // survives a rebuild only when it belongs to this type and passes the filter.
                    if (object.ReferenceEquals(info, m_ChartSubTypeList.Tag))
                    {
                        nSelIndex = index;
                    }
                }
            }
            // Clearing the items leaves SelectedIndex at -1, so this assignment always changes it.
            // That raises SelectedIndexChanged, which rebuilds the chart and notifies the form.
            m_ChartSubTypeList.SelectedIndex = nSelIndex;
        }

        /// <summary>
        /// Rebuilds the type list for the current device and then reselects the previous type, or
        /// the first listed type if the previous one was filtered out.
        /// </summary>
        private void PopulateChartTypeList()
        {
            // The type is read before Clear, because clearing the items removes the selection this
            // reads.
            WizardChartType selectedType = this.GetSelectedType();
            m_ChartTypeList.Items.Clear();
            for (int i = 0; i < m_arrChartTypes.Count; i++)
            {
                WizardTypeInfo info = (WizardTypeInfo)m_arrChartTypes[i];
                if (info.SupportsRenderDevice(m_nRenderDevice))
                {
                    // Both the image index and the Tag are the position i in m_arrChartTypes, so
                    // they stay correct even when filtering hides earlier types.
                    ListViewItem item = new ListViewItem(info.m_sName, i);
                    item.Tag = i;
                    if (info.NeedsSpecialColor())
                    {
                        item.ForeColor = info.GetSpecialColor();
                    }
                    m_ChartTypeList.Items.Add(item);
                }
            }
            this.SelectChartType(selectedType);
        }

        /// <summary>
        /// Selects the list item whose Tag matches the type. If none matches, the first row is
        /// used, so the list must not be empty.
        /// </summary>
        private void SelectChartType(WizardChartType type)
        {
            int nTypeIndex = 0;
            for (int i = 0; i < m_ChartTypeList.Items.Count; i++)
            {
                if (type == ((WizardChartType)m_ChartTypeList.Items[i].Tag))
                {
                    nTypeIndex = i;
                    break;
                }
            }
            m_ChartTypeList.Items[nTypeIndex].Selected = true;
            // The handler is called directly so the subtype list is refilled after every type-list
            // rebuild, whether or not setting Selected raised the event.
            this.ChartTypeList_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Must be called before UpdatePageFromChart or any selection, because every rebuild writes
        /// into this control.
        /// </summary>
        public void SetChartControl(ChartControlBase chart, bool bPreview)
        {
            m_ChartCtrl = chart;
            m_bPreview = bPreview;
        }

        /// <summary>
        /// Turns the chart into a left-based horizontal layout with matching light and a 55 by 70
        /// plot, taller than wide. Callers configure series values before or after this call.
        /// </summary>
        private void SetupHorizontalChart(Chart chart)
        {
            chart.PredefinedChartStyle = PredefinedChartStyle.HorizontalLeft;
            chart.LightModel.SetPredefinedScheme(LightScheme.Horizontal);
            chart.Width = 55f;
            chart.Height = 70f;
        }

        /// <summary>
        /// Sets no projection, gives the back, left and floor walls zero width and hides the depth
        /// axis, so a 3D-capable chart looks like a flat 2D plot.
        /// </summary>
        private void SetupOrtho3DChart(Chart chart)
        {
            chart.View.SetPredefinedProjection(PredefinedProjection.None);
            chart.Wall(ChartWallType.Back).Width = 0f;
            chart.Wall(ChartWallType.Left).Width = 0f;
            chart.Wall(ChartWallType.Floor).Width = 0f;
            chart.Axis(StandardAxis.Depth).Visible = false;
        }

        /// <summary>
        /// Rebuilds the chart from the current selections: it clears the control, applies the
        /// device and preview scale, and fills chart 0 through the builder for the selected type. A
        /// type item and a subtype item must both be selected.
        /// </summary>
        public void UpdateChartFromPage()
        {
            // Clearing first means each builder starts from default chart settings, so settings
            // from the previous subtype do not carry over.
            m_ChartCtrl.Clear();
            m_ChartCtrl.Settings.RenderDevice = m_nRenderDevice;
            if (m_bPreview)
            {
                // In preview mode 2D objects are drawn at half size to suit the small preview
                // area.
                m_ChartCtrl.Settings.Scale2DObjects = 0.5f;
            }
            Chart chart = m_ChartCtrl.Charts.GetAt(0);
            WizardTypeInfo selectedSubtype = (WizardTypeInfo)m_ChartSubTypeList.SelectedItem;
            // The Tag is the type's position in the full table, so it can index m_arrSubtypeArrays
            // directly and select the switch case below.
            int nChartType = (int)this.GetSelectedItem().Tag;
            // Subtype numbers come from the full array. For example, "Polar Line With Markers" is
            // always 1 even when "Polar Line" is filtered out and it shows in the first row.
            int subtypeFromInfo = this.GetSubtypeFromInfo((Array)m_arrSubtypeArrays[nChartType], selectedSubtype);
            switch (nChartType)
            {
                case 0:
                    this.CreateBarSeries((BarSubtypes)subtypeFromInfo, chart);
                    break;

                case 1:
                    this.CreateLineSeries(subtypeFromInfo, chart);
                    break;

                case 2:
                    this.CreateAreaSeries(subtypeFromInfo, chart);
                    break;

                case 3:
                    this.CreatePieSeries(subtypeFromInfo, chart);
                    break;

                case 4:
                    this.CreatePointSeries(subtypeFromInfo, chart);
                    break;

                case 5:
                    this.CreateBubbleSeries(subtypeFromInfo, chart);
                    break;

                case 6:
                    this.CreateStockSeries(subtypeFromInfo, chart);
                    break;

                case 7:
                    this.CreateFloatBarSeries(subtypeFromInfo, chart);
                    break;

                case 8:
                    this.CreatePolarSeries(subtypeFromInfo, chart);
                    break;

                case 9:
                    this.CreateRadarSeries(subtypeFromInfo, chart);
                    break;

                case 10:
                    this.CreateGridSurfaceSeries(subtypeFromInfo, chart);
                    break;

                case 11:
                    this.CreateMeshSurfaceSeries(subtypeFromInfo, chart);
                    break;

                case 12:
                    this.CreateShapeSeries(subtypeFromInfo, chart);
                    break;

                case 13:
                    this.CreateHighLowSeries(subtypeFromInfo, chart);
                    break;

                // An unknown type number returns without refreshing the control.
                default:
                    return;
            }
            if (m_bPreview)
            {
                m_ChartCtrl.Refresh();
            }
        }

        /// <summary>
        /// Resets the page to 2D charts. On the first call the combo changes from no selection to
        /// index 0, which starts the chain that fills the lists and builds the chart. If the combo
        /// is already at index 0, no event fires and nothing is rebuilt.
        /// </summary>
        public void UpdatePageFromChart()
        {
            m_Combo2Dor3D.SelectedIndex = 0;
        }
    }
}
