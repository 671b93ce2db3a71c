// Stand-in for Xceed.Chart.GraphicsCore.GraphicsDeviceBase: the render device of the chart
// control. It owns the render surface (the control's window or a bitmap), the camera, the event
// sinks of what it drew (hit testing), and passes the control's mouse events to the interactivity
// operations. A frame is: set the surface size -> OnRender() -> RenderOverlay() (window only).
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore.SVG;

namespace Xceed.Chart.GraphicsCore
{
	public class GraphicsDeviceBase : IDisposable
	{
		public bool m_bEnableAntialiasing = true; // the default of the chart settings
		public bool m_bTransparentBackground;
		public Rectangle m_CameraViewportMargin;
		public float m_fScale2DObjects = 1f;
		public InteractivityOperationsCollectionBase m_InteractivityOperations;
		public int m_nDestinationFactor;
		public int m_nSourceFactor;
		public IFormControlCallback m_pFormControlCallback;
		public RenderSurface m_RenderSurface;
		[NonSerialized]
		public FillEffectBase m_ActiveFillEffect;

		internal Control m_Control;
		private bool m_bWindowSurface;
		internal ViewBase m_StoredView;
		protected DeviceRenderMode m_nRenderMode = DeviceRenderMode.Normal;
		protected bool m_bCacheSelectionRendering = true;
		protected bool m_bEnableJittering;
		protected float m_fJitteringDeviation;
		protected int m_nJitteringSteps;
		protected bool m_bRenderLargeBitmapsOnPortions;

		private Camera m_Camera;
		private IObjectEventSink m_CurrentEventSink;
		private bool m_bRecordHitRegions;
		private int m_nCurrentEventIndex;
		private ArrayList m_arrHitRegions = new ArrayList();

		private class HitRegion
		{
			public GraphicsPath m_Path;
			public float m_fOutlineWidth;
			public IObjectEventSink m_Sink;
			public int m_nIndex;
		}

		public GraphicsDeviceBase()
		{
			m_RenderSurface = new RenderSurface(new Size(1, 1));
			m_Camera = new Camera(this);
		}

		#region Settings

		public bool CacheSelectionRendering
		{
			set { m_bCacheSelectionRendering = value; }
		}

		public Camera Camera
		{
			get { return m_Camera; }
		}

		public bool EnableAntialiasing
		{
			get { return m_bEnableAntialiasing; }
			set { m_bEnableAntialiasing = value; }
		}

		public bool EnableJittering
		{
			set { m_bEnableJittering = value; }
		}

		public float JitteringDeviation
		{
			set { m_fJitteringDeviation = value; }
		}

		public int JitteringSteps
		{
			set { m_nJitteringSteps = value; }
		}

		public bool RenderLargeBitmapsOnPortions
		{
			set { m_bRenderLargeBitmapsOnPortions = value; }
		}

		public DeviceRenderMode RenderMode
		{
			get { return m_nRenderMode; }
		}

		public float Scale2DObjects
		{
			set { m_fScale2DObjects = value; }
		}

		public bool TransparentBackground
		{
			set
			{
				m_bTransparentBackground = value;
				if (m_pFormControlCallback != null)
				{
					m_pFormControlCallback.SetControlStyles(ControlStyles.Opaque, !value);
					m_pFormControlCallback.SetControlStyles(ControlStyles.SupportsTransparentBackColor, value);
				}
			}
		}

		#endregion

		#region Init / Dispose

