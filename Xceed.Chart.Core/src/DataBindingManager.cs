/*
 * Wraps data sources in ChartDataSource objects and refills the charts of a chart control from
 * them. Each chart points at one source by its index in m_DataSources. A row update refills only
 * the charts pointing at that source, while UpdateChartControl refills every chart with a valid
 * index. Both then refresh the control, and both do nothing while binding is disabled.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[TypeConverter(typeof(BrowseablePropertyConverter))]
	public class DataBindingManager 
	{
		internal bool m_bEnable;
		internal ChartControlBase m_ChartControlBase;
		internal ArrayList m_DataSources;
		
		internal DataBindingManager(ChartControlBase chartControlBase)
		{
			m_ChartControlBase = chartControlBase;	
			m_DataSources = new ArrayList();
			m_bEnable = true;
		}
		[Description("A value indicating whether the DataBinding is enabled.")]
		[Category("DataBinding")]
		[DefaultValue(true)]
		public bool EnableDataBinding
		{
			get
			{
				return m_bEnable;
			}
			set
			{
				m_bEnable = value;
			}
		}

		/// <summary>
		/// The returned value is the source's position in the list, which is the index a chart
		/// stores to bind to it. Any object that is not a ChartDataSource is wrapped first.
		/// </summary>
		public int AddDataSource(object dataSource)
		{
			if(dataSource is ChartDataSource)
			{
				((ChartDataSource)dataSource).RowUpdated += new EventHandler(m_DataSources_RowUpdated);
				return m_DataSources.Add(dataSource);
			}
			else
			{
				ChartDataSource chartDataSource = new ChartDataSource(dataSource);
				chartDataSource.RowUpdated += new EventHandler(m_DataSources_RowUpdated);
				return m_DataSources.Add(chartDataSource);
			}
		}

		public void AddDataSources(object[] dataSources)
		{
			foreach(object dataSource in dataSources)
			{
				this.AddDataSource(dataSource);
			}
		}
		
		public void ClearDataSourcesCollection()
		{
			// Indexes handed out earlier no longer point to a source after this.
			foreach (ChartDataSource chartDataSource in m_DataSources)
			{
				chartDataSource.RowUpdated -= new EventHandler(m_DataSources_RowUpdated);
			}
			m_DataSources.Clear();
		}

		public int DataSourcesCount()
		{
			return m_DataSources.Count;
		}

		public string[] GetColumnNames(int nDataSourceIndex)
		{
			// An index outside the list returns null rather than throwing.
			if(nDataSourceIndex >= 0 && nDataSourceIndex < m_DataSources.Count)
			{
				ChartDataSource chartDataSource = (ChartDataSource)m_DataSources[nDataSourceIndex];
				return chartDataSource.GetColumnNames();
			}
			return null;
		}

		public DataSet GetDataScheme(int nDataSourceIndex)
		{
			if (nDataSourceIndex >= 0 && nDataSourceIndex < m_DataSources.Count)
			{
				ChartDataSource chartDataSource = (ChartDataSource)m_DataSources[nDataSourceIndex];
				return chartDataSource.GetScheme();
			}
			return null;
		}

		private void m_DataSources_RowUpdated(object sender, EventArgs e)
		{
			if (m_bEnable && sender is ChartDataSource)
			{
				ChartDataSource ds = (ChartDataSource)sender;
				// The sender's list position is compared with each chart's stored index, so only
				// the charts bound to the sender are refilled. Refresh runs once, after all of
				// them.
				int index = m_DataSources.IndexOf(ds);
				foreach (Chart chart in (ArrayList)m_ChartControlBase.m_Charts)
				{
					if (index >= 0 && index == chart.m_nDataSourceIndex)
						ds.FillChartSeries(chart);
				}
				m_ChartControlBase.Refresh();
			}
		}


		public void UpdateChartControl()
		{
			if (m_bEnable)
			{
				int index;
				foreach (Chart chart in (ArrayList)m_ChartControlBase.m_Charts)
				{
					index = chart.m_nDataSourceIndex;
					// Charts with no valid source index, such as a negative one, are skipped, but
					// the control is still refreshed.
					if(index >= 0 && index < m_DataSources.Count)
					{
						((ChartDataSource)m_DataSources[index]).FillChartSeries(chart);
					}
				}
				m_ChartControlBase.Refresh();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void ReAttachEvents()
		{
			foreach (ChartDataSource chartDataSource in m_DataSources)
			{
				chartDataSource.ReAttachEvent();
			}
		}
	}
}
