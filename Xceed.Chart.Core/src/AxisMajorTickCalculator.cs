/*
 * Produces an axis's major tick values by walking from an origin through a repeating cycle of step
 * sizes; the origin is the range minimum unless a custom origin is set. Callers set the output
 * list, range, steps and optional origin and rounding flags, then call Calculate. Calculate runs
 * an upward pass and a downward pass from the origin and joins them in ascending order. With
 * rounding on, outer ticks may fall past the range, and GetModifiedRange reports the widened
 * range.
 */
using System;
using System.ComponentModel;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.Utilities;



namespace Xceed.Chart.Core
{
[EditorBrowsable( EditorBrowsableState.Never )]
[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]

//////////////////////////////////////////////////////////////////////////////////
///
///  AxisMajorTickCalculator
///
/// <exclude/>
///
//////////////////////////////////////////////////////////////////////////////////

internal class AxisMajorTickCalculator
{
	/// <summary>
	/// SetTickArray must be called first. Example: range 0..10, step 3, default origin, rounding
	/// on: the ticks are 0, 3, 6, 9, then 12 past the maximum, which also becomes the rounded
	/// maximum.
	/// </summary>
	internal void Calculate()
	{
		m_arrTicks.Clear();
		m_bOriginAdded = false;

		if ( m_arrSteps.Count == 0 )
			return;

		m_dStepSum = 0;
		for ( int i = 0; i < m_arrSteps.Count; ++i )
			m_dStepSum += CommonFunctions.ToDouble( m_arrSteps[ i ] );

		// With a zero step sum the walking loops could not advance, and the sum is also used as a
		// divisor below.
		if ( m_dStepSum == 0 )
			return;

		m_dOrigin = m_bUseCustomOrigin ? m_dCustomOrigin : m_dMin;

		// Order matters: the upward pass sets m_bOriginAdded, which the downward pass reads so the
		// origin is not listed twice.
		CalculateTicksBiggerThanOrigin();
		CalculateTicksSmallerThanOrigin();

		for ( int i = m_arrTicksSmallerThanOrg.Count - 1; i >= 0; i-- )
		{
			m_arrTicks.Add( CommonFunctions.ToDouble( m_arrTicksSmallerThanOrg[ i ] ) );
		}
		for ( int i = 0; i < m_arrTicksBiggerThanOrg.Count; ++i )
		{
			m_arrTicks.Add( CommonFunctions.ToDouble( m_arrTicksBiggerThanOrg[ i ] ) );
		}
	}

	private void CalculateTicksBiggerThanOrigin()
	{
		m_arrTicksBiggerThanOrg.Clear();

		if ( m_dOrigin > m_dMax )
			return ;

		if ( m_dMin > m_dOrigin )
		{
			// Skipping whole cycles keeps the step index aligned with the origin. Example: origin
			// 0, minimum 7, step 3 starts at 6 and steps to 9; with rounding, 6 becomes the first
			// tick and the rounded minimum.
			double dStart = Math.Floor( ( m_dMin - m_dOrigin ) / m_dStepSum );
			InitCurStep( m_dOrigin + dStart * m_dStepSum );

			while ( m_dCur < m_dMin )
				StepNext();

			if ( m_dCur == m_dMin )
			{
				m_arrTicksBiggerThanOrg.Add( m_dCur );
				StepNext();
			}
			else if ( m_bRoundToTickMin )
			{
				m_arrTicksBiggerThanOrg.Add( m_dPrev );
				m_dRoundedMin = m_dPrev;
			}
		}
		else
		{
			this.InitCurStep( m_dOrigin );
			m_bOriginAdded = true;
		}

		while ( m_dCur < m_dMax )
		{
			m_arrTicksBiggerThanOrg.Add( m_dCur );
			this.StepNext();
		}

		// m_dCur is now the first value at or past the maximum.
		if ( m_dCur == m_dMax )
		{
			m_arrTicksBiggerThanOrg.Add( m_dCur );
		}
		else if ( m_bRoundToTickMax )
		{
			m_arrTicksBiggerThanOrg.Add( m_dCur );
			m_dRoundedMax = m_dCur;
		}
		return ;
	}

