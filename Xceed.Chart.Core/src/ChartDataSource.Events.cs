using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace Xceed.Chart.Core
{
  internal partial class ChartDataSource
  {
    // Subscribes to the change events of the data source: the row changes of the first table of a
    // data set, or the RowUpdated event of a data adapter.
    private void AttachToEvent()
    {
      switch (this.m_DataSourceType)
      {
        case ChartDataSourceType.DataSet:
          ReAttachEvent();
          break;
        case ChartDataSourceType.DataAdapter:
          if (this.m_DataSource is SqlDataAdapter)
            ((SqlDataAdapter)this.m_DataSource).RowUpdated += new SqlRowUpdatedEventHandler(DataSource_RowUpdated);
          else if (this.m_DataSource is OleDbDataAdapter)
            ((OleDbDataAdapter)this.m_DataSource).RowUpdated += new OleDbRowUpdatedEventHandler(DataSource_RowUpdated);
          else if (this.m_DataSource is OdbcDataAdapter)
            ((OdbcDataAdapter)this.m_DataSource).RowUpdated += new OdbcRowUpdatedEventHandler(DataSource_RowUpdated);
          else if (this.m_DataSource is OracleDataAdapter)
            ((OracleDataAdapter)this.m_DataSource).RowUpdated += new OracleRowUpdatedEventHandler(DataSource_RowUpdated);
          break;
      }
    }
    // Removes the subscriptions made by AttachToEvent.
    private void DetachFromEvent()
    {
      switch (this.m_DataSourceType)
      {
        case ChartDataSourceType.DataSet:
          DataSet dataSet = (DataSet)m_DataSource;
          if (dataSet.Tables.Count > 0)
            dataSet.Tables[0].RowChanged -= new DataRowChangeEventHandler(DataSource_RowChanged);
          break;
        case ChartDataSourceType.DataAdapter:
          if (this.m_DataSource is SqlDataAdapter)
            ((SqlDataAdapter)this.m_DataSource).RowUpdated -= new SqlRowUpdatedEventHandler(DataSource_RowUpdated);
          else if (this.m_DataSource is OleDbDataAdapter)
            ((OleDbDataAdapter)this.m_DataSource).RowUpdated -= new OleDbRowUpdatedEventHandler(DataSource_RowUpdated);
          else if (this.m_DataSource is OdbcDataAdapter)
            ((OdbcDataAdapter)this.m_DataSource).RowUpdated -= new OdbcRowUpdatedEventHandler(DataSource_RowUpdated);
          else if (this.m_DataSource is OracleDataAdapter)
            ((OracleDataAdapter)this.m_DataSource).RowUpdated -= new OracleRowUpdatedEventHandler(DataSource_RowUpdated);
          break;
      }
    }
    // Runs the select command of the data adapter; its connection is opened and closed by the caller.
    private IDataReader GetReader()
    {
      return ((IDbDataAdapter)this.m_DataSource).SelectCommand.ExecuteReader();
    }
  }
}
