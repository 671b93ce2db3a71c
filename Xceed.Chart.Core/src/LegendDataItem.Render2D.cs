namespace Xceed.Chart.Core
{
	using System;
	using System.Drawing;

	using Xceed.Chart.Graphics2D;
	using Xceed.Chart.Graphics2D.Shapes;

	public partial class LegendDataItem
	{
		/// <summary>
		/// Gets the left of the mark area of the item: at the right of the text when RightToLeft is
		/// Yes, at its left otherwise, as DrawText2D places the text.
		/// </summary>
		/// <returns>The left coordinate of the mark area.</returns>
		protected float GetMarkLeft2D()
		{
			if( m_rightToLeft == System.Windows.Forms.RightToLeft.Yes )
				return m_rcItem.Right - m_LegendData.m_nScaledInflateCellWidth/2 - m_LegendData.m_nScaledTextOffset - GetMarkWidth();

			return m_rcItem.Left + m_LegendData.m_nScaledInflateCellWidth/2 + m_LegendData.m_nScaledTextOffset;
		}

		/// <summary>
		/// Draws the line of the legend item.
		/// </summary>
		/// <param name="device">The device</param>
		protected void DrawLine2D( GraphicsDeviceGDI device )
		{
			if( m_LineProps.CanRender() )
			{
				float fLeft = GetMarkLeft2D();
				float fY = m_rcItem.Top + m_rcItem.Height/2;

				device.Line.v1 = new PointF( fLeft, fY );
				device.Line.v2 = new PointF( fLeft + GetMarkWidth(), fY );

				device.ActivateLineProperties( m_LineProps, 0 );
				device.Line.Render();
			}
		}

		/// <summary>
		/// Draws the mark that represents the legend item.
		/// </summary>
		/// <param name="device">The device</param>
		protected void DrawMark2D( GraphicsDeviceGDI device )
		{
			if( m_nMarkShape == LegendMarkShape.None )
				return;

			// the mark sits in the middle of the mark area (between the two halves of the line)
			float fSize = m_LegendData.m_nScaledMarkSize;
			float fHalf = fSize / 2;
			float fX = GetMarkLeft2D() + GetMarkWidth() / 2f;
			float fY = m_rcItem.Top + m_rcItem.Height/2;
			RectangleF rcMark = new RectangleF( fX - fHalf, fY - fHalf, fSize, fSize );

			device.ActivateFillEffect( m_MarkFillEffect );
			device.ActivateLineProperties( m_MarkLineProps, 0 );

			switch( m_nMarkShape )
			{
				case LegendMarkShape.Circle:
					device.Ellipse.m_Rect = rcMark;
					device.Ellipse.Render();
					return;

				case LegendMarkShape.Cross:
				case LegendMarkShape.DiagonalCross:
				{
					// crosses are drawn with the border only
					bool bDiagonal = m_nMarkShape == LegendMarkShape.DiagonalCross;

					device.ActivateFillEffect( null );
					device.Line.v1 = bDiagonal ? new PointF( rcMark.Left, rcMark.Top ) : new PointF( rcMark.Left, fY );
					device.Line.v2 = bDiagonal ? new PointF( rcMark.Right, rcMark.Bottom ) : new PointF( rcMark.Right, fY );
					device.Line.Render();
					device.Line.v1 = bDiagonal ? new PointF( rcMark.Left, rcMark.Bottom ) : new PointF( fX, rcMark.Top );
					device.Line.v2 = bDiagonal ? new PointF( rcMark.Right, rcMark.Top ) : new PointF( fX, rcMark.Bottom );
					device.Line.Render();
					return;
				}
			}

			PointF[] arrPoints;

			switch( m_nMarkShape )
			{
				case LegendMarkShape.Diamond:
					arrPoints = new PointF[] { new PointF( fX, rcMark.Top ), new PointF( rcMark.Right, fY ),
												 new PointF( fX, rcMark.Bottom ), new PointF( rcMark.Left, fY ) };
					break;

				case LegendMarkShape.Triangle:
					arrPoints = new PointF[] { new PointF( fX, rcMark.Top ), new PointF( rcMark.Right, rcMark.Bottom ),
												 new PointF( rcMark.Left, rcMark.Bottom ) };
					break;

				case LegendMarkShape.InvertedTriangle:
					arrPoints = new PointF[] { new PointF( rcMark.Left, rcMark.Top ), new PointF( rcMark.Right, rcMark.Top ),
												 new PointF( fX, rcMark.Bottom ) };
					break;

				case LegendMarkShape.Star:
				{
					// a five pointed star, with the border only
					device.ActivateFillEffect( null );
					arrPoints = new PointF[ 10 ];
					for( int i = 0; i < 10; i++ )
					{
						double dAngle = -Math.PI / 2 + i * Math.PI / 5;
						float fRadius = ( i % 2 == 0 ) ? fHalf : fHalf * 0.4f;
						arrPoints[ i ] = new PointF( fX + (float)( fRadius * Math.Cos( dAngle ) ), fY + (float)( fRadius * Math.Sin( dAngle ) ) );
					}
					break;
				}

				default:
					arrPoints = new PointF[] { new PointF( rcMark.Left, rcMark.Top ), new PointF( rcMark.Right, rcMark.Top ),
												 new PointF( rcMark.Right, rcMark.Bottom ), new PointF( rcMark.Left, rcMark.Bottom ) };
					break;
			}

			Polygon polygon = device.Polygon;
			polygon.m_arrPoints = arrPoints;
			polygon.SetRectFromPoints();
			polygon.Render();
		}

		/// <summary>
		/// Measures the item as it is drawn: its text, its mark and line, and the cell inflate.
		/// </summary>
		/// <param name="legendData">The LegendData associated with the item.</param>
		/// <returns>The size of the item.</returns>
		internal Size MeasureDataItem( LegendData legendData )
		{
			m_LegendData = legendData;

			Size szText = LegendComponent.MeasureString( legendData.TextProps, m_sText );
			Size szItem = new Size( szText.Width + legendData.m_nScaledInflateCellWidth,
				Math.Max( szText.Height, legendData.m_nScaledMarkSize ) + legendData.m_nScaledInflateCellHeight );

			if( HasMark() )
				szItem.Width += GetMarkWidth() + 2 * legendData.m_nScaledTextOffset;

			return szItem;
		}
	}
}
