using System;
using System.Drawing;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	public partial class DataSeries
	{
		///////////////////////////////////////////////////////////
		// GetCompatibleObject
		//
		// INTERNAL USE ONLY!
		//
		// This method converts an object accepted by IsCompatibleType into the object stored by
		// a data series of this type: doubles, booleans and strings for the value types, fill effects
		// and line properties (made from colors when needed) and cursor types. DBNull values stay as
		// they are in the value types. Fill effects and line properties are bound to the parent of the
		// data series.
		///////////////////////////////////////////////////////////
		internal object GetCompatibleObject(object value)
		{
			switch (m_DataSeriesType)
			{
				case DataSeriesType.Double:
					if (value == System.DBNull.Value)
						return value;
					return Convert.ToDouble(value);
				case DataSeriesType.Bool:
					if (value == System.DBNull.Value)
						return value;
					return Convert.ToBoolean(value);
				case DataSeriesType.String:
					if (value == System.DBNull.Value)
						return value;
					return Convert.ToString(value);
				case DataSeriesType.FillEffect:
				{
					if (value == System.DBNull.Value)
						return null;

					FillEffect fill = value as FillEffect;
					if (fill == null)
					{
						fill = new FillEffect();
						fill.SetSolidColor(GetColor(value));
					}

					if (m_Parent != null)
						fill.UpdateBackpointers(m_Parent);

					return fill;
				}
				case DataSeriesType.LineProperties:
				{
					if (value == System.DBNull.Value)
						return null;

					LineProperties line = value as LineProperties;
					if (line == null)
					{
						line = new LineProperties();
						line.Color = GetColor(value);
					}

					return line;
				}
				case DataSeriesType.CursorType:
					if (value == System.DBNull.Value)
						return Xceed.Chart.GraphicsCore.CursorType.Default;
					if (value is Xceed.Chart.GraphicsCore.CursorType)
						return value;
					return (Xceed.Chart.GraphicsCore.CursorType)Enum.ToObject(typeof(Xceed.Chart.GraphicsCore.CursorType), value);
				default:
					return value;
			}
		}

		///////////////////////////////////////////////////////////
		// GetColor
		//
		// Gets the color given as a Color, a color name or an ARGB integer.
		///////////////////////////////////////////////////////////
		private static Color GetColor(object value)
		{
			if (value is Color)
				return (Color)value;

			if (value is string)
				return ColorTranslator.FromHtml((string)value);

			return Color.FromArgb(Convert.ToInt32(value));
		}
	}
}
