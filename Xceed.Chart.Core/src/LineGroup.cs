namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Runtime.InteropServices;

	using Xceed.Chart.Utilities;

	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	internal class LineGroup : ICloneable
	{
		#region Data Members

		public StackGroup m_StackGroup = new StackGroup();

		#endregion

		#region Public Methods

		public object Clone()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			return ( (LineGroup) replicator.Replicate( this ));
		} // Clone() 

		// Returns TRUE if the group contains at least one visible series otherwise FALSE.
		public bool IsGroupVisible()
		{
			for ( int i=0; i<m_StackGroup.m_arrSeries.Count; i++ )
			{
				// Ensure visibility..
				SeriesBase Sb = (SeriesBase)m_StackGroup.m_ChartSeries[ ((int)(m_StackGroup.m_arrSeries[ i ])) ];
				if ( Sb.m_bVisible )
					return ( true );
			}
			return( false );
		}

		public void Rebuild( Series series, SeriesCollection arrSeries, ref int nLineIndexInGroup )
		{
			this.m_StackGroup.m_ChartSeries = arrSeries;
			bool bNextOverlapedFound  = false;
			
			this.RemoveAll();

			// Iterate thru the serieses and filter out the serieses from certain line type
			for ( int i = arrSeries.GetFirstFromType( SeriesType.Line ); i != -1; i = arrSeries.GetNextFromType( SeriesType.Line, i ) )
			{
				LineSeries currLineSeries = (LineSeries)arrSeries[ i ];
 
				switch ( currLineSeries.MultiLineMode )
				{
					case ( MultiLineMode.Series ):	// Groups only Series that preceded this particular serie
						if ( bNextOverlapedFound )
							return;	// We found the next 'serie' group

						RemoveAll(); // We found the fist block
						AddOverlapedLine( i );
						break;
					case ( MultiLineMode.Overlaped ):
						AddOverlapedLine( i );
						break;
					case ( MultiLineMode.Stacked ):
						AddStackedLine( i );
						break;
					case ( MultiLineMode.StackedPercent ):
						AddStackedPercentLine( i );
						break;
				}

				// Calculate the line index in the group for the current line
				if ( !bNextOverlapedFound && ( currLineSeries == series ) )
				{
					nLineIndexInGroup = m_StackGroup.m_arrSeries.Count -1;
					bNextOverlapedFound = true;
				}
			}
		}


		// Removes all indexes
		public void RemoveAll()
		{
			this.m_StackGroup.m_arrSeries.Clear(); 
			this.m_StackGroup.m_StackMode = StackMode.None;
		}

		#endregion

		#region Internal functions

		private void AddOverlapedLine( int nLineIndex )
		{
			this.m_StackGroup.m_arrSeries.Add( nLineIndex ); 
			this.m_StackGroup.m_StackMode = StackMode.None;
		}

		private void AddStackedLine( int nLineIndex )
		{
			this.m_StackGroup.m_arrSeries.Add( nLineIndex ); 
			this.m_StackGroup.m_StackMode = StackMode.Stack;
		}

		private void AddStackedPercentLine( int nLineIndex )
		{
			this.m_StackGroup.m_arrSeries.Add( nLineIndex ); 
			this.m_StackGroup.m_StackMode = StackMode.StackPercent;
		}

		#endregion
	}
}
