// Stand-in for Xceed.Chart.Standard.Watermark and WatermarkCollection: images placed on the control
// behind or in front of the charts, at a position given in percent of the control size, and their
// editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Watermark : ICloneable
	{
		internal Image m_Image;
		internal Size m_Size = new Size(100, 100);
		internal float m_fHorizontalMargin = 50;
		internal float m_fVerticalMargin = 50;
		internal HorzAlign m_HorzAlign = HorzAlign.Center;
		internal VertAlign m_VertAlign = VertAlign.Center;
		internal bool m_bForeground;

		public Watermark()
		{
		}

		/// <summary>
		/// The image drawn; without one the watermark is a blank area
		/// </summary>
		public Image Image
		{
			get { return m_Image; }
			set
			{
				m_Image = value;
				if(value != null)
					m_Size = value.Size;
			}
		}

		/// <summary>
		/// The size of the watermark in pixels
		/// </summary>
		public Size Size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}

		/// <summary>
		/// The x of the position, in percent of the control width
		/// </summary>
		public float HorizontalMargin
		{
			get { return m_fHorizontalMargin; }
			set { m_fHorizontalMargin = value; }
		}

		/// <summary>
		/// The y of the position, in percent of the control height
		/// </summary>
		public float VerticalMargin
		{
			get { return m_fVerticalMargin; }
			set { m_fVerticalMargin = value; }
		}

		/// <summary>
		/// Which side of the watermark lies at the position
		/// </summary>
		public HorzAlign HorzAlign
		{
			get { return m_HorzAlign; }
			set { m_HorzAlign = value; }
		}

		public VertAlign VertAlign
		{
			get { return m_VertAlign; }
			set { m_VertAlign = value; }
		}

		/// <summary>
		/// True to draw the watermark in front of the charts, false behind them
		/// </summary>
		public bool Foreground
		{
			get { return m_bForeground; }
			set { m_bForeground = value; }
		}

		public object Clone()
		{
			return new ReflectorReplicator().Replicate(this);
		}

		internal void Render2D(GraphicsDeviceGDI device)
		{
			PointF position = ChartLabel.GetPosition(device.m_RenderSurface.SurfaceDimensions, m_fHorizontalMargin, m_fVerticalMargin);
			RectangleF rc = ChartText.AlignRect(position, m_Size, m_HorzAlign, m_VertAlign);

			if(m_Image != null)
				device.m_Graphics.DrawImage(m_Image, rc);

			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(rc);
			device.AddHitRegion(path, 0);
		}
	}

	[Serializable]
	public class WatermarkCollection : RebindableArrayList
	{
		public WatermarkCollection()
			: base(typeof(Watermark))
		{
		}

		public new Watermark this[int index]
		{
			get { return (Watermark)base[index]; }
		}

		/// <summary>
		/// Draws the watermarks in front of the charts (bForeground) or behind them, on the GDI
		/// device; the GL device draws no 2D here
		/// </summary>
		public void Render(GraphicsDeviceBase device, bool bForeground)
		{
			GraphicsDeviceGDI deviceGDI = device as GraphicsDeviceGDI;
			if(deviceGDI == null || deviceGDI.m_Graphics == null)
				return;

			ControlElementEventSink sink = new ControlElementEventSink(ChartElement.Watermark);
			for(int i = 0; i < Count; i++)
			{
				if(this[i].m_bForeground == bForeground)
				{
					device.SetEventSink(sink, i);
					this[i].Render2D(deviceGDI);
				}
			}
			device.SetEventSink(null, 0);
		}
	}

	public class WatermarkCollectionForm : CollectionForm
	{
		public WatermarkCollectionForm(bool bTopLevel)
			: base("Watermark Collection Editor", bTopLevel)
		{
			m_sAddButtonTooltip = "Add Watermark";
			m_sDeleteButtonTooltip = "Delete Watermark";
		}

		protected override object CreateCollection()
		{
			return new WatermarkCollection();
		}

		protected override int GetImageIndex(object obj, int index)
		{
			return (int)CollectionFormsIcons.WatermarkIcon;
		}

		protected override string GetObjectName(object obj, int index)
		{
			return "Watermark - " + index.ToString();
		}

		protected override object OnAddButtonClicked()
		{
			return new Watermark();
		}
	}
}
