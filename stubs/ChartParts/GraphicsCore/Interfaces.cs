// Stand-in for Xceed.Chart.GraphicsCore: the interfaces and small value types through which the
// render devices, the interactivity operations, the chart objects and the control talk.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.GraphicsCore
{
	/// <summary>
	/// An object that answers for what the device drew while it was the current event sink.
	/// </summary>
	public interface IObjectEventSink
	{
		void GetObjectDescription(int nID, ref ObjectDescription objectDescription);
		string GetTooltipText(int nID);
		Cursor GetCursor(int nID);
		bool GetChangeCursor(int nID);
	}

	public interface IInteractivityCallback
	{
		ChartElement GetChartElement();
		string GetEventDescription(int nID);
		void GetObjectDescription(int nID, ref ObjectDescription objectDescription);
	}

	/// <summary>
	/// The control that a device renders into (the chart control implements it).
	/// </summary>
	public interface IFormControlCallback
	{
		object GetChart();
		ViewBase GetView();
		Size GetControlDimensions();
		RectangleF GetControlViewport();
		void OnViewChange();
		void SetControlStyles(ControlStyles flag, bool value);
		void OnMouseDownFCC(MouseEventArgs e);
		void OnMouseEnterFCC(EventArgs e);
		void OnMouseHoverFCC(EventArgs e);
		void OnMouseLeaveFCC(EventArgs e);
		void OnMouseMoveFCC(MouseEventArgs e);
		void OnMouseUpFCC(MouseEventArgs e);
		void OnMouseWheelFCC(MouseEventArgs e);
	}

	/// <summary>
	/// Marks the object that owns a device and its charts; parents convert to it by type.
	/// </summary>
	public interface IBaseControl
	{
	}

	/// <summary>
	/// What a chart object reports about itself: its element kind, the object and its indices.
	/// </summary>
	public struct ObjectDescription
	{
		public ChartElement m_nChartElement;
		public object m_Object;
		public int[] m_arrIndices;
	}

	/// <summary>
	/// A mouse event as the device hands it to the interactivity operations.
	/// </summary>
	public struct EventDescription
	{
		public GraphicsDeviceBase m_Device;
		public EventArgs m_EventArgs;
		public MouseAction m_nMouseAction;
	}

	/// <summary>
	/// The event sink and index that were current when the object under a point was drawn;
	/// ObjectEventSink is null when nothing was hit.
	/// </summary>
	public class EventSinkDescription
	{
		public IObjectEventSink ObjectEventSink;
		public int ID;
	}

	/// <summary>
	/// A fill: the brush that covers a shape, and its main colour.
	/// </summary>
	[Serializable]
	public abstract class FillEffectBase
	{
		public abstract Brush CreateBrush(RectangleF rect);
		public abstract Color GetColor();
	}
}
