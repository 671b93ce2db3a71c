using System;
using System.Collections;
using System.ComponentModel;

using Xceed.Chart.Utilities;


namespace Xceed.Chart.Core
{
    /// <summary>
    /// A DataSeriesSubset object represents a set of indexes
    /// </summary>    
    [Serializable()]
    [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
    [Editor(typeof(Xceed.Chart.Utilities.ObjectEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class DataSeriesSubset : IEnumerable, ICloneable, IUserControlSupport
    {
        #region INTERNAL DATA MEMBERS

        internal ArrayList m_arrBegin = new ArrayList();
        internal ArrayList m_arrEnd = new ArrayList();

        #endregion INTERNAL DATA MEMBERS

        #region METHODS

        /// <summary>
        /// Adds an index to the DataSeriesSubset object.
        /// All elements are therefore unique.
        /// </summary>
        /// <param name="index">Specifies the zero based index to add to the DataSeriesSubset object.</param>      
        public void AddIndex( int index )
        {
            if( index < 0 )
                throw new ArgumentException("index must be greater than 0");
            
            if( !Contains( index ) )
            {
                m_arrBegin.Add( index );
                m_arrEnd.Add( index );		

                Compress();
            }
        }

        /// <summary>
        /// Adds an index to the DataSeriesSubset object.
        /// The index is truly added to the array and no checking are made to ensure 
        /// all elements of the collection are unique.
        /// </summary>
        /// <param name="index">Specifies the zero based index to add to the DataSeriesSubset object.</param>      
        internal void AddIndexNoCompress( int index )
        {
            // don't care about uniqueness
            m_arrBegin.Add( index );
            m_arrEnd.Add( index );
        }
        
        /// <summary>
        /// Adds a range of consecutive indexes to the DataSeriesSubset object.
        /// </summary>
        /// <param name="beginIndex">Specifies the zero based index of the first element to add.</param>
        /// <param name="endIndex">Specifies the zero based index of the last element to add.</param>
        public void AddRange( int beginIndex, int endIndex )
        {
            if( beginIndex < 0 )
                throw new ArgumentException("Begin index must be greater than 0");

            if( endIndex < beginIndex )
                throw new ArgumentException("End index must be greater than begin index");

            m_arrBegin.Add( beginIndex );
            m_arrEnd.Add( endIndex );
            
            Compress();
        }
        
        /// <summary>
        /// Removes all elements from the DataSeriesSubset object.
        /// </summary>
        public void Clear()
        {
            m_arrBegin.Clear();
            m_arrEnd.Clear();
        }

        /// <summary>
        /// Copies the DataSeriesSubset object.
        /// </summary>
        public object Clone()
        {
            ReflectorReplicator replicator = new ReflectorReplicator();
            return ( DataSeriesSubset )replicator.Replicate( this );			
        }

        /// <summary>
        /// Combine indexes from a specified DataSeriesSubset into the DataSeriesSubset object.
        /// </summary>        
        /// <param name="subset">A DataSeriesSubset to combine indexes from.</param>
        public void Combine( DataSeriesSubset subset )
        {
            IEnumerator enumerator = subset.GetEnumerator();

            while( enumerator.MoveNext() )
            {
                if( !Contains( (int)enumerator.Current ) )
                    AddIndexNoCompress( (int)enumerator.Current );
            }

            Compress();
        }

        /// <summary>
        /// Compress the DataSeriesSubset object.
        /// </summary>         
        internal void Compress()
        {
            Sort();

            for( int i=0; i < m_arrBegin.Count -1; ++i )
            {
                for( int j = i + 1; j < m_arrBegin.Count; --j, ++j )
                {
                    if( ( int )m_arrEnd[ i ] < ( int )m_arrBegin[ j ] - 1 )
                        break;

                    if( ( int )m_arrEnd[ i ] < ( int )m_arrEnd[ j ] )
                        m_arrEnd[ i ] = m_arrEnd[ j ];

                    m_arrBegin.RemoveAt( j );
                    m_arrEnd.RemoveAt( j );
                }
            }
        }

        /// <summary>
        /// Determines whether the DataSeriesSubset object contains a specific element.
        /// </summary>
        /// <param name="index">Specifies the zero based index to locate in the DataSeriesSubset object.</param>
        /// <returns>true if the DataSeriesSubset object contains the specified item; otherwise false.</returns>
        public bool Contains( int index )
        {
            for( int i=0; i < m_arrBegin.Count; ++i )
            {
                if( ( index >= ( int )m_arrBegin[i] ) && ( index <= ( int )m_arrEnd[i] ) )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a copy of the DataSeriesSubset object from another DataSeriesSubset object.
        /// </summary>
        /// <param name="sourceSubset">The DataSeriesSubset object to create a copy from.</param>
        public void FromSubset( DataSeriesSubset sourceSubset )
        {
            m_arrBegin = (ArrayList)sourceSubset.m_arrBegin.Clone();
            m_arrEnd = (ArrayList)sourceSubset.m_arrEnd.Clone();
        }

        /// <summary>
        /// Returns an enumerator to use to iterate through this DataSeriesSubset object.
        /// </summary>
        /// <returns>An enumerator for a DataSeriesSubset object.</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return new DataSeriesSubsetEnumerator( this);
        }        
        
        public UserControlBase GetUserControl()
        {
            return new DataSeriesSubsetUserControl();
        }

        /// <summary>
        /// Intersect the DataSeriesSubset object with a specified DataSeriesSubset object.
        /// </summary>        
        /// <param name="subset">A DataSeriesSubset to intersect with the current one.</param>
        public void Intersect( DataSeriesSubset subset )
        {
            DataSeriesSubset marginSubset = new DataSeriesSubset();
            marginSubset.FromSubset( this );

            Clear();

            IEnumerator enumerator = marginSubset.GetEnumerator();
            while( enumerator.MoveNext() )
            {
                if( subset.Contains( (int)enumerator.Current ) )
                    AddIndexNoCompress( (int)enumerator.Current );
            }

            Compress();
        }


        /// <summary>
        /// Removes an element at the specified index.
        /// </summary>
        /// <param name="index">Specifies the zero based index to remove from DataSeriesSubset.</param>
        public void RemoveIndex( int index )
        {
            for( int i = 0; i < m_arrBegin.Count; ++i )
            {
                if( ( index >= ( int )m_arrBegin[i] ) && ( index <= ( int )m_arrEnd[i] ) )
                {
                    if( m_arrBegin[i] == m_arrEnd[i] )
                    {
                        m_arrBegin.RemoveAt(i);
                        m_arrEnd.RemoveAt(i);
                        return;
                    }
                    else
                    {
                        if( index > (int)m_arrBegin[i] )
                        {
                            m_arrBegin.Add( m_arrBegin[i] );
                            m_arrEnd.Add( index - 1 );
                        }

                        if( index < (int)m_arrEnd[i] )
                        {
                            m_arrBegin.Add( index + 1 );
                            m_arrEnd.Add( m_arrEnd[i] );
                        }

                        m_arrBegin.RemoveAt(i);
                        m_arrEnd.RemoveAt(i);

                        Sort();
                    }
                }
            }                       
        }

        /// <summary>
        /// Removes a range of consecutive indexes.
        /// </summary>
        /// <param name="beginIndex">Specifies the zero based index of the first element to remove.</param>
        /// <param name="endIndex">Specifies the zero based index of the last element to remove.</param>
        public void RemoveRange( int beginIndex, int endIndex )
        {
            if( beginIndex < 0 )
                throw new ArgumentException("Begin index must be greater than 0");

            if( endIndex < beginIndex )
                throw new ArgumentException("End index must be greater than begin index");

            for( int i = 0; i < m_arrBegin.Count; ++i )
            {
                if( ( ( int )m_arrBegin[i] <= endIndex ) && ( ( int )m_arrEnd[i] >= beginIndex ) )
                {
                    // intervals cross
                    if( beginIndex <= (int)m_arrBegin[i] )
                    {
                        if( endIndex >= (int)m_arrEnd[i] )
                        {
                            m_arrBegin.RemoveAt( i );
                            m_arrEnd.RemoveAt( i );

                            // back one step back
                            --i;
                        }                            
                        else
                            m_arrBegin[i] = endIndex + 1;
                    }                   
                    else
                    {                           
                        if( ( int )m_arrEnd[i] <= endIndex )
                            m_arrEnd[i] = beginIndex - 1;  
                        else
                        {
                            m_arrBegin.Insert( i + 1, endIndex + 1 );
                            m_arrEnd.Insert( i + 1, m_arrEnd[i] );
                            m_arrEnd[i] = beginIndex - 1;

                            // right-DataSeriesSubset
                            ++i;
                        }
                    }
                }                    
            }
        }
        
        /// <summary>
        /// Sorts the indexes in ascending order.
        /// </summary>         
        internal void Sort()
        {
            bool swapped = true;			

            while( swapped )
            {
                swapped = false;

                for( int i = 1; i < m_arrBegin.Count; ++i )
                {
                    if( ( int )m_arrBegin[ i ] < ( int )m_arrBegin[ i - 1 ] )
                    {
                        int nTemp = ( int )m_arrBegin[ i ];
                        m_arrBegin[ i ] = m_arrBegin[ i - 1 ];
                        m_arrBegin[ i-1] = nTemp;

                        nTemp = ( int )m_arrEnd[ i ];
                        m_arrEnd[ i ] = m_arrEnd[ i - 1 ];
                        m_arrEnd[ i-1] = nTemp;

                        swapped = true;	
                    }
                }
            }
        }       
        
        /// <summary>
        /// Removes indexes from the DataSeriesSubset object from another DataSeriesSubset object. 
        /// </summary>        
        /// <param name="subset">A DataSeriesSubset to remove indexes from the current one.</param>
        public void Subtract( DataSeriesSubset subset )
        {
            DataSeriesSubset marginSubset = new DataSeriesSubset();
            marginSubset.FromSubset( this );

            Clear();

            IEnumerator enumerator = marginSubset.GetEnumerator();
            while( enumerator.MoveNext() )
            {
                if( !subset.Contains( (int)enumerator.Current ) )
                    AddIndexNoCompress( (int)enumerator.Current );
            }

            Compress();
        }

        /// <summary>
        /// Returns a string representation of the DataSeriesSubset object.
        /// Methods that accept a string representation of a DataSeriesSubset should also accept the result of this method.
        /// </summary>
        /// <returns>a string representation of the DataSeriesSubset object</returns>
        public override string ToString()
        {
            string str = "";
            for( int i = 0; i < m_arrBegin.Count; ++i )
            {
                int nValue;
                if( ( int )m_arrBegin[i] == ( int )m_arrEnd[i] )
                    str += ( ( int )m_arrBegin[i] ).ToString();
                else
                {
                    nValue = ( int )m_arrBegin[i];
                    str += nValue.ToString() + "-" + ( ( int )m_arrEnd[i] ).ToString();
                }

                if( i != m_arrBegin.Count - 1 )
                    str += ",";
            }
            return str;			
        }

        #endregion METHODS
    }

    #region DataSeriesSubsetEnumerator

    [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
    public class DataSeriesSubsetEnumerator : IEnumerator
    {
        public DataSeriesSubsetEnumerator( DataSeriesSubset subset )
        {
            m_Subset = subset;
            Reset();
        }

        public bool MoveNext()
        {
            if( m_nRangeIndex == -1 )
            {
                if( m_Subset.m_arrBegin.Count == 0 )
                    return false;

                m_nRangeIndex = 0;
                m_nIndex = (int)m_Subset.m_arrBegin[0];

                return true;
            }

            if( m_nIndex + 1 > (int)m_Subset.m_arrEnd[ m_nRangeIndex ] )
            {
                if( m_nRangeIndex + 1 > m_Subset.m_arrBegin.Count - 1 )
                    return false;

                ++m_nRangeIndex;
                m_nIndex = (int)m_Subset.m_arrBegin[m_nRangeIndex];
            }
            else
                ++m_nIndex;
                            
            return true;
        }

        public void Reset()
        {
            m_nIndex = -1;
            m_nRangeIndex = -1;
        }

        public object Current
        {
            get
            {   return m_nIndex; }            
        }	

        int m_nIndex;
        int m_nRangeIndex;

        DataSeriesSubset m_Subset;
    }

    #endregion DataSeriesSubsetEnumerator
}
