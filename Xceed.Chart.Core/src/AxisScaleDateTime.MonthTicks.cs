using System;

namespace Xceed.Chart.Core
{
	public partial class AxisScaleDateTime
	{
		/// <summary>
		/// Calculates the major ticks on the first day of every MonthsStep months from the minimum to
		/// the maximum of the scale. When the scale rounds to the ticks, the minimum and maximum are
		/// moved out to the month ticks that enclose them.
		/// </summary>
		internal void CalculateMajorTicksMonths()
		{
			int nMonthsStep = Math.Max( 1, m_nMonthsStep );

			ConvertToDateTimeMinMax();

			m_arrMajorTicks.Clear();

			System.DateTime dtTick = new System.DateTime( m_dtMin.Year, m_dtMin.Month, 1 );

			if ( dtTick < m_dtMin )
			{
				if ( m_bRoundToTickMin && m_bAutoMin )
					m_dtMin = dtTick;
				else
					dtTick = dtTick.AddMonths( 1 );
			}

			while ( dtTick < m_dtMax )
			{
				m_arrMajorTicks.Add( dtTick.ToOADate() );
				dtTick = dtTick.AddMonths( nMonthsStep );
			}

			if ( dtTick == m_dtMax || ( m_bRoundToTickMax && m_bAutoMax ) )
			{
				m_dtMax = dtTick;
				m_arrMajorTicks.Add( dtTick.ToOADate() );
			}

			ConvertFromDateTimeMinMax();
		}
	}
}
