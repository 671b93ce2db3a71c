/*
 * Holds the X, Y and Z coordinates of one surface as three parallel double series. SetSize keeps
 * all three at the same requested length by appending zeros or trimming from the end.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The class that stores a single  set of X/Y/Z values for a series with Surface style.
	/// </summary>
	[Serializable]
	internal class SurfaceDataSeries
	{
		internal DataSeries m_ValuesX;
		internal DataSeries m_ValuesY;
		internal DataSeries m_ValuesZ;


		// Methods
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public SurfaceDataSeries() { }

		/// <summary>
		/// The index becomes the suffix of each name: 3 gives "Y3", "X3" and "Z3". The
		/// parameterless constructor leaves all three series null.
		/// </summary>
		internal SurfaceDataSeries( int nSeriesIndex )
		{
			string sIndex = nSeriesIndex.ToString();
			m_ValuesY = new DataSeries( DataSeriesType.Double, "Y" + sIndex, DataSeriesMask.Values );
			m_ValuesX = new DataSeries( DataSeriesType.Double, "X" + sIndex, DataSeriesMask.XValues );
			m_ValuesZ = new DataSeries( DataSeriesType.Double, "Z" + sIndex, DataSeriesMask.ZValues );
		}

		internal void SetSize( int nSize )
		{
			// Only m_ValuesY's count is read, so X and Z must already match its length.
			if( nSize != m_ValuesY.Count )
			{
				if( nSize > m_ValuesY.Count )
				{
					do
					{
						m_ValuesY.Add( 0 );
						m_ValuesX.Add( 0 );
						m_ValuesZ.Add( 0 );
					}
					while( nSize > m_ValuesY.Count );
				}
				else
				{
					// With 10 points and nSize 6, four entries are removed from index 6 onward in
					// each series.
					int nRemoveCount = m_ValuesY.Count - nSize;
					m_ValuesY.RemoveRange( nSize, nRemoveCount );
					m_ValuesX.RemoveRange( nSize, nRemoveCount );
					m_ValuesZ.RemoveRange( nSize, nRemoveCount );
				}
			}
		}
	}
}
