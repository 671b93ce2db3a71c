/*
 * Declares the enumerations and the one interface that the chart core uses to choose axis, series,
 * legend, data and rendering options. Everything here is a type definition, with no logic or
 * state. Most of the enums are public, and a few are internal to the assembly. Unless a value is
 * set explicitly, each member takes an implicit value counting from 0 in declared order, so
 * inserting a member renumbers every member after it.
 */
namespace Xceed.Chart.Core
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Xceed.Chart.Utilities;

	using Xceed.Chart.UIControls;
	using Xceed.Chart.Standard;
	using Xceed.Chart.Graphics2D;
	using Xceed.Chart.GraphicsCore;
	/// <summary>
	/// Values run from FrontLeft = 0 to TopLeft = 8.
	/// </summary>
	public enum AxisPredefinedPosition { 
		FrontLeft, 
		FrontRight, 
		BackRight, 
		FrontBottom, 
		FrontTop, 
		BackTop, 
		BottomRight, 
		TopRight, 
		TopLeft
	}
	public enum AxisScaleMode {
		Dimension,
		Numeric,
		Logarithmic,
		DateTime
	}
	public enum AxisStyle {
		Line,
		Bar,
		Tube
	}
	public enum BarStyle {
		Bar,
		Cylinder,
		Cone,
		InvertedCone,
		Pyramid,
		InvertedPyramid,
		Ellipsoid,
		SmoothEdgeBar,
		CutEdgeBar
	}
	public enum CandleStyle {
		Bar,
		Stick
	}
	/// <summary>
	/// Being internal, this is visible only inside this assembly, so public members cannot expose
	/// it.
	/// </summary>
	internal enum ChartDataSourceType {
		None,
		DataAdapter,
		DataSet
	}
	public enum ChartWallType {
		Left,
		Back,
		Right,
		Front,
		Floor,
		Radar,
		Polar
	}
	public enum CompareMethod {
		More,
		Less,
		Equal,
		MoreOrEqual,
		LessOrEqual,
		NotEqual
	}
	public enum ConstLineStyle {
		Line,
		Plane
	}
	
	public enum DataCursorMode
	{
		MouseDown,
		MouseMove,
		MouseDrag
	}
	public enum DataLabelsMode
	{
		None,
		Every,
		Subset
	}
	/// <summary>
	/// Each member has its own single bit, and no two overlap, so members combine with bitwise OR
	/// and can be tested with AND. For example, Values | Labels = 0x4 | 0x8 = 0xC, and (0xC &amp;
	/// Labels) != 0 holds. All and None are ordinary bits too (0x1 and 0x2), not all-ones or zero,
	/// so a mask of 0 matches no named member. Members are not listed in numeric order, and bit
	/// 0x8000 is unused.
	/// </summary>
	public enum DataSeriesMask
	{
		All								= 0x00000001, 
		Angles							= 0x00100000, 
		Appearance						= 0x01000000, 
		BubbleSizes						= 0x00040000, 
		CloseValues						= 0x00020000, 
		Cursors							= 0x00000080, 
		CustomMapAreaAttributes			= 0x00000400, 
		EndValues						= 0x00080000, 
		FillEffects						= 0x00000010, 
		HighValues						= 0x00004000, 
		Interactivity					= 0x02000000, 
		Labels							= 0x00000008, 
		LineProperties					= 0x00000020, 
		LowValues						= 0x00010000, 
		None							= 0x00000002, 
		OpenInNewWindow					= 0x00000100, 
		PieDetachments					= 0x00002000, 
		Tooltips						= 0x00000040, 
		URLs							= 0x00000200, 
		Values							= 0x00000004, 
		XSizes							= 0x00200000, 
		XValues							= 0x00000800, 
		YSizes							= 0x00400000,
		ZSizes							= 0x00800000, 
		ZValues							= 0x00001000
	}
	/// <summary>
	/// The semicolon after the closing brace is legal and changes nothing.
	/// </summary>
	public enum DataSeriesSortOrder
	{
		Ascending,
		Descending
	};
	public enum DataSeriesType
	{
		Double,
		Bool,
		String,
		FillEffect,
		LineProperties,
		CursorType
	};
	public enum DimensionType
	{
		XDimension,
		YDimension,
		ZDimension
	}
	public enum EmptyDataPointsAppearanceMode {
		DifferentAppearance,
		Normal,
		Marker
	}
	public enum EmptyDataPointsValueMode {
		Skip,
		Average,
		CustomValue
	}
	/// <summary>
	/// EditorBrowsableState.Never hides the interface from editor completion lists, but it stays
	/// public and usable.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IDataUserControl
	{
		/// <summary>
		/// Given a DataSeriesGrid, the method returns a Windows Forms UserControl.
		/// </summary>
		UserControl GetUserControl(DataSeriesGrid grid);
	}
	internal enum InflateMode {
		Scale,
		Size
	}
	public enum LegendExpandMode {
		RowsOnly,
		ColsOnly,
		RowsFixed,
		ColsFixed
	}
	public enum LegendMarkShape
	{
		None,
		Rectangle,
		Circle,
		Diamond,
		Triangle,
		InvertedTriangle,
		Cross,
		DiagonalCross,
		Star
	}
	public enum LegendMode
	{
		Disabled,
		Automatic,
		Manual
	}
	public enum LevelOfDetail
	{
		Low,
		Medium,
		High,
		Highest
	}
	public enum LineSeriesStyle {
		Line,
		Tape,
		Tube,
		Ellipsoid
	}
	/// <summary>
	/// The numeric tick mode below shares Manual = 0, Auto = 1, CustomStep = 2 and IrregularSteps =
	/// 3 with this one; only Months = 4 is extra here.
	/// </summary>
	public enum MajorTickModeDateTime
	{
		Manual,
		Auto,
		CustomStep,
		IrregularSteps,
		Months
	}
	/// <summary>
	/// These names do not line up with the other tick modes past Manual = 0, so casting between
	/// them by integer mixes up meanings.
	/// </summary>
	public enum MajorTickModeLogarithmic
	{
		Manual,
		PowAutoStep,
		PowCustomStep,
		AbsAutoStep,
		AbsCustomStep
	}
	public enum MajorTickModeNumeric {
		Manual,
		Auto,
		CustomStep,
		IrregularSteps
	}
	public enum MeasurementUnits { 
		Percent,
		Model,
		Pixel,
		Scale
	}
	
	/// <summary>
	/// Series is 0 in all three Multi*Mode enums, but Stacked is 1 here and 2 in MultiBarMode and
	/// MultiLineMode, so an integer cast between them changes the meaning.
	/// </summary>
	public enum MultiAreaMode { 
		Series,
		Stacked,
		StackedPercent
	}
	public enum MultiBarMode { 
		Series,
		Clustered,
		Stacked,
		StackedPercent
	}
	public enum MultiLineMode { 
		Series,
		Overlaped,
		Stacked,
		StackedPercent
	}
	public enum PieLabelMode
	{
		Center,
		Rim,
		Spider
	}
	public enum PieStyle {
		Pie,
		Torus,
		SmoothEdgePie
	}

	public enum PointStyle
	{
		Bar,
		Cylinder,
		Cone,
		InvertedCone,
		Pyramid,
		InvertedPyramid,
		Sphere,
		Ellipse,
		Cross,
		DiagonalCross,
		Star
	}
	public enum PolarStyle
	{
		Line,
		FilledArea
	}
	public enum PredefinedChartStyle {
		Vertical,
		HorizontalLeft,
		HorizontalRight
	}
	public enum PredefinedLegendStyle
	{
		Top,
		Bottom,
		Left,
		Right,
		TopRight,
		TopLeft,
		BottomRight,
		BottomLeft
	
	}
	public enum PredefinedTextLayout
	{
		Horizontal,
		Vertical,
		TiltedAscending,
		TiltedDescending,
		Staggered2,
		Staggered3
	}
	public enum RadarStyle
	{
		Line,
		FilledArea
	}
	internal enum RenderOrder {
		FrontRight2BackLeft,
		BackLeft2FrontRight,
		FrontLeft2BackRight,
		BackRight2FrontLeft
	}
	/// <summary>
	/// Inside this namespace the name resolves to this enum rather than
	/// System.Windows.Forms.RightToLeft, because namespace members win over using directives; the
	/// Forms type needs full qualification.
	/// </summary>
	public enum RightToLeft {
		Right,
		Left
	}

	public enum RulerCurrentPageMode {
		Index,
		BeginValue
	};
	public enum RulerPagingMode
	{
		None,
		FixedPageCount,
		FixedPageSize
	}
	public enum SeriesCursorMode {
		Default,
		DataPoints
	}
	public enum SeriesCustomMapAreaAttributesMode
	{
		Default,
		DataPoints
	}
	public enum SeriesLegendMode {
		None,
		Series,
		DataPoints,
		SeriesLogic
	}

	public enum SeriesOpenInNewWindowMode {
		Default,
		DataPoints
	}
	internal enum SeriesTolerance {
		All,
		None,
		SelfAlike
	}
	public enum SeriesTooltipMode {
		Formatted,
		DataPoints
	}
	public enum SeriesType
	{
		Bar,
		Line,
		Area,
		Pie,
		Point,
		Bubble,
		Stock,
		FloatBar,
		GridSurface,
		MeshSurface,
		Radar,
		Polar,
		Shape,
		HighLow
	}
	public enum SeriesURLMode {
		Default,
		DataPoints
	}
	/// <summary>
	/// None = 0, Stack = 1 and StackPercent = 2 match MultiAreaMode's values but not
	/// MultiBarMode's.
	/// </summary>
	internal enum StackMode {
		None,
		Stack,
		StackPercent
	}
	public enum StandardAxis {
		PrimaryY,
		SecondaryY,
		PrimaryX,
		SecondaryX,
		Depth,
		Radar,
		Polar
	}
	public enum SurfaceFillStyle {
		None,
		Zone,
		Uniform
	}
	public enum SurfaceFrameStyle {
		None,
		Mesh,
		Contour,
		MeshContour,
		Dots
	}
	public enum SurfacePositionMode {
		AxisBegin,
		AxisEnd,
		CustomValue
	}
	public enum TextAlign {
		Right,
		Left
	}
	
	internal enum VerticalOrientation {
		Up,
		Down
	}
}
