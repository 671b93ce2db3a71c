namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Xceed.Chart.Utilities;

	[ClassInterface(ClassInterfaceType.AutoDual)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class FloatBarDataPoint: DataPoint
	{
	#region Construction

		protected FloatBarSeries m_FloatBarSeries;
		protected double m_dEndValue = 0.0;

	#endregion Construction

	#region Public Methods

		public override void Calculate()
		{
			m_dEndValue = CommonFunctions.ToDouble( m_FloatBarSeries.m_EndValues.GetValueForIndex( m_nIndex ) );

			base.Calculate();
		}

		public override void CalculateXDimCoordinates()
		{
			m_FloatBarSeries.m_HorizontalAxis.GetCategoryBeginEnd( m_nIndex, ref m_fXBegin, ref m_fXEnd );

			float fLessAbsWidth = GetAbsXSize() * ( 100 - m_FloatBarSeries.m_nWidthPercent ) / 100;

			m_fXBegin += fLessAbsWidth / 2;
			m_fXEnd -= fLessAbsWidth / 2;
		}

		public override void CalculateYDimCoordinates()
		{
			Axis baseAxis = m_FloatBarSeries.m_VerticalAxis;

			m_fYBegin = baseAxis.GetValueCoordinate( m_dCurValue );
			m_fYEnd = baseAxis.GetValueCoordinate( m_dEndValue );
		}

		public override void CalculateZDimCoordinates()
		{
			m_FloatBarSeries.m_DepthAxis.GetSeriesBeginEnd( m_FloatBarSeries.GetSeriesIndex(), ref m_fZBegin, ref m_fZEnd );

			float fLessAbsDepth = GetAbsZSize() * ( 100 - m_FloatBarSeries.m_nDepthPercent ) / 100;
			m_fZBegin -= fLessAbsDepth / 2;
			m_fZEnd += fLessAbsDepth / 2;
		}

		internal override bool CanProduceValidValues()
		{
			if( !base.CanProduceValidValues() )
				return false;

			return ( m_FloatBarSeries.m_EndValues.GetValueForIndex( m_nIndex ) != DBNull.Value );
		}

		internal override void CheckForEmptyDP()
		{
			m_bIsEmptyDP = ( m_Values[m_nIndex] == DBNull.Value || m_FloatBarSeries.m_EndValues[m_nIndex] == DBNull.Value );
		}

		public override void DetermineFillAppearance()
		{
			// Inherit appearance from series
			if ( m_FloatBarSeries.m_Appearance.m_FillMode == AppearanceFillMode.Series )
			{
				m_FillEffect = m_FloatBarSeries.m_FloatBarFillEffect;
			}
			else
			{
				base.DetermineFillAppearance();
			}
		}

		public override void DetermineLineAppearance()
		{
			// Inherit appearance from series
			if ( m_FloatBarSeries.m_Appearance.m_LineMode == AppearanceLineMode.Series )
			{
				m_LineProps = m_FloatBarSeries.m_FloatBarBorder;
			}
			else
			{
				base.DetermineLineAppearance();
			}
		}

		public override void DetermineVertOrientation()
		{
			// The bar goes down when it ends below its begin value
			if( m_dEndValue < m_dCurValue )
				m_VertOrientation = VerticalOrientation.Down;
			else
				m_VertOrientation = VerticalOrientation.Up;
		}

	#endregion Public Methods

	#region Misc

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			base.UpdateBackpointers(parent);
			m_FloatBarSeries = (FloatBarSeries) m_Series;
		}

	#endregion Misc
	}
}
