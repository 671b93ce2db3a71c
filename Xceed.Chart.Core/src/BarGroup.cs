/*
 * Sorts the chart's bar series into clusters, each a StackGroup holding indices into the shared
 * SeriesCollection. Rebuild walks the bar series in collection order. A Clustered series opens a
 * new cluster, while Stacked and StackedPercent series join the last cluster and set its stack
 * mode. Rebuild also reports where a given series landed. Bar data points later read the cluster
 * count and each cluster's stack mode to lay out their bars.
 */
namespace Xceed.Chart.Core
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Collections;
    using Xceed.Chart.Utilities;

    [ClassInterface( ClassInterfaceType.AutoDual )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal class BarGroup: ICloneable
    {
     #region Data members

        /// <summary>
        /// Every entry is a StackGroup.
        /// </summary>
        public TypedArrayList m_arrClusters = new TypedArrayList( typeof( StackGroup ) );
        SeriesCollection m_ChartSeries;

     #endregion Data members

     #region Implementation

        private void AddClusterBar( int nBarIndex )
        {
            StackGroup stack = new StackGroup();
            // The group's series collection is passed on so the stack can turn stored indices back
            // into series.
            stack.m_ChartSeries = m_ChartSeries;
            stack.AddSeries( nBarIndex );
            m_arrClusters.Add( stack );
        }

        private void AddStackBar( int nBarIndex )
        {
            // Expects an earlier series to have opened a cluster; on an empty list the index -1 is
            // out of range. The stack mode is taken from the last series added, so mixed Stacked
            // and StackedPercent series in one cluster end up with the later mode.
            StackGroup stack = (StackGroup) m_arrClusters[m_arrClusters.Count - 1];
            stack.m_arrSeries.Add( nBarIndex );
            stack.m_StackMode = StackMode.Stack;
        }

        private void AddStackPercentBar( int nBarIndex )
        {
            StackGroup stack = (StackGroup) m_arrClusters[m_arrClusters.Count - 1];
            stack.m_arrSeries.Add( nBarIndex );
            stack.m_StackMode = StackMode.StackPercent;
        }

     #endregion Implementation

     #region Public Methods

        public object Clone()
        {
            ReflectorReplicator rr = new ReflectorReplicator();
            return( (BarGroup) rr.Replicate( this ) );
        }

        internal bool GetBarClusterAndIndex( BarSeries bar, ref int nBarCluster, ref int nBarIndexInCluster )
        {
            for( int nCluster=0; nCluster<m_arrClusters.Count; nCluster++ ) 
            {
                StackGroup stack = (StackGroup) m_arrClusters[nCluster];

                // Matching is by reference and the first hit wins; when nothing matches, the ref
                // arguments are left unchanged and the result is false.
                for( int nIndex=0; nIndex<stack.m_arrSeries.Count; nIndex++ )
                {
                    BarSeries b = (BarSeries) ((Series) m_ChartSeries[(int) stack.m_arrSeries[nIndex]]);
                    if( bar == b ) 
                    {
                        nBarCluster = nCluster;
                        nBarIndexInCluster = nIndex;
                        return( true );
                    }
                }
            }

            return( false );
        }

        internal int GetClusterCount()
        {
            return( m_arrClusters.Count );
        }

        internal StackMode GetClusterStackMode( int nCluster )
        {
            return( ((StackGroup) m_arrClusters[nCluster]).m_StackMode );
        }

        /// <summary>
        /// Checks whether any series in this <c>BarGroup</c> is visible.
        /// </summary>
        /// <returns>
        /// <c>true</c> if at least one series is visible, otherwise <c>false</c>.
        /// </returns>
        internal bool IsGroupVisible()
        {
            foreach( StackGroup stack in m_arrClusters )
            {
                for( int n=0; n<stack.m_arrSeries.Count; n++ )
                {
                    // Stack entries are stored as indices into m_ChartSeries, so they are resolved
                    // back to series here.
                    SeriesBase sb = (SeriesBase)m_ChartSeries[(int) (stack.m_arrSeries[n])];
                    if( sb.m_bVisible )
                        return( true );
                }
            }

            return( false );
        }

        internal void Rebuild( Series series, SeriesCollection seriesCol, ref int nBarCluster, ref int nBarIndexInCluster )
        {
            // This must be assigned before any cluster is created, because AddClusterBar copies it
            // into each new StackGroup.
            m_ChartSeries = seriesCol;

            bool bFound = false;

            RemoveAll();

            // Repartite the bars in arrays with bars in the same cluster
            for( int nBarSeries=seriesCol.GetFirstFromType( SeriesType.Bar ); 
                    nBarSeries!=-1;
                        nBarSeries=seriesCol.GetNextFromType( SeriesType.Bar, nBarSeries ) )
            {
                BarSeries nextBarSeries = (BarSeries)((Series)seriesCol[nBarSeries]);

                switch( nextBarSeries.MultiBarMode )
                {
                    case MultiBarMode.Series:
                        // is this not the first series? (if so, drop it!)
                        if( bFound )
                            return;
                        RemoveAll();
                        AddClusterBar( nBarSeries );
                        break;

                    case MultiBarMode.Clustered:
                        AddClusterBar( nBarSeries );
                        break;

                    case MultiBarMode.Stacked:
                        AddStackBar( nBarSeries );
                        break;

                    case MultiBarMode.StackedPercent:
                        AddStackPercentBar( nBarSeries );
                        break;
                }

                // Save the position of the current series
                if( bFound == false && (nextBarSeries == (BarSeries)series) )
                {
                    nBarCluster = m_arrClusters.Count - 1;
                    nBarIndexInCluster = ((StackGroup) m_arrClusters[m_arrClusters.Count - 1]).m_arrSeries.Count - 1;
                    bFound = true;
                }
            }
        }

		internal void RemoveAll()
		{
			m_arrClusters.Clear();
		}

     #endregion Public Methods
    }
}
