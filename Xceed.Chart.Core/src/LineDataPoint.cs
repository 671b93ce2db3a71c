/*
 * Computes the geometry of a single point of a line series. Calculate reads the point's Y value,
 * then fills its X, Z and Y extents and its vertical orientation. The Y extent depends on the
 * stack mode of the group that the owning series shares with the other line series it stacks or
 * overlaps with. The Z extent comes either from custom Z values or from the series' depth slot.
 * UpdateBackpointers must run before Calculate, because it caches the series, its group and its Z
 * values in the fields read here.
 */
namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Runtime.InteropServices;

	using Xceed.Chart.Utilities;
	using Xceed.Chart.GraphicsCore;
	using Xceed.Chart.GraphicsGL;
	using Xceed.Chart.Graphics2D;
	using Xceed.Chart.Standard;


	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	internal class LineDataPoint : XYScatterDataPoint
	{
		#region LOCAL NON - SERIALIZABLE VARIABLES

		/// <summary>
		/// Cached by UpdateBackpointers from the owning series; not serialized, so it is rebuilt
		/// after loading.
		/// </summary>
		[ NonSerialized ] protected LineGroup	m_LineGroup;
		[ NonSerialized ] protected LineSeries m_LineSeries;
		[ NonSerialized ] protected DataSeries	m_ZValues;

		#endregion


		/// <summary>
		/// Y must come last because stacking reads group sums; X and Z do not depend on Y.
		/// </summary>
		public override void Calculate()
		{
			this.m_dCurValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );

			CalculateXDimCoordinates();
			CalculateZDimCoordinates();
			CalculateYDimCoordinates();
			DetermineVertOrientation();
		}


		/// <summary>
		/// Stack mode is the group's, set by LineGroup.Rebuild, so every line in a group uses the
		/// same mode.
		/// </summary>
		public override void CalculateYDimCoordinates()
		{
			switch ( m_LineGroup.m_StackGroup.m_StackMode )
			{
				case ( StackMode.None ):
					m_fYBegin = m_fYEnd = m_LineSeries.m_VerticalAxis.GetValueCoordinate( m_dCurValue );
					break;
				case ( StackMode.Stack ):
					CalculateYDimCoordinatesForStackedLine();
					break;
				case ( StackMode.StackPercent ):
					CalculateYDimCoordinatesForStackedPercentLine();
					break;
			}
		}

		/// <summary>
		/// Values stack on their own side of zero: if the lines before this one sum to 5 on the
		/// positive side and this value is 3, the point is placed at 8; a value of -2 adds to the
		/// negative sum instead.
		/// </summary>
		protected void CalculateYDimCoordinatesForStackedLine()
		{
			double dPosSum = 0, dNegSum = 0;
			m_LineGroup.m_StackGroup.GetPosNegSumForCategoryUptoIndex( m_nIndex, m_LineSeries.m_nLineIndexInGroup, ref dPosSum, ref dNegSum );
			if ( m_dCurValue >= 0 )
			{
				dPosSum += m_dCurValue;
				m_fYEnd = m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate( dPosSum );
			}
			else
			{
				dNegSum += m_dCurValue;
				m_fYEnd = m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate( dNegSum );
			}
		}

		/// <summary>
		/// Maps the cumulative absolute share, from 0 to 1, onto the axis. Example: category totals
		/// of 6 and -4 give 10; preceding sums of 2 and -1 plus this value 3 give 6, so the point
		/// is at 0.6. A zero total gives 0.
		/// </summary>
		protected void CalculateYDimCoordinatesForStackedPercentLine()
		{
			double dPosSum = 0, dNegSum = 0, dSumAbs = 0, dPosSum1 = 0, dNegSum1 = 0, dAbs = 0;
			StackGroup stGroup = m_LineGroup.m_StackGroup;
			stGroup.GetPosNegSumForCategory( m_nIndex, ref dPosSum, ref dNegSum );
			stGroup.GetPosNegSumForCategoryUptoIndex( m_nIndex, m_LineSeries.m_nLineIndexInGroup, ref dPosSum1, ref dNegSum1 );
			dSumAbs = Math.Abs( dPosSum ) + Math.Abs( dNegSum );

			dAbs = Math.Abs( dPosSum1 ) + Math.Abs( dNegSum1 ) + Math.Abs( m_dCurValue );

			m_fYEnd = m_fYBegin = m_LineSeries.m_VerticalAxis.GetValueCoordinate( dSumAbs != 0 ? dAbs/dSumAbs : 0 );
		}

		/// <summary>
		/// With custom Z values the extent is centred on the Z coordinate and widened by half the
		/// line width, so a width of 1 gives ±0.5. Otherwise it takes the series' depth slot and,
		/// for a span of 10 with DepthPercent 50, moves the begin by -2.5 and the end by +2.5.
		/// </summary>
		public override void CalculateZDimCoordinates()
		{
			if ( m_LineSeries.m_bUseZValues )
			{
				// An index beyond the Z series falls back to 0 rather than throwing.
				if ( m_nIndex < m_ZValues.Count )	// Force Check for valid Z Value..
				{
					double dTemp = CommonFunctions.ToDouble( m_ZValues.GetValueForIndex( m_nIndex ) );
					m_fZBegin = m_fZEnd = m_Series.m_DepthAxis.GetValueCoordinate( dTemp );
				}
				else
				{
					m_fZBegin = m_fZEnd = 0;
				}
				
				float fBorder = m_LineSeries.m_fLineWidth / 2;
				m_fZBegin -= fBorder;
				m_fZEnd += fBorder;
			}
			else
			{
				m_Series.m_DepthAxis.GetSeriesBeginEnd( m_Series.GetSeriesIndex(), ref this.m_fZBegin, ref this.m_fZEnd );
				float fThickness = this.GetAbsZSize() * ( 100 - m_LineSeries.m_nDepthPercent ) / 100.0f;
				m_fZBegin -= fThickness/2;
				m_fZEnd += fThickness/2;
			}
		}


		#region CanProduceValidValues / CheckForEmptyDP 

		/// <summary>
		/// When custom Z is on, a DBNull Z value also makes the point invalid.
		/// </summary>
		internal override bool CanProduceValidValues()
		{
			if ( !base.CanProduceValidValues() )
				return( false );

			if ( m_LineSeries.m_bUseZValues )
			{
				if ( m_ZValues.GetValueForIndex( m_nIndex ) == (object)DBNull.Value )
					return( false );
			}

			return( true );
		}

		/// <summary>
		/// A point is empty if its Y value is DBNull, or if X or Z is in use and DBNull.
		/// </summary>
		internal override void CheckForEmptyDP()
		{
			m_bIsEmptyDP = 
				( m_Values[ m_nIndex ] == (object)DBNull.Value ) ||
				( m_XYScatterSeries.m_bUseXValues && m_XValues[ m_nIndex ] == (object)DBNull.Value )  ||
				( m_LineSeries.m_bUseZValues && m_ZValues[ m_nIndex ] == (object)DBNull.Value );
		}

		#endregion


		#region OVERRIDDEN METHODS: DetermineFillAppearance / DetermineLineAppearance / GetMarkerDepth

		/// <summary>
		/// Series fill mode uses the line's own fill effect instead of the base choice.
		/// </summary>
		public override void DetermineFillAppearance()
		{
			if ( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
			{
				m_FillEffect = ((LineSeries)m_Series).m_LineFillEffect;
				return;
			}
		
			base.DetermineFillAppearance();
		}

		public override void DetermineLineAppearance()
		{
			if ( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
			{
				m_LineProps = ((LineSeries)m_Series).m_LineBorder;
				return;
			}

			base.DetermineLineAppearance();
		}

		/// <summary>
		/// Flat lines give markers no depth; the 3D styles use the line's Z size.
		/// </summary>
		public override float GetMarkerDepth()
		{
			LineSeries lineSerie = (LineSeries)m_Series;
			switch ( lineSerie.m_LineStyle )
			{
				case ( LineSeriesStyle.Line ):
					return( 0.0f );
				case ( LineSeriesStyle.Tape ):
				case ( LineSeriesStyle.Tube ):
				case ( LineSeriesStyle.Ellipsoid ):
					return( lineSerie.GetLineDepth() );
				default:
					return( 0.0f );
			}
		}

		#endregion


		/// <summary>
		/// The base call must come first, because it sets m_Series, which the casts below read.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			base.UpdateBackpointers( parent );

			this.m_LineSeries = (LineSeries)this.m_Series;
			this.m_LineGroup = this.m_LineSeries.m_LineGroup;
			this.m_ZValues = this.m_LineSeries.m_ZValues;
		}
	}
}
