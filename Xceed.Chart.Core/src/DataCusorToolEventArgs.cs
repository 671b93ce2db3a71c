/*
 * Event arguments that carry one horizontal and one vertical axis value.
 */
using System;

namespace Xceed.Chart.Core
{
	public class DataCusorToolEventArgs : EventArgs
	{
		public double HorizontalAxisValue;
		public double VerticalAxisValue;
	}
}
