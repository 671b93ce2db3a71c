/*
 * Holds a list of DataSeries that are treated as parallel columns, where index i across all series
 * forms one row. The list can be filled from ADO.NET sources by column name, exported to a
 * DataTable, padded to a common length and sorted by a master series. The Windows Forms helpers
 * build on it: a collection editor form, a converter that hides Double-only properties, and a
 * DataGrid that edits a chart series' data. In the grid, UpdateFromSeries gathers, aligns and
 * exports the series into a bound DataView. UpdateSeries, called after it, reads that view back
 * and hands the refilled collection to the series.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
    [Serializable()]
    [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
    public class DataSeriesCollection : RebindableArrayList
    {		    
        /// <summary>
        /// The master series index starts at 0, the first series, so Sort works without setting
        /// MasterDataSeries once a series has been added.
        /// </summary>
        public DataSeriesCollection() : base( typeof( DataSeries ) ) 
        {
            m_nMasterDataSeries = 0;
        }
	
        /// <summary>
        /// Pads every shorter series up to the length of the longest one so all rows are complete.
        /// For example, lengths 3 and 5 give the first series two appended default values. The
        /// defaults match the column defaults in ExportToDataTable. A DataSeriesType not listed in
        /// the switch gets no padding.
        /// </summary>
        public void Align()
        {
            int iMaxSize = 0;
            foreach( DataSeries series in this )
            {
                if( series.Count > iMaxSize )
                    iMaxSize = series.Count;
            }

            // The maximum must be known before any padding starts, so this is a second pass over
            // the collection.
            foreach( DataSeries series in this )
            {
                if( series.Count < iMaxSize )
                {
                    for( int i = series.Count; i < iMaxSize; ++i )
                    {
                        switch( series.DataSeriesType )
                        {			
                            case DataSeriesType.Double:
                            {
                                series.Add((float)0);
                                break;
                            }
                            case DataSeriesType.Bool:
                            {
                                series.Add(true);
                                break;
                            }			
                            case DataSeriesType.String:
                            {
                                series.Add("");
                                break;
                            }
                            case DataSeriesType.FillEffect:
                            {
                                series.Add(new FillEffect(System.Drawing.Color.Red));
                                break;
                            }
                            case DataSeriesType.LineProperties:
                            {
                                series.Add(new LineProperties(1, System.Drawing.Color.Black));
                                break;
                            }
                            case DataSeriesType.CursorType:
                            {
                                series.Add(CursorType.Cross);
                                break;
                            }			
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes only when the name array has exactly one entry per series. An empty collection
        /// with a null or empty array is accepted as nothing to do. Any other mismatch throws
        /// before any series is touched.
        /// </summary>
        void CheckSeriesAndCollumns( Array arrColumnNames )
        {
            if( this.Count == 0 && ( arrColumnNames == null || arrColumnNames.Length == 0 ) )
                return;			

            if( arrColumnNames == null )
                throw new Exception("The collumns array cannot be null");
				
            if( arrColumnNames.Length == 0 )
                throw new Exception("The collumns array cannot be empty");

            if( arrColumnNames.Length != this.Count )
                throw new Exception("collumns array size must mach number of data series contained in the collection");			
        }

        /// <summary>
        /// Empties every series but keeps the series themselves, so refills start from zero length
        /// while names and types are preserved.
        /// </summary>
        void CleanUpSeries()
        {
            for( int i = 0; i < Count; ++i )
                ((DataSeries)this[i]).Clear();
        }
	
        /// <summary>
        /// Builds a table with one typed column per series, named after the series, and one row per
        /// index. Series names must be distinct, because a DataTable rejects duplicate column
        /// names; UpdateFromSeries checks this first. GetSafeSeriesLenght throws unless all series
        /// have the same length, so an unaligned collection cannot be exported.
        /// </summary>
        public DataTable ExportToDataTable( string tableName )
        {						
            int iMaxLength = GetSafeSeriesLenght();
            DataTable table = new DataTable( tableName );
            
            foreach (DataSeries currentSeries in this)
            {
                DataColumn column = null;
                switch (currentSeries.DataSeriesType)
                {
                    case DataSeriesType.Double:
                        column = table.Columns.Add(currentSeries.Name, typeof(double));
                        column.DefaultValue = (float)0;
                        
                        break;
                    case DataSeriesType.Bool:
                        column = table.Columns.Add(currentSeries.Name, typeof(bool));
                        column.DefaultValue = true;
                        break;

                    case DataSeriesType.String:
                        column = table.Columns.Add(currentSeries.Name, typeof(string));
                        column.DefaultValue = "";
                        break;

                    case DataSeriesType.FillEffect:
                        column = table.Columns.Add(currentSeries.Name, typeof(FillEffect));
                        column.DefaultValue = new FillEffect(System.Drawing.Color.Red);
                        break;

                    case DataSeriesType.LineProperties:
                        column = table.Columns.Add(currentSeries.Name, typeof(LineProperties));
                        column.DefaultValue = new LineProperties(1, System.Drawing.Color.Black);
                        break;

                    case DataSeriesType.CursorType:
                        column = table.Columns.Add(currentSeries.Name, typeof(CursorType));
                        column.DefaultValue = CursorType.Cross;
                        break;
                }
            
                // Columns are left writable so the bound grid can edit the values.
                column.ReadOnly = false;
            }

            // Row i collects element i of each series in collection order, which matches the order
            // the columns were added in.
            for( int i = 0; i < iMaxLength; ++i )
            {
                object[] rowArray = new object[Count];
                for( int j = 0; j < Count; ++j )
                {	
                    DataSeries series = (DataSeries)this[j];
                    rowArray[j] = series[i];
                }
                table.Rows.Add( rowArray );		
            }
            
            return table;
        }

        /// <summary>
        /// Applies the same subset extraction to every series, so rows stay lined up across
        /// columns.
        /// </summary>
        public void ExtractSubset( DataSeriesSubset subset )
        {
            foreach( DataSeries series in this )
            {
                series.ExtractSubset( subset );
            }
        }        
        
        /// <summary>
        /// Clears all series, then appends one value per named column for each reader row;
        /// arrColumnNames[i] feeds this[i]. Each value's type is checked as it is read. A mismatch
        /// part-way through throws and leaves the earlier rows in the series.
        /// </summary>
        public void FillFromDataReader( OleDbDataReader reader, string[] arrColumnNames )
        {
            if( reader == null )
                throw new Exception("OleDBDataReader is not specified");

            CheckSeriesAndCollumns( arrColumnNames );
            CleanUpSeries();

            while( reader.Read() == true )
            {
                for( int iColumn = 0; iColumn < arrColumnNames.Length; ++iColumn )
                {
                    // The ordinal is looked up again for every row and column rather than once
                    // before the loop.
                    int iOrdinal = reader.GetOrdinal( (string)arrColumnNames.GetValue(iColumn) );			
                    object obj = reader.GetValue(iOrdinal);

                    DataSeries series = (DataSeries)this[iColumn];
                    if( !series.IsCompatibleType( obj.GetType() ) )
                        throw new Exception("The series: " + series.Name + " does not accept objects from type: " + obj.GetType().ToString() );

                    series.Add( obj );
                }
            }
        }

        /// <summary>
        /// Resolves every column name and checks its DataType against the matching series before
        /// any row is copied, so a bad name or type throws with all series already cleared but
        /// empty. Rows are then copied in table order.
        /// </summary>
        public void FillFromDataTable( DataTable table, string[] arrColumnNames )
        {
            if( table == null )
                throw new Exception("DataTable is not specified");
            
            CheckSeriesAndCollumns( arrColumnNames );
            CleanUpSeries();

            int[] arrColumnIndexes = new int[arrColumnNames.Length];

            // Get indexes
            for( int i = 0; i < arrColumnNames.Length; ++i )
            {
                int iIndex = table.Columns.IndexOf((string)arrColumnNames.GetValue(i));
                if( iIndex == -1 )
                    throw new Exception("The specified collumn: " + (string)arrColumnNames.GetValue(i) + " is not a member of the data table" );

                DataSeries series = (DataSeries)this[i];
                if( !series.IsCompatibleType( table.Columns[iIndex].DataType ) )
                    throw new Exception("The series: " + series.Name + " does not accept objects from type: " + table.Columns[iIndex].DataType.ToString() );
                
                arrColumnIndexes[i] = iIndex;
            }

            // Fill rows
            for( int j = 0; j < table.Rows.Count; ++j )
            {
                for( int i = 0; i < arrColumnIndexes.Length; ++i )
                {
                    ((DataSeries)this[i]).Add( table.Rows[j][ arrColumnIndexes[i] ] );
                }
            }
        }

        /// <summary>
        /// Works like FillFromDataTable but resolves columns on the view's underlying table. Rows
        /// are taken in the view's order and filter, so sorting or deleting rows in a bound grid is
        /// reflected in the refilled series.
        /// </summary>
        public void FillFromDataView( DataView view, string[] arrColumnNames )
        {
            if( view == null )
                throw new Exception("DataView is not specified");
            
            CheckSeriesAndCollumns( arrColumnNames );
            CleanUpSeries();

            int[] arrColumnIndexes = new int[arrColumnNames.Length];

            // Get indexes
            for( int i = 0; i < arrColumnNames.Length; ++i )
            {
                int iIndex = view.Table.Columns.IndexOf((string)arrColumnNames.GetValue(i));
                if( iIndex == -1 )
                    throw new Exception("The specified collumn: " + (string)arrColumnNames.GetValue(i) + " is not a member of the data table" );

                DataSeries series = (DataSeries)this[i];
                if( !series.IsCompatibleType( view.Table.Columns[iIndex].DataType ) )
                    throw new Exception("The series: " + series.Name + " does not accept objects from type: " + view.Table.Columns[iIndex].DataType.ToString() );
                
                arrColumnIndexes[i] = iIndex;
            }

            // Fill rows
            for( int j = 0; j < view.Count; ++j )
            {
                for( int i = 0; i < arrColumnIndexes.Length; ++i )
                {
                    ((DataSeries)this[i]).Add( view[j].Row[ arrColumnIndexes[i] ] );
                }
            }
        }
        
        /// <summary>
        /// Returns the first series whose name equals sName by ordinal string comparison, or null
        /// when none matches.
        /// </summary>
        public DataSeries FindByName( string sName )
        {
            foreach( DataSeries series in this )
            {
                if( series.Name == sName )
                    return series;
            }
            return null;
        }

        /// <summary>
        /// Returns the common length of all series and throws if any length differs. An empty
        /// collection yields 0.
        /// </summary>
        int GetSafeSeriesLenght()
        {	
            bool bFirst = true;
            int iMaxLength = 0;				
            for( int i = 0; i < Count; ++i )
            {
                DataSeries series = (DataSeries)this[i];
                if( bFirst == true )
                {					
                    iMaxLength = series.Count;
                    bFirst = false;
                }
                else
                {
                    if( series.Count != iMaxLength )
                        throw new Exception("The specified data series must have the same size");
                }
            }

            return iMaxLength;
        }
        
        /// <summary>
        /// Compares every ordered pair of distinct positions, so two series both named "A" return
        /// true whatever their positions. A collection with zero or one series returns false.
        /// </summary>
        internal bool HasDublicateSeriesNames()
        {
            for( int i = 0; i < this.Count; ++i )
            {
                DataSeries series1 = (DataSeries)this[i];
                for( int j = 0; j < this.Count; ++j )
                {
                    if( i == j )
                        continue;
                
                    DataSeries series2 = (DataSeries)this[j];
                    if( series1.Name == series2.Name )
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the same length comparison as GetSafeSeriesLenght but returns false instead of
        /// throwing. Empty or single-series collections count as aligned.
        /// </summary>
        public bool IsAligned()
        {
            bool bFirst = true;
            int iMaxLength = 0;				
            for( int i = 0; i < Count; ++i )
            {
                DataSeries series = (DataSeries)this[i];
                if( bFirst == true )
                {					
                    iMaxLength = series.Count;
                    bFirst = false;
                }
                else
                {
                    if( series.Count != iMaxLength )
                        return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Removes the same subset from every series so the remaining rows stay paired.
        /// </summary>
        public void RemoveSubset( DataSeriesSubset subset )
        {
            foreach( DataSeries series in this )
            {
                series.RemoveSubset( subset );
            }
        }
        

        //Sort() using default sorter (master data series should be of type DataSeriesType.Double or DataSeriesType.String)
        public void Sort( DataSeriesSortOrder order ) 
        {
            // This index check runs before any empty-collection test, so an empty collection
            // throws here instead of returning quietly as the comparer overload does.
            if( (m_nMasterDataSeries<0) || (m_nMasterDataSeries>=Count) )
                throw new Exception("Invalid master data series index");			

            // check if master data series is of compatible type for sorting using the default comparer
            DataSeries masterseries = (DataSeries)this[ m_nMasterDataSeries ];
            // Comparer.Default orders values through IComparable, so only the Double and String
            // master types are allowed through to it.
            if( ( masterseries.DataSeriesType != DataSeriesType.Double ) &&
                ( masterseries.DataSeriesType != DataSeriesType.String ) )
                throw new Exception("The type of the master data series must be Double or String in order to use the default Sort operation");
            
            Sort( order, Comparer.Default );
        }

        /// <summary>
        /// Bubble-sorts the rows by the master series. Each swap of master elements i-1 and i is
        /// mirrored in every other series, so rows move as whole units. Equal values are never
        /// swapped, so ties keep their relative order. For example, ascending on master [3,1,2]:
        /// the first pass swaps to [1,3,2], then to [1,2,3], and a second pass with no swaps ends
        /// the loop.
        /// </summary>
        public void Sort( DataSeriesSortOrder order, IComparer comparer )
        {
            if( this.Count == 0 )
                return;
            
            if( comparer == null )
                throw new Exception("The comparer cannot be null");

            // The index is checked again here because series may have been removed since
            // MasterDataSeries was set.
            if( (m_nMasterDataSeries<0) || (m_nMasterDataSeries>=Count) )
                throw new Exception("Invalid master data series index");			

            // Throws unless all series have equal length, because the mirrored swaps index every
            // series at i and i-1.
            int n = GetSafeSeriesLenght();
            bool swapped = true;	
            DataSeries masterseries = (DataSeries)this[ m_nMasterDataSeries ];

            while( swapped )
            {
                swapped = false;

                for( int i = 1; i < n; ++i )
                {			
                    object v1 = masterseries[i];
                    object v2 = masterseries[i-1];

                    int iOrder = comparer.Compare( v1, v2 );
                
                    if( iOrder != 0 )
                    {
                        // A negative result means v1 sorts before v2; ascending swaps on that, and
                        // descending swaps on a positive result.
                        if( ( ( iOrder < 0 ) && ( order == DataSeriesSortOrder.Ascending ) ) || 
                            ( ( iOrder > 0 ) && ( order == DataSeriesSortOrder.Descending ) ) )
                        {
                            masterseries[i] = v2;
                            masterseries[i-1] = v1;


                            for( int k = 0; k < Count; ++k )
                            {
                                if( k != m_nMasterDataSeries )
                                {
                                    DataSeries another = (DataSeries)this[k];

                                    v1 = another[i];
                                    v2 = another[i-1];
                                    another[i] = v2;
                                    another[i-1] = v1;
                                }
                            }
                            
                            swapped = true;	
                        }			
                    }
                }
            }
        }	
        
        /// <summary>
        /// Holds the position, not a reference, of the series that Sort orders by; the others
        /// follow its permutation.
        /// </summary>
        int m_nMasterDataSeries;
        public int MasterDataSeries
        {
            get{ return m_nMasterDataSeries; }
            set{ 
                // Validated against the current Count, so the master series can be set only after
                // it has been added.
                if( (value<0) || (value>=Count) )
                    throw new Exception("Invalid data series index");			
                m_nMasterDataSeries = value; 
            }
        }
    }

    

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    class DataSeriesCollectionForm : CollectionForm
	{
        public DataSeriesCollectionForm(bool bTopLevel)
            : base("Data Series Collection Editor", bTopLevel)
		{
			// Sets the base form's m_bHasToolbar flag to false for this editor.
			m_bHasToolbar = false;
		}

        /// <summary>
        /// Gives the base editor an empty collection of the right type to work on.
        /// </summary>
        override protected object CreateCollection()
        {
            return new DataSeriesCollection();
        }

        override protected int GetImageIndex(object obj, int index)
        {
            return (int)CollectionFormsIcons.DataSeriesIcon;
        }

        override protected string GetObjectName(object obj, int index)
        {
            return ((DataSeries)obj).Name;
        }
	}

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    class DataSeriesConverter : System.ComponentModel.ExpandableObjectConverter
	{
		/// <summary>
		/// Lists the browsable properties of a DataSeries but hides EmptyDataPoints and ValueFormat
		/// unless the series type is Double. It returns null when there is no context, no value or
		/// a value that is not a DataSeries. An exception while handling one property is shown in a
		/// message box and that property is left out, so the rest still appear.
		/// </summary>
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, 
            object value, System.Attribute[] attributes)
		{
			if( (context == null) || (value == null) )
				return null;

			if( !(value is DataSeries))
				return null;

			DataSeries series = value as DataSeries;

			System.ComponentModel.PropertyDescriptorCollection col = System.ComponentModel.TypeDescriptor.GetProperties(value, new System.Attribute[] { new System.ComponentModel.BrowsableAttribute(true)});
			System.ComponentModel.PropertyDescriptorCollection colOut = new System.ComponentModel.PropertyDescriptorCollection(null);
			for (int i = 0; i < col.Count; ++i)
			{
				try
				{
					System.ComponentModel.PropertyDescriptor prop = col[i];
					if( ( prop.Name == "EmptyDataPoints" ) && ( series.DataSeriesType != DataSeriesType.Double ) )
						continue;

					if( ( prop.Name == "ValueFormat" ) && ( series.DataSeriesType != DataSeriesType.Double ) )
						continue;

					colOut.Add(prop);
				}
				catch(System.Exception e)
				{
					System.Windows.Forms.MessageBox.Show(e.Message);
				}
			}
			return colOut;
		}

		/// <summary>
		/// Always reports support, so the property grid shows the series as expandable.
		/// </summary>
		public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}
	}

    [System.ComponentModel.ToolboxItem(false)]
    public class DataSeriesGrid : System.Windows.Forms.DataGrid
    {
        /// <summary>
        /// The include and exclude masks only affect which series survive the filter in
        /// GetDataSeries; the other queries there use fixed masks.
        /// </summary>
        protected DataSeriesMask	m_ExcludedDS			= DataSeriesMask.None;
        protected DateTime          m_gridMouseDownTime     = DateTime.Now;
        protected DataSeriesMask	m_IncludedDS			= DataSeriesMask.All;

        #region GetDataSeries function (implementation)

        /// <summary>
        /// Combines the series' data series into one aligned collection and keeps only those
        /// selected by IncludedSeries and ExcludedSeries. The first query takes everything except
        /// appearance and interactivity, and those two groups are appended after it. This puts
        /// their columns after the value columns.
        /// </summary>
        virtual public DataSeriesCollection GetDataSeries(SeriesBase series)
        {            
            DataSeriesCollection ds = series.GetDataSeries(DataSeriesMask.All, DataSeriesMask.Appearance | DataSeriesMask.Interactivity, true);          
            DataSeriesCollection appeardex = series.GetDataSeries(DataSeriesMask.Appearance, DataSeriesMask.None, true);
            DataSeriesCollection interdex = series.GetDataSeries(DataSeriesMask.Interactivity, DataSeriesMask.None, true);
            DataSeriesCollection included = series.GetDataSeries(m_IncludedDS, m_ExcludedDS, true);

            ds.AddRange(appeardex);
            ds.AddRange(interdex);

            // Align must be done after all DS's are combined 
            // in order to take them all into account when aligning
            ds.Align();

            // keep only the series that are present 
            // in the original 'included' dataserieecollection
            for (int i = 0; i < ds.Count; ++i)
            {
                // A combined entry is kept only if it compares equal (==) to some entry of the
                // included collection.
                DataSeries currentDS = ds[i] as DataSeries;
                
                bool remove = true;
                for (int j = 0; j < included.Count; ++j)
                {
                    DataSeries otherDS = included[j] as DataSeries;
                    
                    if (otherDS == currentDS)
                    {
                        remove = false;
                        break;
                    }
                }
                
                if (remove)
                {
                    // Stepping i back after RemoveAt keeps the next entry, which has shifted into
                    // position i, from being skipped.
                    ds.RemoveAt(i);
                    --i;
                }
            }

            return ds;
        }
       
        #endregion GetDataSeries function (implementation)
       
        /// <summary>
        /// Rebuilds the grid from the series. It unbinds the old source, drops every child control
        /// except the scroll bars, and clears the table styles. It then exports the aligned series
        /// to a table named "Data" and binds an editable DataView of it. Passing null leaves the
        /// grid empty.
        /// </summary>
        public void UpdateFromSeries(SeriesBase series)
        {   
            DataSource = null;
            
            for (int i = 0; i < Controls.Count; ++i)
                if (!(Controls[i] is System.Windows.Forms.ScrollBar))
                {                    
                    // Stepping i back after RemoveAt keeps the next control from being skipped.
                    Controls.RemoveAt(i);
                    --i;
                }

            TableStyles.Clear();

            if (series != null)
                {                        
                    DataSeriesCollection ds = GetDataSeries( series );
                    // Duplicate names would make ExportToDataTable fail on the column names, so
                    // the grid is left empty with a message instead.
                    if( ds.HasDublicateSeriesNames() )
                    {
                        System.Windows.Forms.MessageBox.Show("The data series collection for this data series contains series with dublicate names therefore a table representation cannot be created");
                        return;
                    }

                    System.Data.DataTable table = ds.ExportToDataTable("Data");

                    System.Windows.Forms.DataGridTableStyle style = new System.Windows.Forms.DataGridTableStyle();
                    
                    for (int i = 0; i < ds.Count; i++)
                    {
                        DataSeries dataSeries = ds[i] as DataSeries;
                        // Each series supplies its own column style; mapping it by series name
                        // ties it to the same-named table column.
                        System.Windows.Forms.DataGridColumnStyle columnStyle = dataSeries.GetDataGridColumnStyle();
                        columnStyle.HeaderText = dataSeries.Name;
                        columnStyle.MappingName = dataSeries.Name;
                        columnStyle.ReadOnly = false;
                        style.GridColumnStyles.Add(columnStyle);
                    }

                    System.Data.DataView view = new System.Data.DataView(table);
                    DataSource			= view;
                    view.AllowEdit      = true;
                    view.AllowDelete    = true;
                    view.AllowNew       = true;
                    style.DataGrid      = this;
                    // The style's mapping name equals the exported table's name, which is how the
                    // grid matches this style to the bound table.
                    style.MappingName   = "Data";
                    TableStyles.Add(style);
                }

                
        }
        
        /// <summary>
        /// Writes grid edits back to the series. It returns false when UpdateFromSeries has not
        /// bound a source; otherwise it assumes that source is the DataView bound there. The
        /// collection is rebuilt with the same masks, so its series names match the table's
        /// columns. It is then refilled from the view in view order and passed to SetDataSeries.
        /// </summary>
        public bool UpdateSeries(SeriesBase series)
        {
            if( DataSource == null )
                return false;
            
            System.Data.DataView view = (System.Data.DataView)DataSource;
            DataSeriesCollection ds = GetDataSeries(series);
            
            String [] columns = new String [ds.Count];
            for (int i = 0; i < ds.Count; i++)
            {
                DataSeries dataSeries = ds[i] as DataSeries;
                columns[i] = dataSeries.Name;
            }
            
            ds.FillFromDataView(view, columns);
            series.SetDataSeries(ds);
            
            return true;
        }
        
        /// <summary>
        /// Changes take effect on the next GetDataSeries call, such as the next UpdateFromSeries.
        /// </summary>
        public DataSeriesMask ExcludedSeries
        {
            get{ return m_ExcludedDS; }
            set{ m_ExcludedDS = value; }
        }
        public DataSeriesMask IncludedSeries
        {
            get{ return m_IncludedDS; }
            set{ m_IncludedDS = value; }
        }
    }
}
