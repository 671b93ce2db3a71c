// Stand-in for Xceed.Chart.Utilities.ValueFormatting: the format of the values a chart shows (axis labels,
// data labels, data grid).
using System;
using System.ComponentModel;
using System.Globalization;

namespace Xceed.Chart.Utilities
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ValueFormatting : ICloneable
	{
		internal ValueFormat m_Format = ValueFormat.General;
		internal string m_sCustomFormat = "";
		internal CultureInfo m_CultureInfo = CultureInfo.CurrentCulture;

		public ValueFormatting()
		{
		}

		[Description("The culture whose conventions the values are formatted with")]
		public CultureInfo CultureInfo
		{
			get { return m_CultureInfo; }
		}

		[DefaultValue(""), Description("The .NET format string used by the DateTime and CustomAll formats")]
		public string CustomFormat
		{
			get { return m_sCustomFormat; }
			set { m_sCustomFormat = value; }
		}

		[DefaultValue(ValueFormat.General), Description("The format of the values")]
		public ValueFormat Format
		{
			get { return m_Format; }
			set { m_Format = value; }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Returns the text of the value in this format; date formats read the value as an OLE automation date
		/// </summary>
		public string FormatValue(double value)
		{
			switch(m_Format)
			{
				case ValueFormat.Number:
					return value.ToString("N", m_CultureInfo);
				case ValueFormat.Currency:
					return value.ToString("C", m_CultureInfo);
				case ValueFormat.Percent:
					return value.ToString("P", m_CultureInfo);
				case ValueFormat.Scientific:
					return value.ToString("E", m_CultureInfo);
				case ValueFormat.DateTime:
					return FormatDate(value, m_sCustomFormat == null || m_sCustomFormat.Length == 0 ? "G" : m_sCustomFormat);
				case ValueFormat.ShortDate:
					return FormatDate(value, "d");
				case ValueFormat.LongDate:
					return FormatDate(value, "D");
				case ValueFormat.LongTime:
					return FormatDate(value, "T");
				case ValueFormat.FullDate:
					return FormatDate(value, "F");
				case ValueFormat.CustomAll:
					return value.ToString(m_sCustomFormat, m_CultureInfo);
				default:
					return value.ToString("G", m_CultureInfo);
			}
		}

		private string FormatDate(double value, string sFormat)
		{
			// FromOADate takes the values of the years 100 to 9999
			if(double.IsNaN(value) || value <= -657435.0 || value >= 2958466.0)
				return value.ToString("G", m_CultureInfo);

			return System.DateTime.FromOADate(value).ToString(sFormat, m_CultureInfo);
		}
	}
}
