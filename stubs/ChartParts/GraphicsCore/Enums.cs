// Stand-in for Xceed.Chart.GraphicsCore: the enumerations the chart code uses. Where the code
// calls one thing by several names, those names share one value.
using System;

namespace Xceed.Chart.GraphicsCore
{
	/// <summary>
	/// The kind of chart element an object description reports.
	/// </summary>
	public enum ChartElement
	{
		Scene,
		Background,
		Series,
		SeriesData,
		SurfaceSeries,
		Axis,
		AxisStripe,
		ChartWall,
		Legend,
		LegendDataItem,
		Label,
		Watermark
	}

	/// <summary>
	/// The mouse cursors an interactivity object can ask for.
	/// </summary>
	public enum CursorType
	{
		Default,
		AppStarting,
		Arrow,
		Cross,
		Hand,
		Help,
		HSplit,
		IBeam,
		No,
		NoMove2D,
		NoMoveHoriz,
		NoMoveVert,
		PanEast,
		PanNE,
		PanNorth,
		PanNW,
		PanSE,
		PanSouth,
		PanSW,
		PanWest,
		SizeAll,
		SizeNESW,
		SizeNS,
		SizeNWSE,
		SizeWE,
		UpArrow,
		VSplit,
		WaitCursor
	}

	/// <summary>
	/// What a device renders for: the screen or a bitmap, a printer, or a small preview.
	/// </summary>
	public enum DeviceRenderMode
	{
		Normal,
		Print,
		Thumbnail
	}

	public enum HorzAlign
	{
		Left,
		Center,
		Middle = Center,
		Right
	}

	public enum VertAlign
	{
		Top,
		Center,
		Bottom
	}

	/// <summary>
	/// How the chart is fitted into its margins rectangle: None and Fit keep the aspect ratio of
	/// the model, Stretch fills the rectangle in both directions.
	/// </summary>
	public enum MarginMode
	{
		None,
		Fit,
		Stretch
	}

	/// <summary>
	/// The mouse event an interactivity operation receives.
	/// </summary>
	public enum MouseAction
	{
		Moved,
		Clicked,
		Released,
		DoubleClicked,
		Wheel,
		Entered,
		Left,
		Hovered
	}

	/// <summary>
	/// The predefined projections; the first sixteen follow the order of the toolbar's projection
	/// menu, which casts its item index to this type.
	/// </summary>
	public enum PredefinedProjection
	{
		Orthogonal,
		OrthogonalElevated,
		OrthogonalHorizontalLeft,
		OrthogonalHorizontalRight,
		OrthogonalHalf,
		OrthogonalHalfHorizontalLeft,
		OrthogonalHalfHorizontalRight,
		OrthogonalHalfRotated,
		OrthogonalHalfElevated,
		OrthogonalTop,
		Perspective,
		PerspectiveHorizontalLeft,
		PerspectiveHorizontalRight,
		PerspectiveRotated,
		PerspectiveElevated,
		PerspectiveTilted,
		FrontTopLeft,
		IsoNW,
		Vertical,
		HorizontalLeft,
		HorizontalRight,
		None,
		Front = Orthogonal,
		Top = OrthogonalTop
	}

	public enum ProjectionType
	{
		Orthogonal,
		Perspective
	}

	public enum RenderDevice
	{
		GDI,
		GDIPlus = GDI,
		GdiPlus = GDI,
		Standard = GDI,
		Legacy = GDI,
		GL,
		OpenGL = GL,
		XCeedGL = GL
	}

	/// <summary>
	/// The passes a frame runs the scene through. The chart runs the polygon, alpha, line and
	/// text passes (the GDI scene the polygon and text passes, and its shadow pass is the alpha
	/// pass); the other names are the names that parts of the code give to those same passes.
	/// </summary>
	public enum RenderPass
	{
		PolygonPass,
		Fill = PolygonPass,
		Opaque = PolygonPass,
		Primary = PolygonPass,
		Surface = PolygonPass,
		ObjectReporting = PolygonPass,
		GLFillPass = PolygonPass,
		Pass1 = PolygonPass,
		Built = PolygonPass,

		AlphaPass,
		Transparency = AlphaPass,
		Transparent = AlphaPass,
		Shadow = AlphaPass,
		ShadowPrimary = AlphaPass,
		DropShadow = AlphaPass,
		GDIShadowFill = AlphaPass,
		GLShadowFill = AlphaPass,
		Pass3 = AlphaPass,
		AlphaForced = AlphaPass,

		LinePass,
		Lines = LinePass,
		Line = LinePass,
		Main = LinePass,
		Normal = LinePass,
		Secondary = LinePass,
		PickReporting = LinePass,
		GLLinePass = LinePass,
		Pass2 = LinePass,
		Alpha = LinePass,

		TextPass,
		Text = TextPass,
		Texts = TextPass,
		Pass4 = TextPass,
		HitTest = TextPass
	}

	public enum ShadowType
	{
		None,
		NoShadow = None,
		Backplane
	}

	/// <summary>
	/// Where the control renders: straight into its window, or into an image that is then
	/// copied to the window.
	/// </summary>
	public enum TargetRenderSurface
	{
		Window,
		OnScreenWindow = Window,
		Bitmap,
		Image = Bitmap
	}
}
