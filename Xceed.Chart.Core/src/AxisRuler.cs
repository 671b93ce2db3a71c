/*
 * Maps data values to drawing coordinates along one axis and back again. CalculateSize turns the
 * user start and end percentages into begin and end coordinates within the chart bounds.
 * CalculateTransformation then derives a scale factor and the first visible value from the axis
 * scale and the paging settings. Both must run, in that order, before ValueToCoordinate or
 * CoordinateToValue give meaningful results. Paging shows one page of the scale at a time, chosen
 * by index or by begin value, and the axis is found through the parent set in UpdateBackpointers.
 */
using System;
using System.ComponentModel;

using Xceed.Chart.Utilities;


namespace Xceed.Chart.Core
{
[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]

//////////////////////////////////////////////////////////////////////////////////
///
///  AxisRuler
///
/// <exclude/>
///
//////////////////////////////////////////////////////////////////////////////////

[Serializable]
public class AxisRuler : ICloneable, IRebindable
{
	internal RulerCurrentPageMode m_CurrentPageMode = RulerCurrentPageMode.Index;

	internal double m_dCurrentPageBegin = 0;
	internal double m_dPageSize = 10;

	[NonSerialized]
	internal float m_fBegin = 0;
	[NonSerialized]
	internal float m_fEnd = 0;
	internal int m_nCurrentPageIndex = 0;
	internal int m_nPageCount = 5;
	internal RulerPagingMode m_PagingMode = RulerPagingMode.None;

	/// <summary>
	/// Working copies of the user percentages, recomputed by CalculateSize with start and end put
	/// in order.
	/// </summary>
	[NonSerialized]
	internal int m_nPositionEndPercent = 100;

	[NonSerialized]
	internal int m_nPositionStartPercent = 0;
	internal bool m_bInverted;
	internal int m_nUserPositionEndPercent = 100;
	internal int m_nUserPositionStartPercent = 0;

	[NonSerialized]
	internal double m_dMax;
	[NonSerialized]
	internal double m_dMin;
	/// <summary>
	/// m_dScaleBegin is the scale value shown at the ruler start (m_fEnd when inverted), and
	/// m_dScaleFactor is the drawing units per scale unit; both come from CalculateTransformation.
	/// </summary>
	[NonSerialized]
	internal double m_dScaleBegin;
	[NonSerialized]
	internal double m_dScaleFactor;
	[NonSerialized]
	internal double m_dTotal;

	[NonSerialized]
	Axis m_Axis;
	[NonSerialized]
	internal IRebindableParent m_Parent;





	[EditorBrowsable( EditorBrowsableState.Never )]
	public AxisRuler()
	{
		this.CreateNonSerializedObjects();
	}




	internal void CalculateSize()
	{
		float fAxisLength;
		float fAxisBegin;
		float fAxisEnd;

		Chart chart = m_Axis.m_Chart;

		// Reversed percentages are accepted and reordered, so a start of 90 and an end of 10 act
		// like 10 and 90.
		if ( m_nUserPositionStartPercent <= m_nUserPositionEndPercent )
		{
			m_nPositionStartPercent = m_nUserPositionStartPercent;
			m_nPositionEndPercent = m_nUserPositionEndPercent;
		}
		else
		{
			m_nPositionStartPercent = m_nUserPositionEndPercent;
			m_nPositionEndPercent = m_nUserPositionStartPercent;
		}

		switch ( m_Axis.m_AxisOrientation )
		{
			case AxisOrientation.Vertical:
				// Axis ids 6 and 5 are handled as PolarAxis and RadarAxis and measured along their
				// Y radius from 0.
				if ( m_Axis.m_nAxisId == 6 )
				{
					PolarAxis axis = (PolarAxis) m_Axis;
					fAxisLength = axis.m_fYRadius;
					fAxisBegin = 0;
					fAxisEnd = fAxisLength;
				}
				else if ( m_Axis.m_nAxisId == 5 )
				{
					RadarAxis axis = (RadarAxis) m_Axis;
					fAxisLength = axis.m_fYRadius;
					fAxisBegin = 0;
					fAxisEnd = fAxisLength;
				}
				else
				{
					fAxisLength = chart.Height;
					fAxisBegin = chart.m_fBeginY;
					fAxisEnd = chart.m_fEndY;
				}
				// Example: length 200 from 0 to 200, start 10, end 90: begin is 0 + 10 * 200 / 100
				// = 20, and end is 200 - 10 * 200 / 100 = 180.
				m_fBegin = fAxisBegin + m_nPositionStartPercent * fAxisLength / 100;
				m_fEnd = fAxisEnd - ( 100 - m_nPositionEndPercent ) * fAxisLength / 100;
				break;

			case AxisOrientation.Horizontal:
				fAxisLength = chart.Width;
				m_fBegin = chart.m_fBeginX + m_nPositionStartPercent * fAxisLength / 100;
				m_fEnd = chart.m_fEndX - ( 100 - m_nPositionEndPercent ) * fAxisLength / 100;
				break;

			case AxisOrientation.Depth:
				fAxisLength = chart.Depth;
				// The offsets use the opposite signs from the other orientations: the begin moves
				// toward lower Z and the end toward higher Z.
				m_fBegin = chart.m_fBeginZ - m_nPositionStartPercent * fAxisLength / 100;
				m_fEnd = chart.m_fEndZ + ( 100 - m_nPositionEndPercent ) * fAxisLength / 100;
				break;
		}
	}

