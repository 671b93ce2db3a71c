/*
 * Holds a surface grid as a list of DataSeries, one per Z row, with each row holding values
 * indexed by X. GridSizeZ is the row count, while the X size is stored separately. SetGridSize
 * reshapes the grid by adding or removing rows and by padding rows with zeros or trimming them.
 * SetDataSeries instead adopts an external collection and keeps only its Values series as rows.
 * GetValue and SetValue address cells by row first, then by position within the row.
 */
using System;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// This class holds grid surface data used by the Surface chart series.
	/// </summary>
	[ Serializable()]
	[ System.Runtime.InteropServices.ClassInterfaceAttribute( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]
	public class GridSurfaceData : ICloneable
	{
		/// <summary>
		/// Row z of the grid is m_arrSeries[z], and cell (x, z) is element x of that row.
		/// </summary>
		internal DataSeriesCollection	m_arrSeries = new DataSeriesCollection();
		/// <summary>
		/// Set by SetGridSize, or by SetDataSeries from the count of the first incoming series.
		/// </summary>
		int								m_nSizeX = 0;

		public							GridSurfaceData()
		{
		}
		public void						Clear()
		{
			m_nSizeX = 0;
			m_arrSeries.Clear();
		}

		public object					Clone()
		{
			ReflectorReplicator reflectorReplicator = new ReflectorReplicator();
			// The copy is produced by ReflectorReplicator.Replicate and cast back to
			// GridSurfaceData.
			return (GridSurfaceData)reflectorReplicator.Replicate( (object)this );
		}

		/// <summary>
		/// Takes the largest per-row maximum, skipping rows whose maximum is DBNull. For example,
		/// row maxima of 3, DBNull and 7 give 7. If there are no rows, or every row is DBNull, the
		/// result is 0.
		/// </summary>
		internal double					GetMaxY()
		{
			double fResult = 0;
			bool bFirst = true;
			foreach(DataSeries Series in m_arrSeries)
			{
				object oMax = Series.GetMaxValueDbl();
				if(oMax != DBNull.Value)
				{
					double fMax = CommonFunctions.ToDouble(oMax);
					if(bFirst)
					{
						fResult = fMax;
						bFirst = false;
					}
					else if(fMax > fResult)
					{
						fResult = fMax;
					}
				}
			}
			if(bFirst)
			{
				return 0;
			}
			return fResult;
		}

		/// <summary>
		/// Mirror of GetMaxY using row minima. It also returns 0 when no row has a value.
		/// </summary>
		internal double					GetMinY()
		{
			double fResult = 0;
			bool bFirst = true;
			foreach(DataSeries Series in m_arrSeries)
			{
				object oMin = Series.GetMinValueDbl();
				if(oMin != DBNull.Value)
				{
					double fMin = CommonFunctions.ToDouble(oMin);
					if(bFirst)
					{
						fResult = fMin;
						bFirst = false;
					}
					else if(fMin < fResult)
					{
						fResult = fMin;
					}
				}
			}
			if(bFirst)
			{
				return 0;
			}
			return fResult;
		}

		/// <summary>
		/// Returns the value stored at the specified grid position.
		/// </summary>
		/// <param name="indexX">position of the element along the X dimension of the grid.</param>
		/// <param name="indexZ">position of the element along the Z dimension of the grid.</param>
		/// <returns>The value stored at the specified grid position.</returns>
		/// <seealso cref="SetValue"/>
		public object					GetValue(int indexX, int indexZ)
		{
			// The row is chosen by indexZ first, then the element by indexX. No range check is
			// made here.
			DataSeries series = (DataSeries)m_arrSeries[indexZ];
			return series[ indexX ];
		}

		internal bool					HasNoSegments()
		{
			// Returns true unless both sizes exceed 1. For example, a 5 by 1 grid returns true.
			return ( GridSizeX > 1 && GridSizeZ > 1 ) ? false : true;
		}

		internal void					SetDataSeries(DataSeriesCollection dataSeriesCollection)
		{
			// An empty collection clears the grid through SetGridSize(0, 0), which removes every
			// row.
			if(dataSeriesCollection.Count == 0)
			{
				SetGridSize(0,0);
				return;
			}

			if ( !dataSeriesCollection.IsAligned() )
				dataSeriesCollection.Align();
			
			// The X size is read after alignment, from the first series in the incoming
			// collection.
			m_nSizeX = ( (	DataSeries ) dataSeriesCollection[ 0 ] ).Count;
			m_arrSeries.Clear();
			foreach(DataSeries ds in dataSeriesCollection)
			{
				// Only series whose mask is exactly Values become rows.
				if(ds.m_DataSeriesMask == DataSeriesMask.Values)
					m_arrSeries.Add(ds);
			}
		}

		private void					SetDataSeriesSize(DataSeries ds, int nSize)
		{
			// Pads with zeros or cuts the tail. For example, a count of 3 with nSize 5 adds two
			// zeros, while a count of 5 with nSize 3 removes the two elements from index 3.
			if(nSize != ds.Count)
			{
				if(nSize > ds.Count)
				{
					do
					{
						ds.Add(0);
					}while(nSize > ds.Count);
				}
				else
				{
					ds.RemoveRange(nSize, ds.Count-nSize);
				}
			}
		}

		public void						SetGridSize(int sizeX, int sizeZ)
		{
			// Negative sizes are clamped to 0.
			sizeX = Math.Max(0, sizeX);
			sizeZ = Math.Max(0, sizeZ);

			m_nSizeX = sizeX;

			if(sizeZ < m_arrSeries.Count)
			{
				m_arrSeries.RemoveRange(sizeZ, m_arrSeries.Count - sizeZ);
				foreach(DataSeries ds in m_arrSeries)
				{
					SetDataSeriesSize(ds, sizeX);
				}
			}
			else
			{
				// New rows are named from the next index. For example, 2 existing rows and sizeZ 4
				// add rows named "2" and "3". All rows are then resized to sizeX.
				int nIndex = m_arrSeries.Count;
				while(sizeZ > m_arrSeries.Count)
				{
					m_arrSeries.Add(new DataSeries(DataSeriesType.Double, nIndex.ToString(), DataSeriesMask.Values));
					nIndex++;
				}
				foreach(DataSeries ds in m_arrSeries)
				{
					SetDataSeriesSize(ds, sizeX);
				}
			}
		}

		public void						SetValue(int indexX, int indexZ, object elevation)
		{
			// Same indexing as GetValue.
			DataSeries series = (DataSeries)m_arrSeries[indexZ];
			series[indexX] = elevation;
		}

		public int						GridSizeX
		{
			get{return m_nSizeX;}
		}

		public int						GridSizeZ
		{
			get{return m_arrSeries.Count;}
		}
	}
}
