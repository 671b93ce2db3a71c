using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Data;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Core;

namespace Xceed.Chart.Core
{
  internal partial class ChartDataSource : IDisposable
  {
    private ColumnCollection m_ColumnCollection;
    private object m_DataSource;
    private ChartDataSourceType m_DataSourceType;
    internal event System.EventHandler RowUpdated;

    public ChartDataSource()
    {
      this.m_ColumnCollection = new ColumnCollection();
      InitializeDataSource(null);
    }
    public ChartDataSource(object dataSource)
    {
      this.m_ColumnCollection = new ColumnCollection();
      InitializeDataSource(dataSource);
    }
    #region Event Handlers
    private void DataSource_RowChanged(object sender, DataRowChangeEventArgs e)
    {
      if (RowUpdated != null)
        RowUpdated.Invoke(this, e);
    }
    private void DataSource_RowUpdated(object sender, System.Data.Odbc.OdbcRowUpdatedEventArgs e)
    {
      if (RowUpdated != null)
        RowUpdated.Invoke(this, e);
    }
    private void DataSource_RowUpdated(object sender, System.Data.OleDb.OleDbRowUpdatedEventArgs e)
    {
      if (RowUpdated != null)
        RowUpdated.Invoke(this, e);
    }
    private void DataSource_RowUpdated(object sender, System.Data.OracleClient.OracleRowUpdatedEventArgs e)
    {
      if (RowUpdated != null)
        RowUpdated.Invoke(this, e);
    }
    private void DataSource_RowUpdated(object sender, System.Data.SqlClient.SqlRowUpdatedEventArgs e)
    {
      if (RowUpdated != null)
        RowUpdated.Invoke(this, e);
    }
    #endregion
    public void Dispose()
    {
      DetachFromEvent();
    }
    public void FillChartSeries(Chart chart)
    {
      // sort data series and remove data series which doesn't have an assigned column
      SortDataSeries(chart);
      switch (this.m_DataSourceType)
      {
        case ChartDataSourceType.None:
          break;
        case ChartDataSourceType.DataAdapter:
          UpdateChartFromDataAdapter(chart);
          break;
        case ChartDataSourceType.DataSet:
          UpdateChartFromDataSet(chart);
          break;
      }
    }
    public string[] GetColumnNames()
    {
      DataSet scheme = this.GetScheme();
      if (scheme == null)
        return null;
      if (scheme.Tables.Count < 1)
        return null;
      ArrayList list = new ArrayList();
      foreach (DataColumn dc in scheme.Tables[0].Columns)
        list.Add(dc.ColumnName);
      return (string[])list.ToArray(typeof(string));
    }
    public DataSet GetScheme()
    {
      switch (this.m_DataSourceType)
      {
        case ChartDataSourceType.None:
          return null;
        case ChartDataSourceType.DataAdapter:
          DataSet ds = new DataSet();
          try
          {
            (this.m_DataSource as System.Data.Common.DbDataAdapter).FillSchema(ds, SchemaType.Source);
          }
          catch (Exception excp)
          {
            System.Windows.Forms.MessageBox.Show(excp.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            return null;
          }
          return ds;
        case ChartDataSourceType.DataSet:
          return (this.m_DataSource as DataSet);
        default:
          return null;
      }
    }
    private void InitializeDataSource(object dataSource)
    {
      this.m_DataSource = dataSource;

      if (this.m_DataSource is System.Data.DataSet)
        this.m_DataSourceType = ChartDataSourceType.DataSet;
      else if (this.m_DataSource is System.Data.Common.DbDataAdapter)
        this.m_DataSourceType = ChartDataSourceType.DataAdapter;
      else
        this.m_DataSourceType = ChartDataSourceType.None;

      AttachToEvent();
    }
    internal void ReAttachEvent()
    {
      if (this.m_DataSourceType == ChartDataSourceType.DataSet)
      {
        DataSet dataSet = (DataSet)m_DataSource;
        if (dataSet.Tables.Count > 0)
        {
          dataSet.Tables[0].RowChanged += new DataRowChangeEventHandler(DataSource_RowChanged);
        }
      }
    }
    private void SortDataSeries(Chart chart)
    {
      m_ColumnCollection.Clear();
      foreach (SeriesBase sb in chart.m_Series)
        foreach (DataSeries ds in sb.GetDataSeries(DataSeriesMask.All, DataSeriesMask.None, false))
          if (ds.m_bIsBind)
            this.m_ColumnCollection.Add(ds);
    }
    private void UpdateChartFromDataAdapter(Chart chart)
    {
      IDbDataAdapter adapter = this.m_DataSource as IDbDataAdapter;
      ConnectionState state = adapter.SelectCommand.Connection.State;
      try
      {
        if (adapter.SelectCommand.Connection.State != ConnectionState.Open)
          adapter.SelectCommand.Connection.Open();

        IDataReader reader = GetReader();
        if (reader != null)
        {
          m_ColumnCollection.CleanUpDataSeries();
          while (reader.Read())
          {
            foreach (string columnName in m_ColumnCollection.m_Names)
            {
              int ordinal = reader.GetOrdinal(columnName);
              if (ordinal != -1)
              {
                object value = reader.GetValue(ordinal);
                foreach (DataSeries ds in m_ColumnCollection[columnName])
                  if (ds.IsCompatibleType(value.GetType()))
                    ds.Add(value);
              }
            }
          }
          reader.Close();
        }
      }
      catch (Exception)
      { }
      finally
      {
        if (state != ConnectionState.Open)
          adapter.SelectCommand.Connection.Close();
      }
    }
    private void UpdateChartFromDataSet(Chart chart)
    {
      DataSet dataSet = (DataSet)this.m_DataSource;
      if (dataSet != null && dataSet.Tables.Count >= 1)
      {
        DataTable header = dataSet.Tables[0];
        DataColumn dataColumn = null; ;
        ArrayList dataSeries = null;

        foreach (string columnName in m_ColumnCollection.m_Names)
        {
          dataColumn = header.Columns[columnName];
          if (dataColumn != null)
          {
            dataSeries = m_ColumnCollection[columnName];
            foreach (DataSeries ds in dataSeries)
            {
              if (ds.IsCompatibleType(dataColumn.DataType))
              {
                ds.Clear();
                for (int i = 0; i < header.Rows.Count; i++)
                  ds.Add(header.Rows[i][dataColumn]);
              }
            }
          }
        }
      }
    }


    public object DataSource
    {
      get { return m_DataSource; }
      set
      {
        if (m_DataSource != value)
          InitializeDataSource(value);
      }
    }
  }
}