		/// <summary>
		/// Binds the device to the control: its Paint renders a frame into the window (straight
		/// into it with a window surface, else through a bitmap), its Resize sets the surface size,
		/// its mouse events go to the interactivity operations.
		/// </summary>
		public void Init(bool bWindowSurface, Control control, Size size, int nColorBits, bool bTransparentBackground)
		{
			Unhook();

			m_bWindowSurface = bWindowSurface;
			m_bTransparentBackground = bTransparentBackground;
			m_RenderSurface.m_Size = size;
			m_Control = control;
			m_pFormControlCallback = control as IFormControlCallback;

			if (m_pFormControlCallback != null)
			{
				m_pFormControlCallback.SetControlStyles(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
				m_pFormControlCallback.SetControlStyles(ControlStyles.Opaque, !bTransparentBackground);
				m_pFormControlCallback.SetControlStyles(ControlStyles.SupportsTransparentBackColor, bTransparentBackground);
			}

			if (control != null)
			{
				control.Paint += new PaintEventHandler(OnControlPaint);
				control.Resize += new EventHandler(OnControlResize);
				control.MouseDown += new MouseEventHandler(OnControlMouseDown);
				control.MouseMove += new MouseEventHandler(OnControlMouseMove);
				control.MouseUp += new MouseEventHandler(OnControlMouseUp);
				control.MouseWheel += new MouseEventHandler(OnControlMouseWheel);
				control.DoubleClick += new EventHandler(OnControlDoubleClick);
				control.MouseEnter += new EventHandler(OnControlMouseEnter);
				control.MouseLeave += new EventHandler(OnControlMouseLeave);
				control.MouseHover += new EventHandler(OnControlMouseHover);
			}
		}

		public void Dispose()
		{
			Unhook();
			m_pFormControlCallback = null;
			ClearHitRegions();
		}

		private void Unhook()
		{
			if (m_Control == null)
			{
				return;
			}

			m_Control.Paint -= new PaintEventHandler(OnControlPaint);
			m_Control.Resize -= new EventHandler(OnControlResize);
			m_Control.MouseDown -= new MouseEventHandler(OnControlMouseDown);
			m_Control.MouseMove -= new MouseEventHandler(OnControlMouseMove);
			m_Control.MouseUp -= new MouseEventHandler(OnControlMouseUp);
			m_Control.MouseWheel -= new MouseEventHandler(OnControlMouseWheel);
			m_Control.DoubleClick -= new EventHandler(OnControlDoubleClick);
			m_Control.MouseEnter -= new EventHandler(OnControlMouseEnter);
			m_Control.MouseLeave -= new EventHandler(OnControlMouseLeave);
			m_Control.MouseHover -= new EventHandler(OnControlMouseHover);
			m_Control = null;
		}

		#endregion

		#region Control events

		private void OnControlPaint(object sender, PaintEventArgs e)
		{
			Size size = m_Control.ClientSize;
			if (size.Width <= 0 || size.Height <= 0)
			{
				return;
			}

			if (m_bWindowSurface)
			{
				RenderFrame(e.Graphics, size, true);
				return;
			}

			using (Bitmap frame = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(frame))
				{
					RenderFrame(g, size, true);
				}
				e.Graphics.DrawImageUnscaled(frame, 0, 0);
			}
		}

		private void OnControlResize(object sender, EventArgs e)
		{
			m_RenderSurface.m_Size = m_Control.ClientSize;
			m_Control.Invalidate();
		}

		private void OnControlMouseDown(object sender, MouseEventArgs e)
		{
			DispatchMouseAction(MouseAction.Clicked, e);
		}

		private void OnControlMouseMove(object sender, MouseEventArgs e)
		{
			DispatchMouseAction(MouseAction.Moved, e);
		}

		private void OnControlMouseUp(object sender, MouseEventArgs e)
		{
			DispatchMouseAction(MouseAction.Released, e);
		}

		private void OnControlMouseWheel(object sender, MouseEventArgs e)
		{
			DispatchMouseAction(MouseAction.Wheel, e);
		}

		private void OnControlDoubleClick(object sender, EventArgs e)
		{
			DispatchMouseAction(MouseAction.DoubleClicked, e);
		}

		private void OnControlMouseEnter(object sender, EventArgs e)
		{
			DispatchMouseAction(MouseAction.Entered, e);
		}

		private void OnControlMouseLeave(object sender, EventArgs e)
		{
			DispatchMouseAction(MouseAction.Left, e);
		}

		private void OnControlMouseHover(object sender, EventArgs e)
		{
			DispatchMouseAction(MouseAction.Hovered, e);
		}

		/// <summary>
		/// Hands a mouse event of the control to every interactivity operation, in list order.
		/// The control itself raises the event to its own handlers.
		/// </summary>
		private void DispatchMouseAction(MouseAction action, EventArgs e)
		{
			if (m_InteractivityOperations == null)
			{
				return;
			}

			EventDescription eventDescription = new EventDescription();
			eventDescription.m_Device = this;
			eventDescription.m_EventArgs = e;
			eventDescription.m_nMouseAction = action;

			foreach (InteractivityOperation op in m_InteractivityOperations.ToArray())
			{
				bool bRelayToParent = true;
				op.OnMouseAction(ref eventDescription, ref bRelayToParent);
			}
		}

		#endregion

		#region Rendering

		/// <summary>
		/// Renders one frame of the given size with g as target (g is null for devices that do not
		/// draw through System.Drawing).
		/// </summary>
		protected virtual void RenderFrame(Graphics g, Size size, bool bWindow)
		{
			m_RenderSurface.m_Size = size;
			m_RenderSurface.m_bBitmap = !bWindow;
			// the hit regions are those of the window; other bitmaps keep them, except the
			// frame that GetSelectedObject renders without the selection cache
			m_bRecordHitRegions = bWindow || !m_bCacheSelectionRendering;
			if (m_bRecordHitRegions)
			{
				ClearHitRegions();
			}

			OnRender();

			if (bWindow && m_InteractivityOperations != null)
			{
				RenderOverlay();
			}
		}

