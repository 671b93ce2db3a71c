// Stand-in for the camera of Xceed.Chart.GraphicsCore.GraphicsDeviceBase (scene.Camera) and for
// its render surface (m_RenderSurface): the camera maps the model into the surface with a view.
using System;
using System.Drawing;

namespace Xceed.Chart.GraphicsCore
{
	public class Camera
	{
		public Vector m_vecSceneOffset;
		public Vector m_vecSceneDimensions;
		public float m_fModelScaleX = 1f;
		public float m_fModelScaleY = 1f;

		internal GraphicsDeviceBase m_Device;
		internal ViewBase m_View;
		internal PointF m_ptOrigin;

		/// <summary>
		/// Raised after each activation, for the device to set up its drawing target.
		/// </summary>
		internal event EventHandler Activated;

		internal Camera(GraphicsDeviceBase device)
		{
			m_Device = device;
		}

		/// <summary>
		/// Activates the camera flat (as the GDI device draws).
		/// </summary>
		public void Activate(ViewBase view, bool bViewport)
		{
			Activate(view, bViewport, false);
		}

		/// <summary>
		/// Activates the camera on the whole surface or on its viewport (the surface less the
		/// device's m_CameraViewportMargin). With a view, the scene (m_vecSceneDimensions,
		/// centered by m_vecSceneOffset) is mapped into the view's margins, flat or (b3D) with
		/// the view's rotations; without one, model units are surface pixels.
		/// </summary>
		public void Activate(ViewBase view, bool bViewport, bool b3D)
		{
			Size size = m_Device.m_RenderSurface.SurfaceDimensions;
			RectangleF rcArea = new RectangleF(0, 0, size.Width, size.Height);
			if (bViewport)
			{
				Rectangle margin = m_Device.m_CameraViewportMargin;
				rcArea = new RectangleF(margin.Left, margin.Top,
					size.Width - margin.Left - margin.Right, size.Height - margin.Top - margin.Bottom);
			}

			m_View = view;
			if (view != null)
			{
				view.SetProjection(rcArea, m_vecSceneOffset, m_vecSceneDimensions, b3D);
				m_fModelScaleX = view.m_fScaleX;
				m_fModelScaleY = view.m_fScaleY;
				m_ptOrigin = view.Project(0, 0);
			}
			else
			{
				m_fModelScaleX = 1f;
				m_fModelScaleY = 1f;
				m_ptOrigin = PointF.Empty;
			}

			if (Activated != null)
			{
				Activated(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Keeps the projection of the active view as the device's projection, which Project and
		/// UnProject fall back on for a view that was never activated.
		/// </summary>
		public void StoreProjection()
		{
			if (m_View != null)
			{
				m_Device.m_StoredView = m_View;
			}
		}
	}

	/// <summary>
	/// The surface a device renders to: the control's window or a bitmap.
	/// </summary>
	public class RenderSurface
	{
		internal Size m_Size;
		internal bool m_bBitmap;

		internal RenderSurface(Size size)
		{
			m_Size = size;
		}

		public Size SurfaceDimensions
		{
			get { return m_Size; }
		}

		/// <summary>
		/// True while the frame being rendered goes to a bitmap rather than to the window.
		/// </summary>
		public bool IsBitmap
		{
			get { return m_bBitmap; }
		}
	}
}
