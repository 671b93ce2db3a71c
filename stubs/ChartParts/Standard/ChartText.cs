// Stand-in for Xceed.Chart.Standard.ChartText: the style of a chart text (font, colour, alignment
// to its anchor point, offset, rotation, backplane) and its drawing on the GDI device.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Standard
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ChartText
	{
		internal Font m_Font = new Font("Arial", 10);
		internal FillEffect m_FillEffect = new FillEffect(Color.Black);
		internal HorzAlign m_HorzAlign = HorzAlign.Center;
		internal VertAlign m_VertAlign = VertAlign.Center;
		internal PointF m_Offset;
		internal float m_fOrientation;
		internal Backplane m_Backplane = new Backplane();
		[NonSerialized]
		internal StringFormat m_StringFormat;

		public ChartText()
		{
		}

		#region Properties

		public Font Font
		{
			get { return m_Font; }
			set { m_Font = value; }
		}

		/// <summary>
		/// The fill of the characters
		/// </summary>
		public FillEffect FillEffect
		{
			get { return m_FillEffect; }
		}

		/// <summary>
		/// Which side of the text lies at the anchor point (Left: the text starts there)
		/// </summary>
		public HorzAlign HorzAlign
		{
			get { return m_HorzAlign; }
			set { m_HorzAlign = value; }
		}

		/// <summary>
		/// Which side of the text lies at the anchor point (Top: the text hangs below it)
		/// </summary>
		public VertAlign VertAlign
		{
			get { return m_VertAlign; }
			set { m_VertAlign = value; }
		}

		/// <summary>
		/// Moves the anchor point, in pixels
		/// </summary>
		public PointF Offset
		{
			get { return m_Offset; }
			set { m_Offset = value; }
		}

		/// <summary>
		/// The angle of the text in degrees, counterclockwise
		/// </summary>
		public float Orientation
		{
			get { return m_fOrientation; }
			set { m_fOrientation = value; }
		}

		public Backplane Backplane
		{
			get { return m_Backplane; }
		}

		[Browsable(false)]
		public StringFormat StringFormat
		{
			get
			{
				if(m_StringFormat == null)
					m_StringFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
				return m_StringFormat;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Draws the text at the position (surface pixels) with the style of this object
		/// </summary>
		public void Render2D(GraphicsDeviceGDI device, PointF position, string text)
		{
			Graphics g = device.m_Graphics;
			if(g == null || text == null || text.Length == 0)
				return;

			StringFormat format = StringFormat;
			SizeF size = g.MeasureString(text, m_Font, PointF.Empty, format);

			// right-to-left text starts at its right side
			HorzAlign horzAlign = m_HorzAlign;
			if((format.FormatFlags & StringFormatFlags.DirectionRightToLeft) != 0 && horzAlign != HorzAlign.Center)
				horzAlign = (horzAlign == HorzAlign.Left) ? HorzAlign.Right : HorzAlign.Left;

			RectangleF rc = AlignRect(PointF.Empty, size, horzAlign, m_VertAlign);

			GraphicsState state = g.Save();
			g.TranslateTransform(position.X + m_Offset.X, position.Y + m_Offset.Y);
			g.RotateTransform(-m_fOrientation);

			if(m_Backplane.m_bVisible)
			{
				RectangleF rcBackplane = rc;
				rcBackplane.Inflate(2, 2);
				m_Backplane.Render2D(device, rcBackplane);
			}

			using(Brush brush = m_FillEffect.CreateBrush(rc))
			{
				g.DrawString(text, m_Font, brush, rc, format);
			}

			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(rc);
			path.Transform(g.Transform);
			device.AddHitRegion(path, 0);

			g.Restore(state);
		}

		/// <summary>
		/// The rectangle of the size whose side (or centre) that the alignment names lies at the anchor
		/// </summary>
		internal static RectangleF AlignRect(PointF anchor, SizeF size, HorzAlign horzAlign, VertAlign vertAlign)
		{
			RectangleF rc = new RectangleF(anchor, size);
			if(horzAlign == HorzAlign.Right)
				rc.X -= size.Width;
			else if(horzAlign == HorzAlign.Center)
				rc.X -= size.Width / 2;

			if(vertAlign == VertAlign.Bottom)
				rc.Y -= size.Height;
			else if(vertAlign == VertAlign.Center)
				rc.Y -= size.Height / 2;
			return rc;
		}

		/// <summary>
		/// The GL device draws no text here
		/// </summary>
		public void Render(GLDevice device, ViewBase view, Vector position, string text)
		{
		}

		public void ImportChartState(ICustomXmlSerializationReader reader)
		{
			object oInValue;
			reader.ReadObjectBegin(out oInValue);

			string sFontName = (string)reader.ReadValue();
			float fFontSize = Convert.ToSingle(reader.ReadValue());
			FontStyle fontStyle = (FontStyle)(int)reader.ReadValue();
			m_Font = new Font(sFontName, fFontSize, fontStyle);

			m_FillEffect.ImportChartState(reader);

			m_HorzAlign = (HorzAlign)(int)reader.ReadValue();
			m_VertAlign = (VertAlign)(int)reader.ReadValue();
			m_fOrientation = Convert.ToSingle(reader.ReadValue());
			m_Backplane.m_bVisible = (bool)reader.ReadValue();

			reader.ReadObjectEnd();
		}

		#endregion
	}
}
