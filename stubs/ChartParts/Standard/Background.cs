// Stand-in for Xceed.Chart.Standard.Background: the fill of the whole control surface and the frame
// (a standard 3D border or an image frame) drawn around it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
	public enum FrameType
	{
		None,
		StandardFrame,
		ImageFrame,
		Standard = StandardFrame,
		Image = ImageFrame
	}

	/// <summary>
	/// The standard frames, in the order of the editors' lists (which start with None)
	/// </summary>
	public enum PredefinedStandardFrame
	{
		None,
		SingleFixed,
		Sunken,
		Raised,
		SunkenRaised,
		RaisedSunken
	}

	/// <summary>
	/// The image frames, in the order of the editors' lists
	/// </summary>
	public enum PredefinedImageFrame
	{
		Common,
		Embed,
		Emboss,
		Rounded,
		RoundedBorder,
		Rectangular,
		Thin,
		Thick,
		OuterRounded,
		OpenLeft,
		OpenRight
	}

	/// <summary>
	/// A 3D border drawn on the edge of the control
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class StandardFrame
	{
		internal PredefinedStandardFrame m_Style = PredefinedStandardFrame.None;

		public void SetPredefinedFrameStyle(PredefinedStandardFrame style)
		{
			m_Style = style;
		}

		internal void Render(Graphics g, Rectangle rc)
		{
			switch(m_Style)
			{
				case PredefinedStandardFrame.SingleFixed:
					ControlPaint.DrawBorder(g, rc, Color.Black, ButtonBorderStyle.Solid);
					break;
				case PredefinedStandardFrame.Sunken:
					ControlPaint.DrawBorder3D(g, rc, Border3DStyle.Sunken);
					break;
				case PredefinedStandardFrame.Raised:
					ControlPaint.DrawBorder3D(g, rc, Border3DStyle.Raised);
					break;
				case PredefinedStandardFrame.SunkenRaised:
					ControlPaint.DrawBorder3D(g, rc, Border3DStyle.Etched);
					break;
				case PredefinedStandardFrame.RaisedSunken:
					ControlPaint.DrawBorder3D(g, rc, Border3DStyle.Bump);
					break;
			}
		}
	}

	/// <summary>
	/// A wide border filled with its fill effect, whose inner edge may be rounded or open on a side
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ImageFrame
	{
		// border width and inner corner radius of each PredefinedImageFrame
		private static readonly int[] s_arrWidths = { 8, 10, 10, 10, 6, 8, 4, 16, 10, 10, 10 };
		private static readonly int[] s_arrRadii = { 0, 6, 0, 16, 16, 0, 0, 0, 20, 10, 10 };

		internal PredefinedImageFrame m_Style = PredefinedImageFrame.Common;
		internal FillEffect m_FillEffect = new FillEffect(Color.White);

		public FillEffect FillEffect
		{
			get { return m_FillEffect; }
		}

		public void SetPredefinedFrameStyle(PredefinedImageFrame style)
		{
			m_Style = style;
		}

		internal void Render(Graphics g, Rectangle rc)
		{
			int nWidth = s_arrWidths[(int)m_Style];
			int nRadius = s_arrRadii[(int)m_Style];

			Rectangle rcInner = Rectangle.Inflate(rc, -nWidth, -nWidth);
			if(m_Style == PredefinedImageFrame.OpenLeft)
				rcInner = Rectangle.FromLTRB(rc.Left - nRadius - 1, rcInner.Top, rcInner.Right, rcInner.Bottom);
			else if(m_Style == PredefinedImageFrame.OpenRight)
				rcInner = Rectangle.FromLTRB(rcInner.Left, rcInner.Top, rc.Right + nRadius + 1, rcInner.Bottom);

			if(rcInner.Width <= 2 * nRadius || rcInner.Height <= 2 * nRadius)
				return;

			using(GraphicsPath innerPath = new GraphicsPath())
			using(GraphicsPath path = new GraphicsPath())
			{
				if(nRadius > 0)
				{
					int d = 2 * nRadius;
					innerPath.AddArc(rcInner.Left, rcInner.Top, d, d, 180, 90);
					innerPath.AddArc(rcInner.Right - d, rcInner.Top, d, d, 270, 90);
					innerPath.AddArc(rcInner.Right - d, rcInner.Bottom - d, d, d, 0, 90);
					innerPath.AddArc(rcInner.Left, rcInner.Bottom - d, d, d, 90, 90);
					innerPath.CloseFigure();
				}
				else
				{
					innerPath.AddRectangle(rcInner);
				}

				// the outer rectangle with the inner edge cut out of it
				path.AddRectangle(rc);
				path.AddPath(innerPath, false);

				using(Brush brush = m_FillEffect.CreateBrush(rc))
				{
					g.FillPath(brush, path);
				}

				Region oldClip = g.Clip;
				g.SetClip(rc);
				g.DrawPath(Pens.Gray, innerPath);
				g.Clip = oldClip;
				g.DrawRectangle(Pens.Gray, rc);
			}
		}
	}

	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Background : IRebindable
	{
		internal FillEffect m_FillEffect = new FillEffect(Color.White);
		internal FrameType m_FrameType = FrameType.None;
		internal StandardFrame m_StandardFrame = new StandardFrame();
		internal ImageFrame m_ImageFrame = new ImageFrame();

		public Background()
		{
		}

		public FillEffect FillEffect
		{
			get { return m_FillEffect; }
		}

		public FrameType FrameType
		{
			get { return m_FrameType; }
			set { m_FrameType = value; }
		}

		public StandardFrame StandardFrame
		{
			get { return m_StandardFrame; }
		}

		public ImageFrame ImageFrame
		{
			get { return m_ImageFrame; }
		}

		/// <summary>
		/// Fills the surface, unless the control shows through it (the GL device clears its frame to
		/// the colour of the fill)
		/// </summary>
		public void Render(GraphicsDeviceBase device)
		{
			GLDevice deviceGL = device as GLDevice;
			if(deviceGL != null)
				deviceGL.ClearFrame(m_FillEffect.GetColor());

			GraphicsDeviceGDI deviceGDI = device as GraphicsDeviceGDI;
			if(deviceGDI == null || deviceGDI.m_Graphics == null || device.m_bTransparentBackground)
				return;

			Size size = device.m_RenderSurface.SurfaceDimensions;
			RectangleF rc = new RectangleF(0, 0, size.Width, size.Height);

			// the whole control is the background's, under all that is drawn after it
			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(rc);
			device.SetEventSink(new ControlElementEventSink(ChartElement.Background), 0);
			device.AddHitRegion(path, 0);
			device.SetEventSink(null, 0);

			using(Brush brush = m_FillEffect.CreateBrush(rc))
			{
				deviceGDI.m_Graphics.FillRectangle(brush, rc);
			}
		}

		/// <summary>
		/// Draws the frame over the edge of the surface
		/// </summary>
		public void RenderFrameForeground(GraphicsDeviceBase device)
		{
			GraphicsDeviceGDI deviceGDI = device as GraphicsDeviceGDI;
			if(deviceGDI == null || deviceGDI.m_Graphics == null)
				return;

			Size size = device.m_RenderSurface.SurfaceDimensions;
			Rectangle rc = new Rectangle(0, 0, size.Width - 1, size.Height - 1);

			if(m_FrameType == FrameType.StandardFrame)
				m_StandardFrame.Render(deviceGDI.m_Graphics, new Rectangle(0, 0, size.Width, size.Height));
			else if(m_FrameType == FrameType.ImageFrame)
				m_ImageFrame.Render(deviceGDI.m_Graphics, rc);
		}

		public void ClearBackpointers()
		{
			new ReflectorReplicator().ClearBackpointers(this);
		}

		public void UpdateBackpointers(IRebindableParent parent)
		{
			new ReflectorReplicator().UpdateBackpointers(this, parent);
		}
	}
}
