// Stand-in for the interactivity operations of Xceed.Chart.GraphicsCore: the operations that the
// device hands the control's mouse events to (trackball, zoom and offset drags, tooltips, cursor
// changes) and the collection that holds them.
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.GraphicsCore
{
	[Serializable]
	public class InteractivityOperation
	{
		protected bool m_bProcessing;

		[NonSerialized]
		private GraphicsDeviceBase m_Device;

		/// <summary>
		/// Stops the operation in progress.
		/// </summary>
		public virtual void CancelOperation()
		{
			m_bProcessing = false;
		}

		protected GraphicsDeviceBase GetDevice()
		{
			return m_Device;
		}

		/// <summary>
		/// Receives a mouse event of the control; bRelayToParent tells whether the event is left
		/// to the control as well.
		/// </summary>
		public virtual void OnMouseAction(ref EventDescription eventDescription, ref bool bRelayToParent)
		{
			m_Device = eventDescription.m_Device;
		}

		/// <summary>
		/// Called by the device for each frame it draws in its window; binds the operation to it.
		/// </summary>
		public void Render(GraphicsDeviceBase device)
		{
			m_Device = device;
		}

		internal bool IsProcessing
		{
			get { return m_bProcessing; }
		}

		internal InteractivityOperation CloneOperation()
		{
			InteractivityOperation copy = (InteractivityOperation)MemberwiseClone();
			copy.m_bProcessing = false;
			copy.m_Device = null;
			return copy;
		}
	}

	/// <summary>
	/// An operation driven by dragging with m_nMouseDragButton: button down begins the drag,
	/// moves continue it, button up ends it.
	/// </summary>
	[Serializable]
	public class DragOperation : InteractivityOperation
	{
		protected MouseButtons m_nMouseDragButton = MouseButtons.Left;

		[NonSerialized]
		internal Point m_ptDragStart;
		[NonSerialized]
		internal Point m_ptDragCurrent;

		public virtual void OnBeginDrag(ref EventDescription eventDescription)
		{
			m_bProcessing = true;
			m_ptDragStart = m_ptDragCurrent = MousePoint(ref eventDescription);
		}

		public virtual void OnDoDrag(ref EventDescription eventDescription)
		{
			m_ptDragCurrent = MousePoint(ref eventDescription);
		}

		public virtual void OnEndDrag(ref EventDescription eventDescription)
		{
			m_ptDragCurrent = MousePoint(ref eventDescription);
			m_bProcessing = false;
		}

		public override void OnMouseAction(ref EventDescription eventDescription, ref bool bRelayToParent)
		{
			base.OnMouseAction(ref eventDescription, ref bRelayToParent);

			MouseEventArgs args = eventDescription.m_EventArgs as MouseEventArgs;
			switch (eventDescription.m_nMouseAction)
			{
				case MouseAction.Clicked:
					if (!m_bProcessing && args != null && args.Button == m_nMouseDragButton)
					{
						OnBeginDrag(ref eventDescription);
					}
					break;

				case MouseAction.Moved:
					if (m_bProcessing)
					{
						OnDoDrag(ref eventDescription);
					}
					break;

				case MouseAction.Released:
					if (m_bProcessing && args != null && args.Button == m_nMouseDragButton)
					{
						OnEndDrag(ref eventDescription);
					}
					break;
			}
		}

		internal static Point MousePoint(ref EventDescription eventDescription)
		{
			MouseEventArgs args = eventDescription.m_EventArgs as MouseEventArgs;
			return args != null ? new Point(args.X, args.Y) : Point.Empty;
		}

		/// <summary>
		/// The view of the active chart of the control the device renders into.
		/// </summary>
		internal static ViewBase ActiveView(ref EventDescription eventDescription)
		{
			GraphicsDeviceBase device = eventDescription.m_Device;
			if (device == null || device.m_pFormControlCallback == null)
			{
				return null;
			}
			return device.m_pFormControlCallback.GetView();
		}

		/// <summary>
		/// Redraws the device and tells the control that the view changed.
		/// </summary>
		internal static void ViewChanged(ref EventDescription eventDescription)
		{
			GraphicsDeviceBase device = eventDescription.m_Device;
			device.Refresh();
			device.m_pFormControlCallback.OnViewChange();
		}
	}

	/// <summary>
	/// Dragging turns the active view: horizontal moves change the rotation, vertical moves the
	/// elevation (half a degree per pixel).
	/// </summary>
	[Serializable]
	public class TrackballDragOperation : DragOperation
	{
		[NonSerialized]
		private float m_fStartRotation;
		[NonSerialized]
		private float m_fStartElevation;

		public override void OnBeginDrag(ref EventDescription eventDescription)
		{
			base.OnBeginDrag(ref eventDescription);
			ViewBase view = ActiveView(ref eventDescription);
			if (view != null)
			{
				m_fStartRotation = view.Rotation;
				m_fStartElevation = view.Elevation;
			}
		}

		public override void OnDoDrag(ref EventDescription eventDescription)
		{
			base.OnDoDrag(ref eventDescription);
			ViewBase view = ActiveView(ref eventDescription);
			if (view != null)
			{
				view.Rotation = m_fStartRotation + (m_ptDragCurrent.X - m_ptDragStart.X) / 2f;
				view.Elevation = m_fStartElevation + (m_ptDragCurrent.Y - m_ptDragStart.Y) / 2f;
				ViewChanged(ref eventDescription);
			}
		}
	}

	/// <summary>
	/// Dragging up zooms the active view in, dragging down zooms it out (half a percent per pixel).
	/// </summary>
	[Serializable]
	public class ZoomDragOperation : DragOperation
	{
		[NonSerialized]
		private float m_fStartZoom;

		public override void OnBeginDrag(ref EventDescription eventDescription)
		{
			base.OnBeginDrag(ref eventDescription);
			ViewBase view = ActiveView(ref eventDescription);
			if (view != null)
			{
				m_fStartZoom = view.Zoom;
			}
		}

		public override void OnDoDrag(ref EventDescription eventDescription)
		{
			base.OnDoDrag(ref eventDescription);
			ViewBase view = ActiveView(ref eventDescription);
			if (view != null)
			{
				view.Zoom = m_fStartZoom + (m_ptDragStart.Y - m_ptDragCurrent.Y) / 2f;
				ViewChanged(ref eventDescription);
			}
		}
	}

	/// <summary>
	/// Dragging moves the active view: its margins rectangle follows the mouse.
	/// </summary>
	[Serializable]
	public class OffsetDragOperation : DragOperation
	{
		[NonSerialized]
		private RectangleF m_rcStartMargins;

		public override void OnBeginDrag(ref EventDescription eventDescription)
		{
			base.OnBeginDrag(ref eventDescription);
			ViewBase view = ActiveView(ref eventDescription);
			if (view != null)
			{
				m_rcStartMargins = view.GetMarginsRect();
			}
		}

		public override void OnDoDrag(ref EventDescription eventDescription)
		{
			base.OnDoDrag(ref eventDescription);
			ViewBase view = ActiveView(ref eventDescription);
			if (view == null)
			{
				return;
			}

			RectangleF viewport = eventDescription.m_Device.m_pFormControlCallback.GetControlViewport();
			if (viewport.Width <= 0 || viewport.Height <= 0)
			{
				return;
			}

			RectangleF margins = m_rcStartMargins;
			margins.Offset(
				(m_ptDragCurrent.X - m_ptDragStart.X) * 100f / viewport.Width,
				(m_ptDragCurrent.Y - m_ptDragStart.Y) * 100f / viewport.Height);
			view.SetMarginsRect(margins);
			ViewChanged(ref eventDescription);
		}
	}

	/// <summary>
	/// Shows the tooltip text of the object under the mouse.
	/// </summary>
	[Serializable]
	public class TooltipInteractivityOperation : InteractivityOperation
	{
		[NonSerialized]
		private ToolTip m_ToolTip;
		[NonSerialized]
		private string m_sText;

		public override void OnMouseAction(ref EventDescription eventDescription, ref bool bRelayToParent)
		{
			base.OnMouseAction(ref eventDescription, ref bRelayToParent);

			GraphicsDeviceBase device = eventDescription.m_Device;
			if (eventDescription.m_nMouseAction != MouseAction.Moved || device.m_Control == null)
			{
				return;
			}

			Point pt = DragOperation.MousePoint(ref eventDescription);
			EventSinkDescription sink = device.GetSelectedObject(pt.X, pt.Y);
			string sText = sink.ObjectEventSink != null ? sink.ObjectEventSink.GetTooltipText(sink.ID) : null;
			if (sText == null)
			{
				sText = "";
			}

			if (m_ToolTip == null)
			{
				m_ToolTip = new ToolTip();
			}
			if (sText != m_sText)
			{
				m_sText = sText;
				m_ToolTip.SetToolTip(device.m_Control, sText);
			}
		}
	}

	/// <summary>
	/// Gives the control the cursor that the object under the mouse asks for.
	/// </summary>
	[Serializable]
	public class CursorChangeInteractivityOperation : InteractivityOperation
	{
		public override void OnMouseAction(ref EventDescription eventDescription, ref bool bRelayToParent)
		{
			base.OnMouseAction(ref eventDescription, ref bRelayToParent);

			GraphicsDeviceBase device = eventDescription.m_Device;
			if (eventDescription.m_nMouseAction != MouseAction.Moved || device.m_Control == null)
			{
				return;
			}

			Point pt = DragOperation.MousePoint(ref eventDescription);
			EventSinkDescription sink = device.GetSelectedObject(pt.X, pt.Y);
			Cursor cursor = Cursors.Default;
			if (sink.ObjectEventSink != null && sink.ObjectEventSink.GetChangeCursor(sink.ID))
			{
				cursor = sink.ObjectEventSink.GetCursor(sink.ID);
			}

			if (device.m_Control.Cursor != cursor)
			{
				device.m_Control.Cursor = cursor;
			}
		}
	}

	/// <summary>
	/// The list of interactivity operations of a control.
	/// </summary>
	[Serializable]
	public class InteractivityOperationsCollectionBase : RebindableArrayList
	{
		public InteractivityOperationsCollectionBase() : base(typeof(InteractivityOperation))
		{
		}

		/// <summary>
		/// Adds a copy of every operation to target.
		/// </summary>
		public void CloneContent(TypedArrayList target)
		{
			foreach (InteractivityOperation op in this)
			{
				target.Add(op.CloneOperation());
			}
		}

		/// <summary>
		/// Escape cancels the operations in progress; true when one was cancelled.
		/// </summary>
		public bool ProcessDialogKey(Keys keys)
		{
			bool bHandled = false;
			if (keys == Keys.Escape)
			{
				foreach (InteractivityOperation op in this)
				{
					if (op.IsProcessing)
					{
						op.CancelOperation();
						bHandled = true;
					}
				}
			}
			return bHandled;
		}
	}
}
