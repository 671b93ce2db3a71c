// Stand-in for Xceed.Chart.Standard.LineProperties: the colour, width and dash pattern of a chart
// line, and the pen that draws it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// The dash pattern of a line; the values are those of System.Drawing.Drawing2D.DashStyle
	/// </summary>
	public enum LinePattern
	{
		Solid = DashStyle.Solid,
		Dash = DashStyle.Dash,
		Dot = DashStyle.Dot,
		DashDot = DashStyle.DashDot,
		DashDotDot = DashStyle.DashDotDot
	}

	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LineProperties : ICloneable
	{
		internal Color m_Color = Color.Black;
		internal int m_nWidth = 1;
		internal LinePattern m_Pattern = LinePattern.Solid;

		public LineProperties()
		{
		}

		public LineProperties(int width, Color color)
		{
			m_nWidth = width;
			m_Color = color;
		}

		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public int Width
		{
			get { return m_nWidth; }
			set { m_nWidth = value; }
		}

		public LinePattern Pattern
		{
			get { return m_Pattern; }
			set { m_Pattern = value; }
		}

		/// <summary>
		/// True when the line shows: it has a width and a colour that is not fully transparent
		/// </summary>
		public bool CanRender()
		{
			return m_nWidth > 0 && m_Color.A != 0;
		}

		public Pen CreatePen()
		{
			Pen pen = new Pen(m_Color, m_nWidth);
			pen.DashStyle = (DashStyle)m_Pattern;
			return pen;
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public void ImportChartState(ICustomXmlSerializationReader reader)
		{
			object oInValue;
			reader.ReadObjectBegin(out oInValue);

			m_Color = Color.FromArgb((int)reader.ReadValue());
			m_nWidth = (int)reader.ReadValue();
			m_Pattern = (LinePattern)(int)reader.ReadValue();

			reader.ReadObjectEnd();
		}
	}
}