		/// <summary>
		/// Renders the scene; the scenes override it. A bare device only resets its camera.
		/// </summary>
		public virtual void OnRender()
		{
			m_Camera.Activate(null, false);
		}

		/// <summary>
		/// Renders what the interactivity operations draw over the scene.
		/// </summary>
		public virtual void RenderOverlay()
		{
			foreach (InteractivityOperation op in m_InteractivityOperations)
			{
				op.Render(this);
			}
		}

		/// <summary>
		/// Repaints the window the device renders into.
		/// </summary>
		public virtual void Refresh()
		{
			if (m_Control != null)
			{
				m_Control.Invalidate();
			}
		}

		public void RenderToBitmap(Bitmap bitmap)
		{
			Size size = m_RenderSurface.SurfaceDimensions;
			RenderToBitmapAndLeaveSurface(bitmap);
			m_RenderSurface.m_Size = size;
		}

		/// <summary>
		/// Renders a frame of the bitmap's size into it and leaves the surface at that size.
		/// System.Drawing draws only into bitmaps of more than 16 bits per pixel without a palette;
		/// the others get their pixels from a frame rendered in 32 bits.
		/// </summary>
		public void RenderToBitmapAndLeaveSurface(Bitmap bitmap)
		{
			if ((bitmap.PixelFormat & PixelFormat.Indexed) == 0 && Image.GetPixelFormatSize(bitmap.PixelFormat) > 16)
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					RenderFrame(g, bitmap.Size, false);
				}
				return;
			}

