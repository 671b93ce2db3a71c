// Stand-in for the Xceed.Chart.UIControls data grid column styles of the chart data grids: colors, dates
// (OLE automation dates kept as doubles), combo box choices, fill effects and line properties.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.UIControls
{
	public enum DataGridDateTimeFormat
	{
		/// <summary>Short date ("d")</summary>
		Short,
		/// <summary>Long date ("D")</summary>
		Long,
		/// <summary>Long time ("T")</summary>
		Time,
		/// <summary>Full date and time ("F")</summary>
		Full,
		/// <summary>The format string given to the column style</summary>
		Custom
	}

	/// <summary>
	/// A text column of colors that shows a swatch of the color before its name; the name is edited as text
	/// </summary>
	public class DataGridColorColumnStyle : DataGridTextBoxColumn
	{
		public DataGridColorColumnStyle()
		{
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			object value = GetColumnValueAtRow(source, rowNum);
			if(!(value is Color))
			{
				base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
				return;
			}

			Rectangle swatch = new Rectangle(bounds.Left + 2, bounds.Top + 2, Math.Max(0, bounds.Height - 4) * 2, Math.Max(0, bounds.Height - 4));
			Rectangle textBounds = new Rectangle(swatch.Right + 2, bounds.Top, Math.Max(0, bounds.Right - swatch.Right - 2), bounds.Height);

			g.FillRectangle(backBrush, bounds);
			using(SolidBrush brush = new SolidBrush((Color)value))
				g.FillRectangle(brush, swatch);
			g.DrawRectangle(Pens.Black, swatch);
			g.DrawString(((Color)value).Name, DataGridTableStyle.DataGrid.Font, foreBrush, textBounds);
		}
	}

	/// <summary>
	/// A text column of double values read as OLE automation dates: shown and edited as dates in a format
	/// </summary>
	public class DataGridDateTimeColumnStyle : DataGridTextBoxColumn
	{
		public DataGridDateTimeColumnStyle(DataGridDateTimeFormat format, string sFormat, CultureInfo culture)
		{
			switch(format)
			{
				case DataGridDateTimeFormat.Short:
					Format = "d";
					break;
				case DataGridDateTimeFormat.Long:
					Format = "D";
					break;
				case DataGridDateTimeFormat.Time:
					Format = "T";
					break;
				case DataGridDateTimeFormat.Full:
					Format = "F";
					break;
				default:
					Format = (sFormat == null || sFormat.Length == 0) ? "G" : sFormat;
					break;
			}
			FormatInfo = culture;
		}

		/// <summary>
		/// The text box column reads and writes the values through a descriptor that turns the doubles into dates
		/// </summary>
		public override PropertyDescriptor PropertyDescriptor
		{
			set
			{
				if(value != null && value.PropertyType == typeof(double))
					base.PropertyDescriptor = new OADatePropertyDescriptor(value);
				else
					base.PropertyDescriptor = value;
			}
		}

		private class OADatePropertyDescriptor : PropertyDescriptor
		{
			private PropertyDescriptor m_Inner;

			public OADatePropertyDescriptor(PropertyDescriptor inner)
				: base(inner)
			{
				m_Inner = inner;
			}

			public override Type ComponentType
			{
				get { return m_Inner.ComponentType; }
			}

			public override bool IsReadOnly
			{
				get { return m_Inner.IsReadOnly; }
			}

			public override Type PropertyType
			{
				get { return typeof(DateTime); }
			}

			public override bool CanResetValue(object component)
			{
				return m_Inner.CanResetValue(component);
			}

			public override object GetValue(object component)
			{
				object value = m_Inner.GetValue(component);
				if(value is double)
					return DateTime.FromOADate((double)value);
				return value;
			}

			public override void ResetValue(object component)
			{
				m_Inner.ResetValue(component);
			}

			public override void SetValue(object component, object value)
			{
				if(value is DateTime)
					value = ((DateTime)value).ToOADate();
				m_Inner.SetValue(component, value);
			}

			public override bool ShouldSerializeValue(object component)
			{
				return m_Inner.ShouldSerializeValue(component);
			}
		}
	}

	/// <summary>
	/// A column that draws its values and has no text editing; the base of the combo box, fill effect and line
	/// properties columns
	/// </summary>
	public abstract class DataGridPaintedColumnStyle : DataGridColumnStyle
	{
		protected abstract void PaintValue(Graphics g, Rectangle bounds, object value, Brush foreBrush);

		protected override void Abort(int rowNum)
		{
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			return true;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
		}

		protected override int GetMinimumHeight()
		{
			return GetPreferredHeight(null, null);
		}

		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return FontHeight + 4;
		}

		protected override Size GetPreferredSize(Graphics g, object value)
		{
			return new Size(75, GetPreferredHeight(g, value));
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
			Paint(g, bounds, source, rowNum, false);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			Paint(g, bounds, source, rowNum, SystemBrushes.Window, SystemBrushes.WindowText, alignToRight);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			g.FillRectangle(backBrush, bounds);

			object value = GetColumnValueAtRow(source, rowNum);
			if(value == null || value is DBNull)
				g.DrawString(NullText, DataGridTableStyle.DataGrid.Font, foreBrush, bounds);
			else
				PaintValue(g, bounds, value, foreBrush);
		}
	}

	/// <summary>
	/// A column whose values are chosen in a combo box of the given values (as text); when bReadOnly the text
	/// can only be one of the values
	/// </summary>
	public class DataGridComboBoxColumnStyle : DataGridPaintedColumnStyle
	{
		private ComboBox m_ComboBox = new ComboBox();
		private int m_nEditRow = -1;

		public DataGridComboBoxColumnStyle(ArrayList values, bool bReadOnly)
		{
			m_ComboBox.Visible = false;
			m_ComboBox.DropDownStyle = bReadOnly ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			foreach(object value in values)
				m_ComboBox.Items.Add(value);
		}

		protected override void SetDataGridInColumn(DataGrid value)
		{
			base.SetDataGridInColumn(value);

			if(m_ComboBox.Parent != null)
				m_ComboBox.Parent.Controls.Remove(m_ComboBox);
			if(value != null)
				value.Controls.Add(m_ComboBox);
		}

		protected override void PaintValue(Graphics g, Rectangle bounds, object value, Brush foreBrush)
		{
			g.DrawString(GetText(value), DataGridTableStyle.DataGrid.Font, foreBrush, bounds);
		}

		/// <summary>
		/// The text of a value; an enum column may hand its values out as numbers
		/// </summary>
		private string GetText(object value)
		{
			Type type = PropertyDescriptor.PropertyType;
			if(type.IsEnum && !type.IsInstanceOfType(value))
				value = Enum.ToObject(type, value);
			return value.ToString();
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			if(readOnly || ReadOnly || !cellIsVisible)
				return;

			m_nEditRow = rowNum;

			object value = GetColumnValueAtRow(source, rowNum);
			m_ComboBox.Text = (value == null || value is DBNull) ? "" : GetText(value);
			m_ComboBox.SelectedIndex = m_ComboBox.FindStringExact(m_ComboBox.Text);
			m_ComboBox.Bounds = bounds;
			m_ComboBox.Visible = true;
			m_ComboBox.Focus();
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if(m_nEditRow < 0)
				return true;

			m_ComboBox.Visible = false;
			m_nEditRow = -1;

			try
			{
				object value = m_ComboBox.Text;
				TypeConverter converter = TypeDescriptor.GetConverter(PropertyDescriptor.PropertyType);
				if(PropertyDescriptor.PropertyType != typeof(string) && converter.CanConvertFrom(typeof(string)))
					value = converter.ConvertFromString(m_ComboBox.Text);
				SetColumnValueAtRow(dataSource, rowNum, value);
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		protected override void Abort(int rowNum)
		{
			m_ComboBox.Visible = false;
			m_nEditRow = -1;
		}
	}

	/// <summary>
	/// A column of fill effects, each drawn as a swatch filled with it
	/// </summary>
	public class DataGridFillEffectColumnStyle : DataGridPaintedColumnStyle
	{
		public DataGridFillEffectColumnStyle()
		{
		}

		protected override void PaintValue(Graphics g, Rectangle bounds, object value, Brush foreBrush)
		{
			Rectangle swatch = Rectangle.Inflate(bounds, -2, -2);
			if(swatch.Width <= 0 || swatch.Height <= 0)
				return;

			using(Brush brush = ((FillEffectBase)value).CreateBrush(swatch))
				g.FillRectangle(brush, swatch);
			g.DrawRectangle(Pens.Black, swatch);
		}
	}

	/// <summary>
	/// A column of line properties, each drawn as a line across the cell
	/// </summary>
	public class DataGridLinePropertiesColumnStyle : DataGridPaintedColumnStyle
	{
		public DataGridLinePropertiesColumnStyle()
		{
		}

		protected override void PaintValue(Graphics g, Rectangle bounds, object value, Brush foreBrush)
		{
			int y = bounds.Top + bounds.Height / 2;
			using(Pen pen = ((LineProperties)value).CreatePen())
				g.DrawLine(pen, bounds.Left + 4, y, bounds.Right - 4, y);
		}
	}
}
