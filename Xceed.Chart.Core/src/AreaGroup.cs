/*
 * Groups the chart's area series into one StackGroup holding their chart indices and a shared
 * stack mode. Rebuild scans area series in chart order: a Series-mode series clears the group and
 * starts over, and stacked ones append. The scan stops at the first Series-mode series met after
 * the target series, so the group holds the target's run. Each add overwrites the stack mode, so
 * the mode ends as that of the last series added.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;
using Xceed.Chart.Utilities;
using Xceed.Chart.Core;
using System.Windows.Forms;




namespace Xceed.Chart.Core
{
  [EditorBrowsable( EditorBrowsableState.Never )]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  internal class AreaGroup : ICloneable
  {
    public object Clone()
    {
      ReflectorReplicator replicator = new ReflectorReplicator();

      return (AreaGroup)replicator.Replicate( this );
    }

    private void AddSeriesArea( int nAreaIndex )
    {
      m_StackGroup.m_arrSeries.Add( nAreaIndex );
      // The mode set by the latest add wins over earlier ones.
      m_StackGroup.m_StackMode = StackMode.None;
    }

    private void AddStackedArea( int nAreaIndex )
    {
      m_StackGroup.m_arrSeries.Add( nAreaIndex );
      m_StackGroup.m_StackMode = StackMode.Stack;
    }

    private void AddStackedPercentArea( int nAreaIndex )
    {
      m_StackGroup.m_arrSeries.Add( nAreaIndex );
      m_StackGroup.m_StackMode = StackMode.StackPercent;
    }

    /// <summary>
    /// Returns true if any member is visible; an empty group gives false.
    /// </summary>
    public bool IsGroupVisible()
    {
      SeriesBase series;

      for ( int i = 0; i < m_StackGroup.m_arrSeries.Count; i++ )
      {
        series = m_StackGroup.m_ChartSeries[(int)( m_StackGroup.m_arrSeries[i] )];

        if ( series.m_bVisible == true )
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// E.g. A and B Stacked with B the target, then C in Series mode, yields {A, B} with index 1
    /// and Stack mode. If the target is never met, nAreaIndexInGroup is left unchanged.
    /// </summary>
    public void Rebuild( Series series, SeriesCollection arrSeries, ref int nAreaIndexInGroup )
    {
      m_StackGroup.m_ChartSeries = arrSeries;

      bool bFound = false;
      bool bFirstTime = true;
      int nSeriesIndex;

      RemoveAll();

      nSeriesIndex = arrSeries.GetFirstFromType( SeriesType.Area );

      while ( nSeriesIndex != -1 )
      {
        AreaSeries areaSeries = (AreaSeries)arrSeries[nSeriesIndex];

        switch ( areaSeries.MultiAreaMode )
        {
          case MultiAreaMode.Series:
            // Once the target is in the group, a new Series-mode series ends its run.
            if ( ( bFound == true ) && ( bFirstTime == false ) )
              return;

            RemoveAll();

            AddSeriesArea( nSeriesIndex );
            break;

          case MultiAreaMode.Stacked:
            AddStackedArea( nSeriesIndex );
            break;

          case MultiAreaMode.StackedPercent:
            AddStackedPercentArea( nSeriesIndex );
            break;
        }

        // Records the target's position within the group at the moment it is added.
        if ( ( bFound == false ) && ( (Series)( areaSeries ) == series ) )
        {
          nAreaIndexInGroup = m_StackGroup.m_arrSeries.Count - 1;
          bFound = true;
        }
        nSeriesIndex = arrSeries.GetNextFromType( SeriesType.Area, nSeriesIndex );

        bFirstTime = false;
      }
    }

    public void RemoveAll()
    {
      m_StackGroup.m_arrSeries.Clear();
      m_StackGroup.m_StackMode = StackMode.None;
    }

    public StackGroup m_StackGroup = new StackGroup();
  }
}
