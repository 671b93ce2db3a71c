/*
 * Fills a caller-supplied list with minor ticks spaced evenly between each pair of consecutive
 * major ticks, density ticks per gap. Spacing is linear, or for logarithmic axes even in exponent
 * space. Both lists are held by reference and must be set beforehand. A density of zero or fewer
 * than two major ticks leaves the list empty.
 */
using System;
using System.ComponentModel;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.Utilities;
#pragma warning disable 1591

namespace Xceed.Chart.Core
{
[EditorBrowsable( EditorBrowsableState.Never )]
[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]

//////////////////////////////////////////////////////////////////////////////////
///
///  AxisMinorTickCalculator
///
/// <exclude/>
///
//////////////////////////////////////////////////////////////////////////////////

internal class AxisMinorTickCalculator
{
	public void Calculate()
	{
		m_arrTicks.Clear();
		if ( m_nDensity == 0 )
			return;

		// if density == 1, generate 1 minor tick between 2 major ticks
		for ( int i = 1; i < m_arrMasterTicks.Count; ++i )
		{
			double dImove = CommonFunctions.ToDouble( m_arrMasterTicks[ i - 1 ] );
			// Example: ticks 0 and 10 with density 4 give a spacing of 2 and minor ticks 2, 4, 6,
			// 8.
			double dBmove = ( CommonFunctions.ToDouble( m_arrMasterTicks[ i ] ) - dImove ) / ( m_nDensity + 1 );

			dImove += dBmove;

			for ( int j = 0; j < m_nDensity; j++ )
			{
				m_arrTicks.Add( dImove );
				dImove += dBmove;
			}
		}
	}

	public void CalculateLogarithmic( double dLogBase )
	{
		m_arrTicks.Clear();
		if ( m_nDensity == 0 )
			return;

		// if density == 1, generate 1 minor tick between 2 major ticks
		for ( int i = 1; i < m_arrMasterTicks.Count; ++i )
		{
			double dMasterTick1 = CommonFunctions.ToDouble( m_arrMasterTicks[ i - 1 ] );
			double dMasterTick2 = CommonFunctions.ToDouble( m_arrMasterTicks[ i ] );

			dMasterTick1 = CommonFunctions.Logarithm( dLogBase, dMasterTick1 );
			// Example: base 10, ticks 1 and 100, density 1: the exponents are 0 and 2, the spacing
			// is 1, and one minor tick falls at 10.
			double dBmove = ( CommonFunctions.Logarithm( dLogBase, dMasterTick2 ) - dMasterTick1 ) / ( m_nDensity + 1 );

			double dImove = dMasterTick1 + dBmove;

			for ( int j = 0; j < m_nDensity; ++j )
			{
				m_arrTicks.Add( Math.Pow( dLogBase, dImove ) );
				dImove += dBmove;
			}
		}
	}

	public void SetDensity( int nDensity )
	{
		m_nDensity = nDensity;
	}

	public void SetMasterTickArray( TypedArrayList arrMasterTicks )
	{
		m_arrMasterTicks = arrMasterTicks;
	}

	public void SetTickArray( TypedArrayList arrTicks )
	{
		m_arrTicks = arrTicks;
	}

	private TypedArrayList m_arrMasterTicks;
	private TypedArrayList m_arrTicks;
	private int m_nDensity;
};

} // namespace Xceed.Chart.Core
