/*
 * Works out where one bar of a bar series sits in the chart's 3D space. Calculate copies the bar's
 * value and its cluster slot from the owning series, then fills the X, Z and Y extents and finally
 * the up/down orientation. X splits the category into one slot per cluster of the shared BarGroup.
 * Y is chosen by the cluster's stack mode, which decides whether the bar stands alone, sits on
 * running positive/negative sums, or is scaled to fractions of the category total.
 */
namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Xceed.Chart.Utilities;

	[ClassInterface(ClassInterfaceType.AutoDual)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class BarDataPoint: DataPoint
	{
	#region Construction

		protected BarGroup m_BarGroup;
		protected BarSeries m_BarSeries;
		/// <summary>
		/// Axis coordinates spanning the whole stack this bar belongs to, used by GetAbsStackSizeY
		/// and GetStackCenterY.
		/// </summary>
		public float m_fStackBeginY;
		public float m_fStackEndY;
		protected int m_nBarCluster = 0;
		protected int m_nBarIndexInCluster = 0;
		public StackMode m_StackMode = StackMode.None; 
		/// <summary>
		/// Category totals and running sums for the cluster; they are overwritten on every
		/// CalculateYDimCoordinates call for a stacked cluster.
		/// </summary>
		protected double m_dTotalPosSum = 0.0;
		protected double m_dTotalNegSum = 0.0;

		protected double m_dCurPosSum = 0.0;
		protected double m_dCurNegSum = 0.0;

	#endregion Construction

	#region Public Methods

		public override void Calculate()
		{
			m_dCurValue = CommonFunctions.ToDouble( m_BarSeries.m_Values.GetValueForIndex( m_nIndex ) );
			// The cluster fields must be copied before the coordinate passes, because both X and Y
			// read m_nBarCluster.
			m_nBarCluster = m_BarSeries.m_nBarCluster;
			m_nBarIndexInCluster = m_BarSeries.m_nBarIndexInCluster;

			CalculateXDimCoordinates();
			CalculateZDimCoordinates();
			CalculateYDimCoordinates();

			// Determine the bar vertical layout direction
			DetermineVertOrientation();
		}

		public override void CalculateXDimCoordinates()
		{
			m_BarSeries.m_HorizontalAxis.GetCategoryBeginEnd( m_nIndex, ref m_fXBegin, ref m_fXEnd );

			// Example: a category 10 wide with WidthPercent 80 gives fLessAbsWidth 2, so each side
			// moves in by 1 and the bar spans 8.
			float fOrgAbsWidth = GetAbsXSize();

			float fLessAbsWidth = fOrgAbsWidth * ( 100 - m_BarSeries.m_nWidthPercent ) / 100;

			m_fXBegin += fLessAbsWidth / 2;
			m_fXEnd -= fLessAbsWidth / 2;

            // GetAbsXSize is called again after m_fXBegin/m_fXEnd have moved. Example: a size of 8
            // and 2 clusters give gWidth 4; GapPercent 50 gives 4*50/200 = 1, trimmed from each
            // side, so cluster 1 spans begin+5 to begin+7.
            float gWidth = GetAbsXSize() / m_BarGroup.GetClusterCount();
            float gapWidth = gWidth * m_BarSeries.GapPercent / 200.0f;

			m_fXBegin += m_nBarCluster * gWidth;
			m_fXEnd = m_fXBegin + gWidth;

            m_fXBegin += gapWidth;
			m_fXEnd -= gapWidth;
		}

		public override void CalculateYDimCoordinates()
		{
			m_StackMode = m_BarGroup.GetClusterStackMode( m_nBarCluster );

			if (m_StackMode == StackMode.None)
			{
				CalculateYDimCoordinatesForNormalBar();
				return;
			}

			StackGroup stack = (StackGroup) m_BarGroup.m_arrClusters[m_nBarCluster];
			m_dTotalNegSum = 0.0;
			// A DBNull sum is read as 0.
			object val = stack.GetSumForCategory( m_nIndex, false );
			if ( val != System.DBNull.Value )
			{
				m_dTotalNegSum = CommonFunctions.ToDouble( val );
			}
			m_dTotalPosSum = 0.0;
			val = stack.GetSumForCategory( m_nIndex, true );
			if ( val != System.DBNull.Value )
			{
				m_dTotalPosSum = CommonFunctions.ToDouble( val );
			}

			// Fills the running positive and negative sums for this category up to this bar's
			// position in the stack.
			stack.GetPosNegSumForCategoryUptoIndex( m_nIndex, m_nBarIndexInCluster, ref m_dCurPosSum, ref m_dCurNegSum );

			if( m_StackMode == StackMode.Stack) 
			{ 
				CalculateYDimCoordinatesForStackedBar(); 
			}
			else if( m_StackMode == StackMode.StackPercent ) 
			{ 
				CalculateYDimCoordinatesForStackedPercentBar(); 
			}
		}

		protected void CalculateYDimCoordinatesForNormalBar()
		{
			Axis baseAxis = m_BarSeries.m_VerticalAxis;
			if ( m_BarSeries.UseOrigin )
			{
				m_fYBegin = baseAxis.GetValueCoordinate( m_BarSeries.Origin );
			}
			else
			{
				m_fYBegin = baseAxis.GetValueCoordinate( CommonFunctions.ToDouble(m_Values.GetMinValueDbl()) );
			}
			m_fYEnd = baseAxis.GetValueCoordinate( m_dCurValue );
		}

		protected void CalculateYDimCoordinatesForStackedBar()
		{
			Axis baseAxis = m_BarSeries.m_VerticalAxis;
			// Positive values grow up from the positive running sum and negative ones grow down
			// from the negative one. Example: a running positive sum of 5 and a value of 3 give a
			// bar from 5 to 8, with the stack reaching from 0 to the positive total.
			if ( m_dCurValue >= 0.0 )
			{
				m_fYBegin = baseAxis.GetValueCoordinate(m_dCurPosSum);
				m_dCurPosSum += m_dCurValue;
				m_fYEnd = baseAxis.GetValueCoordinate(m_dCurPosSum);
				m_fStackBeginY = baseAxis.GetValueCoordinate(0.0);
				m_fStackEndY = baseAxis.GetValueCoordinate(m_dTotalPosSum);
			}
			else
			{
				m_fYBegin = baseAxis.GetValueCoordinate(m_dCurNegSum);
				m_dCurNegSum += m_dCurValue;
				m_fYEnd = baseAxis.GetValueCoordinate(m_dCurNegSum);
				m_fStackEndY = baseAxis.GetValueCoordinate(0.0);
				m_fStackBeginY = baseAxis.GetValueCoordinate(m_dTotalNegSum);
			}
		}

		protected void CalculateYDimCoordinatesForStackedPercentBar()
		{
			Axis baseAxis = m_BarSeries.m_VerticalAxis;
			// Negative parts are folded in as magnitudes, so the whole stack is one column from 0
			// to 1. Example: totals 6 and -4 give 10; running sums 2 and -1 give 3; a value of -2
			// then spans 0.3 to 0.5.
			m_dTotalPosSum += Math.Abs(m_dTotalNegSum);
			m_dCurPosSum += Math.Abs(m_dCurNegSum);

			// With a zero total there is nothing to divide by, so the bar and the stack collapse
			// onto the 0 coordinate.
			if( m_dTotalPosSum == 0.0 )
			{
				m_fYEnd	= m_fYBegin = baseAxis.GetValueCoordinate( 0.0 );
				m_fStackBeginY = m_fStackEndY = baseAxis.GetValueCoordinate( 0.0 );
				return;
			}

			m_fYBegin = baseAxis.GetValueCoordinate( m_dCurPosSum/m_dTotalPosSum );
			m_dCurPosSum += Math.Abs(m_dCurValue);
			m_fYEnd = baseAxis.GetValueCoordinate( m_dCurPosSum/m_dTotalPosSum );
			m_fStackBeginY = baseAxis.GetValueCoordinate( 0.0 );
			m_fStackEndY = baseAxis.GetValueCoordinate( 1.0 );
		}

		public override void CalculateZDimCoordinates()
		{
			int nSeriesIndex = m_BarSeries.GetSeriesIndex();
			m_BarSeries.m_DepthAxis.GetSeriesBeginEnd( nSeriesIndex, ref m_fZBegin, ref m_fZEnd );

			float fOrgAbsWidth = GetAbsZSize();
			// Example: a depth of 10 with DepthPercent 60 gives 4, so m_fZBegin drops by 2 and
			// m_fZEnd rises by 2.
			float fLessAbsWidth = fOrgAbsWidth * ( 100 - m_BarSeries.DepthPercent ) / 100;
			m_fZBegin -= fLessAbsWidth / 2;
			m_fZEnd += fLessAbsWidth / 2;
		}

		public override void DetermineFillAppearance()
		{
			// Inherit appearance from series
			if ( m_BarSeries.m_Appearance.m_FillMode == AppearanceFillMode.Series )
			{
					m_FillEffect = m_BarSeries.m_BarFillEffect;
			}
			else
			{
				base.DetermineFillAppearance();
			}
		}

		public override void DetermineLineAppearance()
		{
			// Inherit appearance from series
			if ( m_BarSeries.m_Appearance.m_LineMode == AppearanceLineMode.Series )
			{
				m_LineProps = m_BarSeries.m_BarBorder;
			}
			else
			{
				base.DetermineLineAppearance();
			}
		}
	
		public override void DetermineVertOrientation()
		{
			switch( m_BarGroup.GetClusterStackMode( m_nBarCluster ) )
			{
			case StackMode.None:
				// Has origin indicator?
				if( m_BarSeries.m_bUseOrigin && m_dCurValue < m_BarSeries.m_dOrigin )
					m_VertOrientation = VerticalOrientation.Down;
				else
					m_VertOrientation = VerticalOrientation.Up;
				break;
			case StackMode.Stack:
				m_VertOrientation = m_dCurValue >= 0? VerticalOrientation.Up: VerticalOrientation.Down;
				break;
			case StackMode.StackPercent:
				m_VertOrientation = VerticalOrientation.Up;
				break;
			}
		}

		public float GetAbsStackSizeY()
		{
			return Math.Abs( m_fStackEndY - m_fStackBeginY );
		}

		public float GetStackCenterY()
		{
			return ( m_fStackBeginY + m_fStackEndY ) / 2;
		}

	#endregion Public Methods

	#region Misc

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			// Calculate depends on m_BarSeries and m_BarGroup, so they are derived again here from
			// the rebound series.
			base.UpdateBackpointers(parent);
			m_BarSeries = (BarSeries) m_Series;
			m_BarGroup = m_BarSeries.m_BarGroup;
		}

	#endregion Misc
	}
}