	internal void CalculateTransformation()
	{
		m_dTotal = m_Axis.m_Scale.GetTotal();
		m_dMin = m_Axis.m_Scale.m_dMin;
		m_dMax = m_Axis.m_Scale.m_dMax;

		if ( m_PagingMode == RulerPagingMode.None )
		{
			// Linear transformation of all values onto the ruler - whole at a time
			m_dScaleFactor = ( m_fEnd - m_fBegin ) / m_dTotal;
			m_dScaleBegin = m_dMin;
			return;
		}

		double dPageSize = 0;

		// Set the values for Transformation usage
		// according to the paging mode and current page
		if ( m_PagingMode == RulerPagingMode.FixedPageCount )
		{
			// Example: a total of 100 in 5 pages gives pages of 20 and a factor five times the
			// unpaged one.
			m_dScaleFactor = ( m_fEnd - m_fBegin ) * m_nPageCount / m_dTotal;
			dPageSize = m_dTotal / m_nPageCount;
		}
		else
		{
			dPageSize = m_dPageSize;
			// The page size is kept within 0..total.
			CommonFunctions.ClampValueDouble( 0, m_dTotal, ref dPageSize );
			m_dScaleFactor = ( m_fEnd - m_fBegin ) / dPageSize;
		}

		// Obtain the value of the begining of the displayed
		// page with precaution of the max value.
		// (Such a case can occur if PagingMode is set and the data
		// source is changed to other one containing different values
		// then when the properties of the ruler have been setup).

		if ( m_CurrentPageMode == RulerCurrentPageMode.BeginValue )
		{
			m_dScaleBegin = m_dCurrentPageBegin;
			CommonFunctions.ClampValueDouble( m_dMin, m_dMax - dPageSize, ref m_dScaleBegin );
		}
		else
		{
			// Example: minimum 0, maximum 100, page size 20: index 2 starts at 40, while index 7
			// would start at 140 and is clamped to 80, the last full page.
			m_dScaleBegin = m_dMin + dPageSize * m_nCurrentPageIndex;
			CommonFunctions.ClampValueDouble( m_dMin, m_dMax - dPageSize, ref m_dScaleBegin );
		}
	}

	/// <summary>
	/// Works in either direction, since the begin may lie above the end.
	/// </summary>
	internal void Clamp( ref float fCoord )
	{
		if ( m_fBegin < m_fEnd )
			CommonFunctions.ClampValueFloat( m_fBegin, m_fEnd, ref fCoord );
		else
			CommonFunctions.ClampValueFloat( m_fEnd, m_fBegin, ref fCoord );
	}

	/// <summary>
	/// Repeats the paging arithmetic of CalculateTransformation directly from the axis scale, then
	/// limits the value to the current page. Example: with the page starting at 40 and a size of
	/// 20, a value of 75 becomes 60.
	/// </summary>
	internal void ClampValueToRuler( ref double dValue ) // value take by reference
	{
		double dBegin = m_Axis.m_Scale.m_dMin; // To be sure what we are using is valid
		double dEnd = m_Axis.m_Scale.m_dMax;
		// Step 1. If there is no page they just clamp the value and that's all
		if ( m_PagingMode == RulerPagingMode.None )
		{
			CommonFunctions.ClampValueDouble( dBegin, dEnd, ref dValue );
			return;
		}

		// Step 2. Clamp the value to be in range [Axis.Begin, Axis.End]
		double dMinIndex;
		double dPageSize = 0;
		double dTotal = m_Axis.m_Scale.GetTotal();

		if ( m_PagingMode == RulerPagingMode.FixedPageCount )
		{
			dPageSize = dTotal / m_nPageCount;
		}
		else
		{
			dPageSize = m_dPageSize;
			CommonFunctions.ClampValueDouble( 0, dTotal, ref dPageSize );
		}

		if ( m_CurrentPageMode == RulerCurrentPageMode.BeginValue )
		{
			dMinIndex = m_dCurrentPageBegin;
			CommonFunctions.ClampValueDouble( dBegin, dEnd - dPageSize, ref dMinIndex );
		}
		else
		{
			dMinIndex = dBegin + dPageSize * m_nCurrentPageIndex;
			CommonFunctions.ClampValueDouble( dBegin, dEnd - dPageSize, ref dMinIndex );
		}
		CommonFunctions.ClampValueDouble( dMinIndex, dMinIndex + dPageSize, ref dValue );
	}