			using (Bitmap frame = RenderFrameBitmap(bitmap.Size))
			{
				CopyPixels(frame, bitmap, false);
			}
		}

		/// <summary>
		/// Renders a frame of the bitmap's size into it, in shades of gray.
		/// </summary>
		public void RenderToGrayBitmap(Bitmap bitmap)
		{
			Size size = m_RenderSurface.SurfaceDimensions;
			using (Bitmap frame = RenderFrameBitmap(bitmap.Size))
			{
				CopyPixels(frame, bitmap, true);
			}
			m_RenderSurface.m_Size = size;
		}

		/// <summary>
		/// An SVG document of the given size that holds the chart as an embedded PNG image.
		/// </summary>
		public string RenderSVGDocument(Size dimensions, SVGRenderSettings settings)
		{
			Size size = m_RenderSurface.SurfaceDimensions;
			string sImage;
			using (Bitmap frame = RenderFrameBitmap(dimensions))
			{
				using (MemoryStream stream = new MemoryStream())
				{
					frame.Save(stream, ImageFormat.Png);
					sImage = Convert.ToBase64String(stream.ToArray());
				}
			}
			m_RenderSurface.m_Size = size;

			return string.Format(
				"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
				"<svg xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" width=\"{0}\" height=\"{1}\" viewBox=\"0 0 {0} {1}\">\n" +
				"<image x=\"0\" y=\"0\" width=\"{0}\" height=\"{1}\" xlink:href=\"data:image/png;base64,{2}\"/>\n" +
				"</svg>\n",
				dimensions.Width, dimensions.Height, sImage);
		}

		private Bitmap RenderFrameBitmap(Size size)
		{
			Bitmap frame = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(frame))
			{
				RenderFrame(g, frame.Size, false);
			}
			return frame;
		}

		/// <summary>
		/// Copies the pixels of a 32 bpp frame into a bitmap of the same size, in its own pixel format;
		/// a bitmap with a palette takes for each pixel the nearest colour of its palette.
		/// </summary>
		private static void CopyPixels(Bitmap source, Bitmap target, bool bGray)
		{
			Rectangle rect = new Rectangle(0, 0, source.Width, source.Height);
			int[] pixels = new int[source.Width * source.Height];
			BitmapData data = source.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
			source.UnlockBits(data);

			if (bGray)
			{
				for (int i = 0; i < pixels.Length; i++)
				{
					int p = pixels[i];
					int gray = (((p >> 16) & 0xFF) * 299 + ((p >> 8) & 0xFF) * 587 + (p & 0xFF) * 114) / 1000;
					pixels[i] = (int)(p & 0xFF000000) | (gray << 16) | (gray << 8) | gray;
				}
			}

			if ((target.PixelFormat & PixelFormat.Indexed) == 0)
			{
				// the bitmap converts the 32 bpp pixels written into it to its own format
				data = target.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
				Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
				target.UnlockBits(data);
				return;
			}

			Color[] palette = target.Palette.Entries;
			Hashtable indices = new Hashtable();
			int nBits = Image.GetPixelFormatSize(target.PixelFormat);
			data = target.LockBits(rect, ImageLockMode.WriteOnly, target.PixelFormat);
			byte[] row = new byte[data.Stride];
			for (int y = 0; y < rect.Height; y++)
			{
				Array.Clear(row, 0, row.Length);
				for (int x = 0; x < rect.Width; x++)
				{
					int p = pixels[y * rect.Width + x];
					if (!indices.ContainsKey(p))
					{
						indices[p] = NearestPaletteIndex(palette, Color.FromArgb(p));
					}
					int nBit = x * nBits;
					row[nBit / 8] |= (byte)((int)indices[p] << (8 - nBits - nBit % 8));
				}
				Marshal.Copy(row, 0, (IntPtr)(data.Scan0.ToInt64() + (long)y * data.Stride), row.Length);
			}
			target.UnlockBits(data);
		}

		private static int NearestPaletteIndex(Color[] palette, Color color)
		{
			int nNearest = 0;
			int nNearestDistance = int.MaxValue;
			for (int i = 0; i < palette.Length; i++)
			{
				int r = palette[i].R - color.R, g = palette[i].G - color.G, b = palette[i].B - color.B;
				int nDistance = r * r + g * g + b * b;
				if (nDistance < nNearestDistance)
				{
					nNearest = i;
					nNearestDistance = nDistance;
				}
			}
			return nNearest;
		}

		#endregion

		#region Projection

		public void Project(ViewBase view, ref Vector vecModelPoint, ref Vector vecViewPoint)
		{
			ProjectionView(view).ProjectPoint(ref vecModelPoint, ref vecViewPoint);
		}

		public bool UnProject(ViewBase view, ref Vector vecDevicePoint, ref Vector vecWorldPoint)
		{
			return ProjectionView(view).UnProjectPoint(ref vecDevicePoint, ref vecWorldPoint);
		}

		private ViewBase ProjectionView(ViewBase view)
		{
			if ((view == null || !view.m_bHasProjection) && m_StoredView != null)
			{
				return m_StoredView;
			}
			return view != null ? view : new ViewBase();
		}

		#endregion

		#region Fill effect and hit testing

		public void ActivateFillEffect(FillEffectBase fillEffect)
		{
			m_ActiveFillEffect = fillEffect;
		}

		/// <summary>
		/// Sets the object (and index) that what is drawn next belongs to.
		/// </summary>
		public void SetEventSink(IObjectEventSink sink, int nIndex)
		{
			m_CurrentEventSink = sink;
			m_nCurrentEventIndex = nIndex;
		}

		/// <summary>
		/// Records the outline (in surface pixels) of a drawn shape for the current event sink;
		/// with fOutlineWidth above 0 the shape is hit only along its outline, in a band that wide.
		/// </summary>
		protected internal void AddHitRegion(GraphicsPath path, float fOutlineWidth)
		{
			if (m_CurrentEventSink == null || !m_bRecordHitRegions)
			{
				path.Dispose();
				return;
			}

			HitRegion region = new HitRegion();
			region.m_Path = path;
			region.m_fOutlineWidth = fOutlineWidth;
			region.m_Sink = m_CurrentEventSink;
			region.m_nIndex = m_nCurrentEventIndex;
			m_arrHitRegions.Add(region);
		}

		private void ClearHitRegions()
		{
			foreach (HitRegion region in m_arrHitRegions)
			{
				region.m_Path.Dispose();
			}
			m_arrHitRegions.Clear();
		}

		/// <summary>
		/// The event sink of the last drawn object that contains the point. Without the selection
		/// cache a frame of the surface size is rendered first to record the objects.
		/// </summary>
		public EventSinkDescription GetSelectedObject(int x, int y)
		{
			if (!m_bCacheSelectionRendering)
			{
				Size size = m_RenderSurface.SurfaceDimensions;
				RenderFrameBitmap(size).Dispose();
				m_RenderSurface.m_bBitmap = false;
			}

			EventSinkDescription description = new EventSinkDescription();
			for (int i = m_arrHitRegions.Count - 1; i >= 0; i--)
			{
				HitRegion region = (HitRegion)m_arrHitRegions[i];
				bool bHit;
				if (region.m_fOutlineWidth > 0)
				{
					using (Pen pen = new Pen(Color.Black, region.m_fOutlineWidth))
					{
						bHit = region.m_Path.IsOutlineVisible(x, y, pen);
					}
				}
				else
				{
					bHit = region.m_Path.IsVisible(x, y);
				}
				if (bHit)
				{
					description.ObjectEventSink = region.m_Sink;
					description.ID = region.m_nIndex;
					break;
				}
			}
			return description;
		}

		#endregion
	}
}
