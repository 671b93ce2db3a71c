/*
 * Groups chart series, held as indices into the chart's series collection, and computes the value
 * range and per-category sums used to lay them out under a stack mode. With no stacking the range
 * comes from each series' own minimum and maximum. When stacked, the negative and positive values
 * of each category are summed separately, and percentage stacking fixes the range to 0 through 1.
 * The UptoIndex helpers and GetPrevSeries give the partial sums and the neighbour for the series
 * at a given position, and m_ChartSeries has to be set before any calculation runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A StackGroup contains information specifying information,
	/// such as whether series values are stacked, which
	/// series are used etc.
	/// </summary>
	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ EditorBrowsableAttribute( EditorBrowsableState.Never ) ]
	internal class StackGroup : ICloneable
	{
		/// <summary>
		/// StackGroup default constructor.
		/// 
		/// Client applications should not use this constructor directly in order to instantiate StackGroup programmatically
		/// </summary>
		public StackGroup()
		{
		}

		public object Clone()
		{
			ReflectorReplicator refl = new ReflectorReplicator();
			return ( StackGroup ) refl.Replicate( this );
		}

		//
		//	implementation
		//

		internal void	AddSeries( int nSeriesIndex )
		{
			// The order in which series are added is the order the UptoIndex helpers and
			// GetPrevSeries follow.
			m_arrSeries.Add( nSeriesIndex );
		}

		internal object GetMinValue()
		{
			object objMin = System.DBNull.Value;

			switch( m_StackMode )
			{
				case StackMode.None:
					// Takes the lowest of the series' own minimums; a series whose minimum is
					// DBNull is skipped, and DBNull is returned if every one is.
					bool bFirst = true;
					for( int i = 0;i < m_arrSeries.Count; i++ )
					{
						Series pSeriesCur = ( Series )m_ChartSeries[( int )m_arrSeries[i]];
						object oCurMin = pSeriesCur.Values.GetMinValueDbl();
						if( oCurMin != System.DBNull.Value )
						{
							if( bFirst )
							{
								objMin = oCurMin;
								bFirst = false;
							}
							else if( CommonFunctions.ToDouble( oCurMin ) < CommonFunctions.ToDouble( objMin ) )
								objMin = oCurMin;
						}
					}
					return objMin;

				case StackMode.Stack:
					// The stacked minimum is the lowest sum of negative values in any category.
					// GetSumForCategory returns a double, 0 when a category has no negative value,
					// so the first loop stops at category 0 and the second compares the rest.
					// Negative sums of -3 and 0 give -3, and with no categories the result stays
					// DBNull.
					int nMaxCategoryCount = this.GetMaxCategoryCount();

					int nCurCategory = 0;
					for( ;nCurCategory < nMaxCategoryCount; nCurCategory++ )
					{
						object objSumCurr = this.GetSumForCategory( nCurCategory, false );
						if( objSumCurr != System.DBNull.Value )
						{
							objMin = objSumCurr;
							break;
						}
					}

					//
					// OK, we have the first min value for one of the categories,
					// try not to do the same work for each category.
					//
					for( int nProcessCat = nCurCategory + 1;
						nProcessCat < nMaxCategoryCount;
						nProcessCat++ )
					{
						object objSumCurr = this.GetSumForCategory( nProcessCat, false );

						if( ( objSumCurr != System.DBNull.Value ) && 
							( CommonFunctions.ToDouble( objMin ) > CommonFunctions.ToDouble( objSumCurr ) ) )
							objMin = objSumCurr;
					}
					return objMin;

				// Percentage stacking always starts at 0.
				case StackMode.StackPercent:
					return 0;
			}

			return System.DBNull.Value;
		}

		internal object GetAbsMinValue()
		{
			object objMin = System.DBNull.Value;

			switch( m_StackMode )
			{
				case StackMode.None:
					// Without stacking only the first series of the group is consulted; both
					// stacked modes give 0.
					Series pSeries = ( Series )m_ChartSeries[( int )m_arrSeries[0]];
					return pSeries.Values.GetMinValueDbl();

				case StackMode.Stack:
				case StackMode.StackPercent:
					return 0;
			}

			return objMin;
		}

		internal object GetMaxValue()
		{
			object objMax = System.DBNull.Value;
			bool bFirst = true;

			switch( m_StackMode )
			{
				case StackMode.None:
					int i;
					for( i = 0; i < m_arrSeries.Count; i++ )
					{
						Series pSeriesCur = ( Series )m_ChartSeries[( int )m_arrSeries[i]];
						object oCurMax = pSeriesCur.Values.GetMaxValueDbl();
						if( oCurMax != System.DBNull.Value )
						{
							if( bFirst )
							{
								objMax = oCurMax;
								bFirst = false;
							}
							else if( CommonFunctions.ToDouble( oCurMax ) > CommonFunctions.ToDouble( objMax ) )
								objMax = oCurMax;
						}
					}
					return objMax;

				case StackMode.Stack:
					// The stacked maximum is the largest sum of positive values in any category:
					// values 3, -2 in one category and 4, 5 in another give 3 and 9, so 9.
					int nMaxCategoryCount = this.GetMaxCategoryCount();

					int nCurCategory = 0;
					for( ;nCurCategory < nMaxCategoryCount; nCurCategory++ )
					{
						object objSumCurr = this.GetSumForCategory( nCurCategory, true );
						if( objSumCurr != System.DBNull.Value )
						{
							objMax = objSumCurr;
							break;
						}
					}

					for( int nProcessCat = nCurCategory + 1; nProcessCat < nMaxCategoryCount; nProcessCat++ )
					{
						object objSumCurr = this.GetSumForCategory( nProcessCat, true );

						if( ( objSumCurr != System.DBNull.Value ) && CommonFunctions.ToDouble( objMax ) < CommonFunctions.ToDouble( objSumCurr ) )
							objMax = objSumCurr;
					}
					return objMax;

				case StackMode.StackPercent:
					// Percentage stacking always ends at 1.
					return ( object )1;
			}

			return System.DBNull.Value;
		}

		internal object GetAbsMaxValue()
		{
			object objMax = System.DBNull.Value;

			switch( m_StackMode )
			{
				case StackMode.None:
					Series pSeries = ( Series )m_ChartSeries[( int )m_arrSeries[0]];
					return pSeries.Values.GetMaxValueDbl();

				case StackMode.Stack:
					// Largest sum of absolute values in any category; values 3 and -2 give 5.
					int nMaxCategoryCount = this.GetMaxCategoryCount();

					int nCurCategory = 0;
					for( ;nCurCategory < nMaxCategoryCount; nCurCategory++ )
					{
						object objSumCurr = this.GetAbsSumForCategory( nCurCategory );
						if( objSumCurr != System.DBNull.Value )
						{
							objMax = objSumCurr;
							break;
						}
					}

					for( int nProcessCat = nCurCategory + 1; nProcessCat < nMaxCategoryCount; nProcessCat++ )
					{
						object objSumCurr = this.GetAbsSumForCategory( nProcessCat );

						if( ( objSumCurr != System.DBNull.Value ) && ( CommonFunctions.ToDouble( objMax ) < CommonFunctions.ToDouble( objSumCurr ) ) )
							objMax = objSumCurr;
					}
					return objMax;

				
				case StackMode.StackPercent:
					return ( object )1;
			}

			return objMax;
		}

		/// <summary>
		/// Sums only positive values when bCountPositive is set, otherwise only negative ones, so
		/// zeros count in neither. Series shorter than the category and DBNull values are skipped.
		/// The result is a boxed double, 0 rather than DBNull when nothing matches.
		/// </summary>
		internal object GetSumForCategory( int nCategory, bool bCountPositive )
		{
			SeriesCollection pSeriesCollection = m_ChartSeries;

			object objCurValue = DBNull.Value;
			
			double dSum = 0;
			for( int nIndex = 0; nIndex < m_arrSeries.Count; nIndex++ )
			{
				Series pSeries = ( Series )pSeriesCollection[( int )m_arrSeries[nIndex]];
				
				if( nCategory < pSeries.Values.Count )
				{
					objCurValue = pSeries.Values.GetValueForIndex( nCategory );
					if( objCurValue == DBNull.Value )
						continue;

					if( bCountPositive )
					{
						if ( CommonFunctions.ToDouble( objCurValue ) > 0 )
							dSum = dSum + CommonFunctions.ToDouble( objCurValue );
					}
					else
					{
						if( CommonFunctions.ToDouble( objCurValue ) < 0 )
							dSum = dSum + CommonFunctions.ToDouble( objCurValue );
					}
				}
			}

			return dSum;
		}

		/// <summary>
		/// Uses the same skipping rules as GetSumForCategory but adds the absolute value of every
		/// entry.
		/// </summary>
		internal double GetAbsSumForCategory( int nCategory )
		{
			SeriesCollection pSeriesCollection = m_ChartSeries;

			object objCurValue = DBNull.Value;
			
			double dSum = 0;
			for( int nIndex = 0; nIndex < m_arrSeries.Count; nIndex++ )
			{
				Series pSeries = ( Series )pSeriesCollection[( int )m_arrSeries[nIndex]];
				
				if( nCategory < pSeries.Values.Count )
				{
					objCurValue = pSeries.Values.GetValueForIndex( nCategory );
					if( objCurValue == DBNull.Value )
						continue;

					dSum = dSum + Math.Abs( CommonFunctions.ToDouble( objCurValue ) );
				}
			}

			return dSum;
		}

		internal void GetPosNegSumForCategory( int nCategory, ref double dPosSum, ref double dNegSum )
		{
			// Values 3, -2 and 5 give a positive sum of 8 and a negative sum of -2.
			object objPosSum = GetSumForCategory( nCategory, true );
			if( objPosSum == System.DBNull.Value )
				dPosSum = 0;
			else
				dPosSum = CommonFunctions.ToDouble( objPosSum );

			object objNegSum = GetSumForCategory( nCategory, false );
			if( objNegSum == System.DBNull.Value )
				dNegSum = 0;
			else
				dNegSum = CommonFunctions.ToDouble( objNegSum );
		}

		internal double GetAbsSumForCategoryUptoIndex( int nCategory, int nIndex )
		{
			SeriesCollection pSeriesCollection = m_ChartSeries;

			double dSum = 0;
			// Only series before position nIndex count, giving the absolute total of those ahead
			// of it in the group; nIndex 0 gives 0.
			for( int i = 0; i < nIndex; i++ )
			{
				Series pSeries = ( Series )pSeriesCollection[( int )m_arrSeries[i]];
				
				if( nCategory < pSeries.Values.Count )
				{
					object objtmp = pSeries.Values.GetValueForIndex( nCategory );
					if( objtmp != System.DBNull.Value )
						dSum = dSum + Math.Abs( CommonFunctions.ToDouble( objtmp ) );
				}
			}
			
			return dSum;
		}

		internal void GetPosNegSumForCategoryUptoIndex( int nCategory, int nIndex, ref double dPosSum, ref double dNegSum )
		{
			SeriesCollection pSeriesCollection = m_ChartSeries;

			dPosSum = 0;
			dNegSum = 0;
			// Splits the first nIndex series into positive and negative sums in one pass; a zero
			// takes the negative branch but adds nothing. Values 3, -2 and 5 with nIndex 2 give 3
			// and -2.
			for( int i = 0; i < nIndex; i++ )
			{
				Series pSeries = ( Series )pSeriesCollection[( int )m_arrSeries[i]];
				
				if( nCategory >= pSeries.Values.Count )
					continue;

				object objtmp = pSeries.Values.GetValueForIndex( nCategory );
				if( objtmp == System.DBNull.Value )
					continue;

				double dtmp = CommonFunctions.ToDouble( objtmp );
				if( dtmp > 0 )
					dPosSum = dPosSum + dtmp;
				else
					dNegSum = dNegSum + dtmp;
			}
		}

		internal int GetMaxCategoryCount()
		{
			int nCategoryCount = 0;
			int nSeriesCount = m_arrSeries.Count;

			// The result is the longest Values count among the group's series, or 0 for an empty
			// group.
			for( int i = 0; i < nSeriesCount; i++ )
			{
				Series pSeries = ( Series )m_ChartSeries[( int )m_arrSeries[i]];
				int nCurSeriesCategCount = pSeries.Values.Count;

				if( nCurSeriesCategCount > nCategoryCount )
					nCategoryCount = nCurSeriesCategCount;
			}
			return nCategoryCount;
		}

		internal SeriesBase GetPrevSeries( int nIndexInGroup )
		{
			// The first series in the group has no predecessor and gets null.
			if( nIndexInGroup == 0 )
				return null;

			return m_ChartSeries[( int )m_arrSeries[nIndexInGroup - 1]];
		}

	
		/// <summary>
		/// Indices into m_ChartSeries, in the order the series were added.
		/// </summary>
		internal TypedArrayList			m_arrSeries	= new TypedArrayList( typeof( int ) );
		internal StackMode				m_StackMode = StackMode.None;
		/// <summary>
		/// Every calculation reads this without a null check, so it has to be assigned before they
		/// run.
		/// </summary>
		internal SeriesCollection		m_ChartSeries;
	}
}
