// Stand-in for Xceed.Chart.Utilities.ValueFormat: how ValueFormatting turns a value into text.
// Names the code uses for one format share its value.
using System;

namespace Xceed.Chart.Utilities
{
	public enum ValueFormat
	{
		/// <summary>The shortest text of the number ("G")</summary>
		General = 0,
		Standard = General,
		/// <summary>A number with group separators and two decimals ("N")</summary>
		Number = 1,
		/// <summary>A currency amount ("C")</summary>
		Currency = 2,
		/// <summary>A fraction shown as a percentage ("P")</summary>
		Percent = 3,
		Percentage = Percent,
		/// <summary>Exponential notation ("E")</summary>
		Scientific = 4,
		/// <summary>The value as an OLE automation date, with CustomFormat (general date and time if empty)</summary>
		DateTime = 5,
		/// <summary>The value as an OLE automation date: short date ("d")</summary>
		ShortDate = 6,
		Date = ShortDate,
		/// <summary>The value as an OLE automation date: long date ("D")</summary>
		LongDate = 7,
		/// <summary>The value as an OLE automation date: long time ("T")</summary>
		LongTime = 8,
		/// <summary>The value as an OLE automation date: full date and time ("F")</summary>
		FullDate = 9,
		/// <summary>The number with CustomFormat</summary>
		CustomAll = 10
	}
}
