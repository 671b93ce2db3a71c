using System;
using System.ComponentModel;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Represents a data point in a PieSeries instance for graphical display.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	[ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	internal class PieDataPoint : Xceed.Chart.Core.DataPoint
	{
		#region Member Variables
		[NonSerialized]
		protected PieSeries		m_PieSeries;

		public bool					m_bNeedDraw;				//  knows if we need to draw the surface, the line,...
		public Vector				m_vecCenter;
		public double				m_dDetachment;				//  The distance between the middle point of the circle and the center of the slice
		public float				m_fBeginAngle;				//  The starting angle which is useful to find the angle position of the DataPoint
		public float				m_fEndAngle;				//  The ending angle
		public float				m_fMiddleAngle;				//  The bissectrice angle between Begin and End
		#endregion Member Variables

		public override void Calculate()
		{
			m_dCurValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );

			m_dCurValue = Math.Abs( m_dCurValue );

			if ( m_nIndex < m_PieSeries.m_Detachments.Count ) 
			{
				m_dDetachment = CommonFunctions.ToDouble( m_PieSeries.m_Detachments.GetValueForIndex( m_nIndex ) );
			}
			else
			{
				m_dDetachment = 0;
			}

			m_bNeedDraw = m_dCurValue != 0;
	  
			//  We get the Values of this PieSeries and all of the previous Values
			double	dBeginValue = GetPieBeginValue( m_nIndex );

			//  We calculate here the Begin and End angle of this DataPoint
			m_fBeginAngle = (float) ( m_PieSeries.m_nBeginAngle + ( m_PieSeries.m_nTotalAngle * dBeginValue / m_PieSeries.m_dTotal ) );
			double	dCurAngle = ( m_PieSeries.m_nTotalAngle * m_dCurValue / m_PieSeries.m_dTotal );
			m_fEndAngle = m_fBeginAngle + (float) dCurAngle;

			//  We calculate here the Middle Angle and the Vector for the Center of the slice
			m_fMiddleAngle = ( m_fBeginAngle + m_fEndAngle ) / 2;
			while ( m_fMiddleAngle > 360 )
			{
				m_fMiddleAngle -= 360;
			}

			double	dMidAngleRadian = m_fMiddleAngle * Math.PI / 180;
			m_vecCenter.x = (float) ( Math.Cos( dMidAngleRadian ) * m_dDetachment );
			m_vecCenter.y = (float) ( Math.Sin( dMidAngleRadian ) * m_dDetachment );

			//  We use the middle angle in order to find the 3D point of the DataPoint
			//  for the position of the Line if needed
			m_fXBegin = m_fXEnd = m_vecCenter.x + m_PieSeries.m_fRadius * (float) Math.Cos( dMidAngleRadian );
			m_fYBegin = m_fYEnd = m_vecCenter.y + m_PieSeries.m_fRadius * (float) Math.Sin( dMidAngleRadian );

			m_fZBegin = m_vecCenter.z - m_PieSeries.m_fDepth / 2;
			m_fZEnd = m_vecCenter.z + m_PieSeries.m_fDepth / 2;

			DetermineInteractivity();
		}

		internal override bool CanProduceValidValues()
		{
			if( base.CanProduceValidValues() == false )
				return false;

			return m_nIndex >= m_PieSeries.m_Detachments.Count || m_PieSeries.Detachments.GetValueForIndex( m_nIndex ) != DBNull.Value;
		}

		internal override bool CanRenderDataLabel()
		{
			return true;
		}

		internal override void CheckForEmptyDP()
		{
			m_bIsEmptyDP = m_Values[ m_nIndex ] == DBNull.Value;

			if( m_nIndex < m_PieSeries.m_Detachments.Count )
			{
				m_bIsEmptyDP = m_bIsEmptyDP || m_PieSeries.Detachments[ m_nIndex ] == DBNull.Value;
			}
		}

		public override void DetermineFillAppearance()
		{
			if ( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
				m_FillEffect = m_PieSeries.m_PieFillEffect;
			else
				base.DetermineFillAppearance();
		}

		public override void DetermineLineAppearance()
		{
			if ( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
				m_LineProps = m_PieSeries.m_PieBorder;
			else
				base.DetermineLineAppearance();
		}

		//  We get the begin point for the Arrow
		public Vector GetArrowBeginPoint()
		{
			Vector vecPoint = m_vecCenter;

			double	dMidAngleRadian = m_fMiddleAngle * Math.PI / 180;

			vecPoint.x += (float) ( m_PieSeries.m_fRadius * Math.Cos( dMidAngleRadian ) );
			vecPoint.y += (float) ( m_PieSeries.m_fRadius * Math.Sin( dMidAngleRadian ) );

			return vecPoint;
		}

		//  We get the end point for the Arrow
		public Vector GetArrowEndPoint()
		{
			Vector vecPoint = GetArrowBeginPoint();
			
			double	dMidAngleRadian = m_fMiddleAngle * Math.PI / 180;

			vecPoint.x += (float) ( m_PieSeries.m_DataLabels.m_fArrowLength * Math.Cos( dMidAngleRadian ) );
			vecPoint.y += (float) ( m_PieSeries.m_DataLabels.m_fArrowLength * Math.Sin( dMidAngleRadian ) );

			return vecPoint;
		}

		//  Used for the Inside_End text position
		//  The center point is at the middle of the slice.
		public Vector GetCenterPoint()
		{
			Vector vecPoint = new Vector();
			float fTempRadius = 0;

			switch ( m_PieSeries.m_PieStyle )
			{
				case PieStyle.Pie:
				case PieStyle.SmoothEdgePie:
					fTempRadius = m_PieSeries.m_fRadius / 2;
					break;

				case PieStyle.Torus:
					fTempRadius = m_PieSeries.GetTorusRadius1();
					break;
			}

			vecPoint = m_vecCenter;
		  
			double	dMidAngleRadian = m_fMiddleAngle * Math.PI / 180;

			vecPoint.x += (float) ( fTempRadius * Math.Cos( dMidAngleRadian ) );
			vecPoint.y += (float) ( fTempRadius * Math.Sin( dMidAngleRadian ) );

			return vecPoint;
		}

		//  Since the DataPoint is in 3D space, depending on the angle of the DataPoint, we might have to consider
		//  the decal (positive or negative) of the Center point of the DataPoint.
		public double GetDetachmentAbsX()
		{
			double dMidAngleRadian = m_fMiddleAngle * Math.PI / 180;
		  
			return Math.Abs( m_dDetachment * Math.Cos( dMidAngleRadian ) );
		}

		public double GetPieBeginValue( int nCat )
		{
			double dRes = 0;

			int nStart = ( m_PieSeries.m_bClockwiseDirection ? nCat + 1 : 0 );
			int nEnd   = ( m_PieSeries.m_bClockwiseDirection ? m_Values.Count : nCat );

			for ( int i = nStart; i < nEnd; i++ )
			{
				object value = m_Values.GetValueForIndex( i );
				if( value != DBNull.Value )
				{
					dRes += Math.Abs( CommonFunctions.ToDouble( value ) );
				}
			}
			return dRes;
		}

		//  We get the Position of the middle point of the base on an arrow where the label
		//  might be written. Note that it depends whether or not the DataPoint is on the Right of the Chart.
		//
		//            Begin
		// -------------__
		//			   |-  <= Base
		//			End
		public Vector GetSpiderPoint()
		{
			Vector vecPoint = GetArrowEndPoint();

			float fTempArrowLength = m_PieSeries.m_fRadius + m_PieSeries.m_DataLabels.m_fArrowLength;

			fTempArrowLength += (float) ( m_PieSeries.m_dMaxXDetachment );

			if ( m_fMiddleAngle > 90 && m_fMiddleAngle <= 270 )
			{
				vecPoint.x = m_vecCenter.x - fTempArrowLength;
			}
			else
			{
				vecPoint.x = m_vecCenter.x + fTempArrowLength;
			}
			return vecPoint;
		}

		public Vector GetTextPoint()
		{
			Vector vecPoint = new Vector();
			switch( m_PieSeries.m_LabelMode )
			{
				case PieLabelMode.Center:
					return GetCenterPoint();

				case PieLabelMode.Rim:
					vecPoint = GetArrowEndPoint();
					if ( m_fMiddleAngle > 90 && m_fMiddleAngle <= 270 )
					{
						vecPoint.x += -m_PieSeries.DataLabels.ArrowPointerLength;
					}
					else
					{
						vecPoint.x += m_PieSeries.DataLabels.ArrowPointerLength;
					}
					break;

				case PieLabelMode.Spider:
					vecPoint = GetSpiderPoint();
					if ( m_fMiddleAngle > 90 && m_fMiddleAngle <= 270 )
					{
						vecPoint.x += -m_PieSeries.DataLabels.ArrowPointerLength;
					}
					else
					{
						vecPoint.x += m_PieSeries.DataLabels.ArrowPointerLength;
					}
					break;
			}
			return vecPoint;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void UpdateBackpointers( Xceed.Chart.Utilities.IRebindableParent parent )
		{
 			base.UpdateBackpointers ( parent );

			m_PieSeries = (PieSeries)m_Series;
		}
	}
}