	[EditorBrowsable( EditorBrowsableState.Never )]
	public void ClearBackpointers()
	{
		m_Parent = null;
		m_Axis = null;

		ReflectorReplicator reflector = new ReflectorReplicator();
		reflector.ClearBackpointers( this );
	}



	public object Clone()
	{
		ReflectorReplicator reflector = new ReflectorReplicator();
		AxisRuler rul = (AxisRuler) reflector.Replicate( this );
		// Rebinds only when there is a parent; a copy of an unbound ruler has no axis until
		// UpdateBackpointers is called.
		if( this.m_Parent != null )
			rul.UpdateBackpointers( this.m_Parent );
		return rul;
	}

	public double CoordinateToValue( float fCoord )
	{
		float fBegin = m_fBegin;
		float fEnd = m_fEnd;

		// Returns 0 for an invalid scale, an empty total or a zero factor, so the division below
		// never sees zero.
		if ( !m_Axis.m_Scale.m_bValidScale )
			return 0;

		if ( m_dTotal == 0 )
			return 0;

		if ( m_dScaleFactor == 0 )
			return 0;

		double dValue;
		// Inverse of ValueToCoordinate. Example: begin 20, end 180, factor 1.6, scale begin 0:
		// coordinate 60 gives 25, and when inverted coordinate 140 gives 0 - (140 - 180) / 1.6 =
		// 25.
		if ( !m_bInverted )
			dValue = m_dScaleBegin + ( fCoord - fBegin ) / m_dScaleFactor;
		else
			dValue = m_dScaleBegin - ( fCoord - fEnd ) / m_dScaleFactor;

		// Logarithmic scale
		if ( m_Axis.ScaleMode == AxisScaleMode.Logarithmic )
		{
			double dBase = m_Axis.LogarithmicScale.m_dLogarithmBase;
			// The linear value is an exponent of the base, computed as 10^(v·log10 base), so v = 2
			// with base 10 gives 100.
			dValue = Math.Pow( 10, dValue * Math.Log10( dBase ) );
		}

		return dValue;
	}



	[EditorBrowsable( EditorBrowsableState.Never )]
	public void CreateNonSerializedObjects()
	{
		ReflectorReplicator reflector = new ReflectorReplicator();
		reflector.CreateNonSerializedObjects( this );
	}

	[EditorBrowsable( EditorBrowsableState.Never )]
	public virtual IRebindableParent GetParent()
	{
		return m_Parent;
	}

	internal float GetSize()
	{
		// Absolute, because the begin may exceed the end.
		return Math.Abs( m_fEnd - m_fBegin );
	}

	internal float GetValueCoordinate( double dValue )
	{
		return ValueToCoordinate( dValue, m_fBegin, m_fEnd );
	}





	[EditorBrowsable( EditorBrowsableState.Never )]
	public virtual void SetParent( IRebindableParent parent )
	{
		m_Parent = parent;
	}

	[EditorBrowsable( EditorBrowsableState.Never )]
	public void UpdateBackpointers( IRebindableParent parent )
	{
		m_Parent = parent;
		// Every size and transformation method reads the axis found here, so they need this call
		// first.
		m_Axis = (Axis) m_Parent.ConvertTo( typeof( Axis ) );

		ReflectorReplicator reflector = new ReflectorReplicator();
		reflector.UpdateBackpointers( this, parent );
	}

