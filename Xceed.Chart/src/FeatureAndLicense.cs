/*
 * Declares shared option types for the chart control and its wizard. These are enums for bar
 * subtypes, axis and legend modes, chart types and features, the grid and toolbar buttons, a print
 * bitmap scaling record, and the contract a wizard page implements to trade settings with a chart.
 * Members without explicit values are numbered from 0 in declaration order, so inserting one in
 * the middle renumbers every member after it.
 */
using System.Windows.Forms;
using Microsoft.Win32;

namespace Xceed.Chart
{
  /// <summary>
  /// The groups are vertical bars, horizontal bars and 3D shapes. Their implicit numbers run 0 to
  /// 13 in this order.
  /// </summary>
  internal enum BarSubtypes
  {
    bsStandardBar,
    bsMultiColorBar,
    bsClusterBar,
    bsStackedBar,
    bsStackedPercentBar,

    bsHorizontalBar,
    bsHorizontalCluster,
    bsHorizontalStacked,
    bsHorizontalStackedPercent,
    bsHorizontalZeroAxis,

    bsManhattan,
    bsSmoothEdgeBar,
    bsCone,
    bsCylinder
  };

  internal enum WizardAxisMode
  {
    CubeAxes,
    RadarAxes,
    PolarAxes,
    NoAxes
  };

  internal enum WizardChartType
  {
    wctBar,
    wctLine,
    wctArea,
    wctPie,
    wctPoint,
    wctBubble,
    wctStock,
    wctFloatBar,
    wctPolar,
    wctRadar,
    wctGridSurface,
    wctMeshSurface,
    wctShape,
    wctHighLow
  };

  internal enum WizardLegendMode
  {
    SeriesData,
    CustomData
  };

  internal enum FeatureID
  {
    NoFeatureSpecified = 0
  };

  /// <summary>
  /// Holds the pixel size of a bitmap for printing, with a scale factor for 2D objects drawn into
  /// it.
  /// </summary>
  internal struct PrintBitmapScaleInfo
  {
    public int BitmapWidth;
    public int BitmapHeight;
    public float Scale2DObjects;
  }

  /// <summary>
  ///	Grid toolbar buttons
  /// </summary>
  public enum ChartGridButtonsMask
  {
    /// <summary>
    /// Each button has its own bit, so several can be combined with bitwise OR. All is a separate
    /// bit, 0x80, not the union of the others, which would be 0x7F.
    /// </summary>
    All = 0x80,
    SelectChart = 0x1,
    SelectSeries = 0x2,
    ShowInteractivity = 0x4,
    ShowAppearance = 0x8,
    UpdateSeriesFromGrid = 0x10,
    UpdateGridFromSeries = 0x20,
    BindToChart = 0x40
  }

  /// <summary>
  /// Chart Control toolbar buttons.
  /// </summary>
  public enum ChartToolbarButtons
  {
    // File
    Load,
    Save,
    ImageExport,
    Print,

    // Chart
    ActiveChart,
    Wizard,
    ChartEditor,

    // View
    RotateLeft,
    RotateRight,
    ElevationUp,
    ElevationDown,
    ZoomIn,
    ZoomOut,
    ViewerRotationLeft,
    ViewerRotationRight,
    OffsetXLeft,
    OffsetXRight,
    OffsetYUp,
    OffsetYDown,
    IncreaseChartWidth,
    IncreaseChartHeight,
    IncreaseChartDepth,
    DecreaseChartWidth,
    DecreaseChartHeight,
    DecreaseChartDepth,
    Orthogonal,
    Perspective,
    View2D,
    PredefinedProjection,

    // Mouse Mode
    MouseDisabled,
    MouseTrackball,
    MouseZoom,
    MouseOffset,

    // Lighting
    PredefinedLightScheme,

    // Apperance
    ImageBorder,
    BackgroundFillEffect,
    RenderDevice,

    // Special
    Separator 
  }

  /// <summary>
  /// Moves settings both ways between one wizard page and a chart: UpdatePageFromChart reads the
  /// chart into the page, and UpdateChartFromPage writes the page back to the chart.
  /// </summary>
  internal interface IWizardPage
  {
    void SetChartControl(Core.ChartControlBase chart, bool bPreview);
    void UpdatePageFromChart();
    void UpdateChartFromPage();
  }
}