	private void CalculateTicksSmallerThanOrigin()
	{
		m_arrTicksSmallerThanOrg.Clear();

		if ( m_dOrigin <= m_dMin )
			return ;

		if ( m_dMax < m_dOrigin )
		{
			int iStart = (int) Math.Floor( ( m_dOrigin - m_dMax ) / m_dStepSum );
			InitCurStep( m_dOrigin - iStart * m_dStepSum );

			while ( m_dCur > m_dMax )
				StepPrev();

			if ( m_dCur == m_dMax )
			{
				m_arrTicksSmallerThanOrg.Add( m_dCur );
				StepPrev();
			}
			else if ( m_bRoundToTickMax )
			{
				m_arrTicksSmallerThanOrg.Add( m_dPrev );
				m_dRoundedMax = m_dPrev;
			}
		}
		else
		{
			InitCurStep( m_dOrigin );
			// Example: origin 5, range 0..10, step 3, rounding on: this pass yields 2, then -1 as
			// the rounded minimum, and the upward pass yields 5, 8, 11, so the ticks are -1, 2, 5,
			// 8, 11.
			if ( m_bOriginAdded )
				StepPrev();
		}
		
		while ( m_dCur > m_dMin )
		{
			m_arrTicksSmallerThanOrg.Add( m_dCur );
			StepPrev();
		}

		if ( m_dCur == m_dMin )
		{
			m_arrTicksSmallerThanOrg.Add( m_dCur );
		}
		else if ( m_bRoundToTickMin )
		{
			m_arrTicksSmallerThanOrg.Add( m_dCur );
			m_dRoundedMin = m_dCur;
		}
		return ;
	}

	/// <summary>
	/// SetRange resets both values, so without rounding the range that was set comes back
	/// unchanged.
	/// </summary>
	internal void GetModifiedRange( ref double dMin, ref double dMax )
	{
		dMin = m_dRoundedMin;
		dMax = m_dRoundedMax;
	}

	private void InitCurStep( double dValue )
	{
		m_dPrev = dValue;
		m_dCur = dValue;

		m_nStepIndex = 0;
	}

	internal void RaiseWithBase( double dLogarithmBase )
	{
		for ( int i = 0; i < m_arrTicks.Count; ++i )
		{
			m_arrTicks[ i ] = Math.Pow( dLogarithmBase, CommonFunctions.ToDouble( m_arrTicks[ i ] ) );
		}
	}

	internal void SetOrigin( bool bUseCustomOrigin, double dCustomOrigin )
	{
		m_bUseCustomOrigin = bUseCustomOrigin;
		m_dCustomOrigin = dCustomOrigin;
	}

	internal void SetRange( double dMin, double dMax )
	{
		m_dMin = dMin;
		m_dRoundedMin = m_dMin;
		m_dMax = dMax;
		m_dRoundedMax = m_dMax;
	}

	internal void SetRangeModifiers( bool bRoundMin, bool bRoundMax )
	{
		m_bRoundToTickMin = bRoundMin;
		m_bRoundToTickMax = bRoundMax;
	}

	internal void SetStep( double dStep )
	{
		m_arrSteps.Clear();
		m_arrSteps.Add( dStep );
	}

	internal void SetSteps( TypedArrayList arrSteps )
	{
		m_arrSteps = (TypedArrayList) arrSteps.Clone();
	}

	internal void SetTickArray( TypedArrayList arrTicks )
	{
		m_arrTicks = arrTicks;
	}

	/// <summary>
	/// m_dPrev keeps the value before the step for the rounding cases, and the step index wraps
	/// back to the first step.
	/// </summary>
	private void StepNext()
	{
		m_dPrev = m_dCur;
		m_dCur += CommonFunctions.ToDouble( m_arrSteps[ m_nStepIndex ] );

		m_nStepIndex++;
		if ( m_nStepIndex >= CommonFunctions.ToDouble( m_arrSteps.Count ) )
			m_nStepIndex = 0;
	}

	private void StepPrev()
	{
		m_dPrev = m_dCur;
		m_dCur -= CommonFunctions.ToDouble( m_arrSteps[ m_nStepIndex ] );

		m_nStepIndex++;
		if ( m_nStepIndex >= CommonFunctions.ToDouble( m_arrSteps.Count ) )
			m_nStepIndex = 0;
	}

	private TypedArrayList m_arrSteps = new TypedArrayList( typeof( double ) );
	private TypedArrayList m_arrTicks = null;
	private TypedArrayList m_arrTicksBiggerThanOrg = new TypedArrayList( typeof( double ) );
	private TypedArrayList m_arrTicksSmallerThanOrg = new TypedArrayList( typeof( double ) );
	private bool m_bRoundToTickMax = true;
	private bool m_bRoundToTickMin = true;
	private bool m_bUseCustomOrigin = false;
	private double m_dCur = 0;
	private double m_dMax = 0;
	private double m_dMin = 0;
	private double m_dOrigin = 0;
	private double m_dPrev = 0;
	private double m_dStepSum = 0;
	private int m_nStepIndex = 0;
	private bool m_bOriginAdded = false;
	private double m_dCustomOrigin;
	private double m_dRoundedMax;
	private double m_dRoundedMin;
}
}