	float ValueToCoordinate( double dValue, float fBegin, float fEnd )
	{
		// An unusable scale, a zero total and, on logarithmic axes, non-positive values all map to
		// the ruler start, or to its end when inverted.
		if ( !m_Axis.m_Scale.m_bValidScale )
		{
			if ( !m_bInverted )
				return fBegin;
			else
				return fEnd;
		}

		if ( m_dTotal == 0 )
		{
			if ( !m_bInverted )
				return fBegin;
			else
				return fEnd;
		}

		// Logarithmic scale
		if ( m_Axis.ScaleMode == AxisScaleMode.Logarithmic )
		{
			if ( dValue <= 0 )
			{
				if ( !m_bInverted )
					return fBegin;
				else
					return fEnd;
			}
			// Logarithmic axes are laid out linearly in the exponent.
			dValue = CommonFunctions.Logarithm( m_Axis.LogarithmicScale.m_dLogarithmBase, dValue );
		}

		// transform value to coordinate
		if ( !m_bInverted )
		{
			// Example: begin 20, factor 1.6, scale begin 0: value 25 maps to 60, or to 180 - 40 =
			// 140 when inverted with end 180.
			return fBegin + (float) ( m_dScaleFactor * ( dValue - m_dScaleBegin ) );
		}
		else
		{
			return fEnd - (float) ( m_dScaleFactor * ( dValue - m_dScaleBegin ) );
		}
	}
	#region PROPERTIES

	[Category( "Paging" ), DefaultValue( 0d ), Description( "Specifies the begin value of the current page when the CurrentPageMode property is set to BeginValue" )]
	public double CurrentPageBeginValue
	{
		get
		{
			return m_dCurrentPageBegin;
		}

		set
		{
			m_dCurrentPageBegin = value;
		}
	}

	/// <summary>
	/// Not clamped here; CalculateTransformation keeps the resulting page within the scale.
	/// </summary>
	[Category( "Paging" ), DefaultValue( 0 ), Description( "Specifies the index the current page when the CurrentPageMode property is set to Index" )]
	public int CurrentPageIndex
	{
		get
		{
			return m_nCurrentPageIndex;
		}

		set
		{
			m_nCurrentPageIndex = value;
		}
	}

	[Category( "Paging" ), DefaultValue( RulerCurrentPageMode.Index ), Description( "Specifies the mode of the current page displayed by the axis" )]
	public RulerCurrentPageMode CurrentPageMode
	{
		get
		{
			return m_CurrentPageMode;
		}

		set
		{
			m_CurrentPageMode = value;
		}
	}

	[Category( "General" ), DefaultValue( false ), Description( "When set to true the axis ruler is displayed in inverted manner" )]
	public bool Inverted
	{
		get
		{
			return m_bInverted;
		}

		set
		{
			m_bInverted = value;
		}
	}

	/// <summary>
	/// Used as a divisor in FixedPageCount mode.
	/// </summary>
	[Category( "Paging" ), DefaultValue( 5 ), Description( "Specifies the number of axis pages when the PagingMode is set FixedPageCount" )]
	public int PageCount
	{
		get
		{
			return m_nPageCount;
		}

		set
		{
			m_nPageCount = value;
		}
	}

	[Category( "Paging" ), DefaultValue( 10d ), Description( "Specifies the size of axis pages when the PagingMode is FixedPageSize" )]
	public double PageSize
	{
		get
		{
			return m_dPageSize;
		}

		set
		{
			m_dPageSize = value;
		}
	}

	[Category( "Paging" ), DefaultValue( RulerPagingMode.None ), Description( "Controls the paging mode of the axis" )]
	public RulerPagingMode PagingMode
	{
		get
		{
			return m_PagingMode;
		}

		set
		{
			m_PagingMode = value;
		}
	}
	[Category( "Position" ), DefaultValue( 100 ), Description( "Specifies the end of the axis ruler in percents of the axis length" )]
	public int PositionEndPercent
	{
		get
		{
			return m_nUserPositionEndPercent;
		}

		set
		{
			// Out-of-range values are clamped to 0..100 rather than rejected; the order of start
			// and end is sorted out in CalculateSize.
			if ( value < 0 )
				m_nUserPositionEndPercent = 0;
			else if ( value > 100 )
				m_nUserPositionEndPercent = 100;
			else
				m_nUserPositionEndPercent = value;
		}
	}
	[Category( "Position" ), DefaultValue( 0 ), Description( "Specifies the start of the axis ruler in percents of the axis length" )]
	public int PositionStartPercent
	{
		get
		{
			return m_nUserPositionStartPercent;
		}

		set
		{
			if ( value < 0 )
				m_nUserPositionStartPercent = 0;
			else if ( value > 100 )
				m_nUserPositionStartPercent = 100;
			else
				m_nUserPositionStartPercent = value;
		}
	}
	#endregion 
};

} // namespace Xceed.Chart.Core
