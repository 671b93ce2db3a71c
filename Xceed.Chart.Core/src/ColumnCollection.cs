/*
 * Groups data series by column name in two parallel lists: m_Names[i] is a column and
 * m_DataSeries[i] is the list of series bound to it. Adding A and C for column x and B for column
 * y gives names [x, y] and series [[A, C], [B]].
 */
using System;
using System.Collections;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	internal class ColumnCollection
	{
		internal ArrayList m_DataSeries = new ArrayList();
		internal ArrayList m_Names = new ArrayList();

		public void Add(DataSeries dataSeries)
		{
			int index; 
			
			if(m_Names.Contains(dataSeries.m_sColumnName))
			{
				index= m_Names.IndexOf(dataSeries.m_sColumnName);
				((ArrayList)m_DataSeries[index]).Add(dataSeries);
			}
			else
			{
				m_Names.Add(dataSeries.m_sColumnName);
				ArrayList list = new ArrayList();
				list.Add(dataSeries);
				m_DataSeries.Add(list);
			}
		}
		/// <summary>
		/// Empties each series' data but keeps the grouping; Clear does the reverse.
		/// </summary>
		public void CleanUpDataSeries()
		{
			foreach (ArrayList list in m_DataSeries)
			{
				foreach (DataSeries dataSeries in list)
				{
					dataSeries.Clear();
				}
			}
		}
		public ArrayList this[string key]
		{
			get
			{
				int index = m_Names.IndexOf(key);
				if (index == -1)
				{
					return null;
				}
				else
				{
					return (ArrayList)m_DataSeries[index];
				}
			}
		}
		public void Clear()
		{
			m_Names.Clear();
			m_DataSeries.Clear();
		}
	}
}
