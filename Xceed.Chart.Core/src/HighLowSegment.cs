/*
 * Chooses the fill and line styles for a high-low segment between two data points and stores them
 * in four fields. When either point is empty and the series' empty-point mode is
 * DifferentAppearance, both ends take the series' empty-point styles; otherwise each end keeps its
 * own point's styles.
 */
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
	internal class HighLowSegment : Segment
	{
		internal FillEffect m_CurDataPointFE;
		internal LineProperties m_CurDataPointLP;
		internal FillEffect m_NextDataPointFE;
		internal LineProperties m_NextDataPointLP;

		public override bool CanRender( SceneGL scene, RenderPass rp )
		{
			return true;
		}

		public override void DetermineAppearance( DataPoint cur, DataPoint next )
		{
			bool bUseNormalMode = true;
			if( ( cur.m_bIsEmptyDP == true ) || ( next.m_bIsEmptyDP == true ) )
			{
				switch( m_Series.EmptyDataPointsAppearance.Mode ) 
				{
					case EmptyDataPointsAppearanceMode.DifferentAppearance:
						bUseNormalMode = false;
						break;

					case EmptyDataPointsAppearanceMode.Normal:
						bUseNormalMode = true;
						break;

					// Marker mode leaves the flag true, so the points' own styles are kept.
					case EmptyDataPointsAppearanceMode.Marker:
					{

					}
					break;
				}	
			}

			if( bUseNormalMode == true )
			{
			    m_CurDataPointFE = cur.m_FillEffect;
			    m_CurDataPointLP = cur.m_LineProps;
			    m_NextDataPointFE = next.m_FillEffect;
			    m_NextDataPointLP = next.m_LineProps;
			}
			else
			{
			    // Both ends are overwritten, even when only one of the two points is empty.
			    m_NextDataPointFE = m_Series.EmptyDataPointsAppearance.m_FillEffect;
			    m_NextDataPointLP = m_Series.EmptyDataPointsAppearance.m_LineProps;
			    m_CurDataPointFE = m_Series.EmptyDataPointsAppearance.m_FillEffect;
			    m_CurDataPointLP = m_Series.EmptyDataPointsAppearance.m_LineProps;
			}
		}
	}
}
