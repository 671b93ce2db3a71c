using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;

namespace Xceed.Chart.Core
{
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	internal class BubbleDataPoint : XYScatterDataPoint
	{
		// ATTRIBUTES ---------------------------------------------------------

		[ NonSerialized ]
		protected
			BubbleSeries m_BubbleSeries;

		// INITIALIZER --------------------------------------------------------

		public override void UpdateBackpointers( IRebindableParent parent )
		{
			// let the ancestor do the job:
			base.UpdateBackpointers( parent );

			// now here is the tweak, allow this object to behave like a BubbleSeries:
			m_BubbleSeries = ( BubbleSeries ) m_Series;
		}

		public override void CalculateYDimCoordinates()
		{
			base.CalculateYDimCoordinates();

			// Get the value with the bubble radius:
			float rpixY = GetBubbleSize() / 2.0f;

			// Inflate the values with the above value:
			if( m_BubbleSeries.m_VerticalAxis.m_AxisRuler.m_bInverted )
			{
				m_fYEnd -= rpixY;
				m_fYBegin += rpixY;
			}
			else
			{
				m_fYEnd += rpixY;
				m_fYBegin -= rpixY;
			}
		}

		public override void CalculateZDimCoordinates()
		{
			base.CalculateZDimCoordinates();

			// Get the bubble size of this data point:
			double dpixZ = CommonFunctions.ToDouble( m_BubbleSeries.Sizes.GetValueForIndex(m_nIndex) );

			int nMin = 0;
			int nEqual = 0;
			int nFlag = 0;

			for( int nIndexValue = 0;nIndexValue < m_BubbleSeries.Sizes.Count;nIndexValue ++ )
			{
				if( nIndexValue != m_nIndex )
				{
					object objTestAgainst = m_BubbleSeries.Sizes.GetValueForIndex(nIndexValue);
					if( objTestAgainst != System.DBNull.Value )
					{
						if( CommonFunctions.ToDouble(objTestAgainst) < dpixZ )
							nMin++;
						if( CommonFunctions.ToDouble(objTestAgainst) == dpixZ )
						{
							nEqual++;
							if( nIndexValue < m_nIndex )
								nFlag++;
						}
					}
				}
			}

			int nIndex = nMin + nEqual - nFlag;

			// Place the bubble in depth according to its size rank:
			m_fZBegin = m_fZEnd = GetZCenter() + ( m_BubbleSeries.Sizes.Count/2 - nIndex ) * 0.5f;
		}

		internal override bool CanProduceValidValues()
		{
			if( !base.CanProduceValidValues() )
				return false;

			// is the bubble size not a valid value in the bubble size array
			if( m_BubbleSeries.Sizes.GetValueForIndex(m_nIndex) == System.DBNull.Value )
				return false;

			return true;
		}

		internal override void CheckForEmptyDP()
		{
			m_bIsEmptyDP =
				(
					this.m_Values[m_nIndex] == System.DBNull.Value
					||
					this.m_BubbleSeries.Sizes[m_nIndex] == System.DBNull.Value
					||
					(
						this.m_XYScatterSeries.m_bUseXValues
						&&
						this.m_XValues[m_nIndex] == System.DBNull.Value
					)
				);
		}

		public override void DetermineFillAppearance()
		{
			if ( m_BubbleSeries.m_Appearance.m_FillMode == AppearanceFillMode.Series )
				m_FillEffect = m_BubbleSeries.m_BubbleFillEffect;
			else
				base.DetermineFillAppearance();
		}

		public override void DetermineLineAppearance()
		{
			if ( m_BubbleSeries.m_Appearance.m_LineMode == AppearanceLineMode.Series )
				m_LineProps = m_BubbleSeries.m_BubbleBorder;
			else
				base.DetermineLineAppearance();
		}

		public float GetBubbleSize()
		{
			if( m_BubbleSeries.m_dBubbleScale == 0 )
			{
				// When there is no cut the diameter of the bubble is everywhere the same
				return m_BubbleSeries.m_fRealMaxSize;
			}

			double dCurVal = CommonFunctions.ToDouble( m_BubbleSeries.m_Sizes.GetValueForIndex(m_nIndex) );

			return	m_BubbleSeries.m_fRealMinSize +
							(float) ( ( dCurVal - m_BubbleSeries.m_dVirtMinSize ) *
							m_BubbleSeries.m_dBubbleScale );
		}
	}
}
