// Stand-in for Xceed.Chart.Utilities.CommonFunctions: number helpers of the chart code.
using System;
using System.Globalization;

namespace Xceed.Chart.Utilities
{
	public class CommonFunctions
	{
		private CommonFunctions()
		{
		}

		/// <summary>
		/// Converts a data value to a double: numbers as they are, dates as OLE automation dates, strings parsed
		/// with the current culture, null (and DBNull) as 0
		/// </summary>
		public static double ToDouble(object value)
		{
			if(value == null || value is DBNull)
				return 0;

			if(value is DateTime)
				return ((DateTime)value).ToOADate();

			return Convert.ToDouble(value, CultureInfo.CurrentCulture);
		}

		public static double Logarithm(double dBase, double dValue)
		{
			return Math.Log(dValue, dBase);
		}

		public static float Degree2Rad(float fDegrees)
		{
			return (float)(fDegrees * Math.PI / 180.0);
		}

		public static float Rad2Degree(float fRadians)
		{
			return (float)(fRadians * 180.0 / Math.PI);
		}

		public static void ClampValueDouble(double dMin, double dMax, ref double dValue)
		{
			if(dValue < dMin)
				dValue = dMin;
			else if(dValue > dMax)
				dValue = dMax;
		}

		public static void ClampValueFloat(float fMin, float fMax, ref float fValue)
		{
			if(fValue < fMin)
				fValue = fMin;
			else if(fValue > fMax)
				fValue = fMax;
		}

		public static void ClampValueInt(int nMin, int nMax, ref int nValue)
		{
			if(nValue < nMin)
				nValue = nMin;
			else if(nValue > nMax)
				nValue = nMax;
		}
	}
}
