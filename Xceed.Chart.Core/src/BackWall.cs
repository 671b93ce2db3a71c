using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
    [ ClassInterface( ClassInterfaceType.AutoDual )]
    [Serializable]
	public class  BackWall: VerticalWall
    {
    #region Construction

		[EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )] 
		public BackWall()
		{
	        // Initialize type
            m_Type = ChartWallType.Back;
		}

    #endregion Construction

    #region Painting - Scene2D rendering methods

		// Renders a scene in 2D
		internal void Render2D( SceneGDI scene )
		{
            RectangleF   rect = scene.MapNormRectPoints( m_Chart.m_fBeginX, m_Chart.m_fBeginY,
														m_Chart.m_fEndX, m_Chart.m_fEndY );

			// Draw WallRect
			if ( m_bVisible )
			{
				scene.SetEventSink( m_Interactivity, 0 );
				scene.ActivateFillEffect( m_FillEffect );
				scene.ActivateLineProperties( null, 0 );
				scene.Rectangle.m_Rect = rect;
				scene.Rectangle.Render();

				// Draw stripes
				RenderHorizontalStripes2D( scene );
				RenderVerticalStripes2D ( scene );
			}
			RenderVerticalGridLines2D  ( scene, false );
			RenderHorizontalGridLines2D( scene, false );
			RenderVerticalGridLines2D  ( scene, true  );
			RenderHorizontalGridLines2D( scene, true  );

			if ( m_bVisible )
			{
				scene.ActivateFillEffect( null );
				scene.ActivateLineProperties( m_Border, 0 );
				scene.Rectangle.m_Rect = rect;
				scene.Rectangle.Render();
			}
		}

        // Draws all wall borders on the wall plane
		internal override void RenderLines( SceneGL scene, ref WallsRenderInfo w )
		{
		    // Draw borders if available
			RenderWallBorders( scene, ref w );

			// Draw Grid Lines
			// Note: do not remove/reorder the next lines, thanks!
			//       some 3d cards really don't like this particular
			//       order (Radeon 8500), you might get the horizontal
			//       gridlines to become on top of the vertical ones...
			RenderHorizontalGridLines( scene, ref w, true  );
			RenderHorizontalGridLines( scene, ref w, false );
			RenderVerticalGridLines  ( scene, ref w, true  );
			RenderVerticalGridLines  ( scene, ref w, false );
		}

        // Draws the wall body
		internal override void RenderPolygons( SceneGL scene, RenderPass rm )
		{
			if ( m_bVisible )
			{
				RenderWallBody     ( scene );
				RenderHorizontalStripes( scene );
				RenderVerticalStripes  ( scene );
			}
		}

		// Renders the shadow in 2D
		internal void RenderShadow2D( SceneGDI scene )
		{
			if ( m_Shadow.Type != ShadowType.None && m_bVisible )
			{
				scene.Rectangle.m_Rect = scene.MapNormRectPoints( m_Chart.m_fBeginX, m_Chart.m_fBeginY,
																  m_Chart.m_fEndX, m_Chart.m_fEndY );
				scene.ActivateShadow( m_Shadow );
				scene.Rectangle.RenderShadow();
				scene.ActivateShadow( null );
			}
		}

		// Renders the wall body
		private void RenderWallBody( SceneGL scene )
		{
            if( !scene.CanRenderFE( m_FillEffect ) )
                return;

		    scene.ActivateFillEffect ( m_FillEffect );
            scene.SetEventSink( m_Interactivity, 0 );
            scene.PolygonOffsetNF( 1, 2 );

            GLQuad quad = scene.Quad;

            ChartWall left = m_Chart.Wall(ChartWallType.Left);
            ChartWall right = m_Chart.Wall(ChartWallType.Right);
            ChartWall floor = m_Chart.Wall(ChartWallType.Floor);

            float lwidth = left.GetVisibleWidth();
            float rwidth = right.GetVisibleWidth();
            float bwidth = floor.GetVisibleWidth();

            float x1 = m_Chart.m_fBeginX;
            float x4 = m_Chart.m_fEndX;
            float xo1 = m_Chart.m_fOuterBeginX;
            float xo4 = m_Chart.m_fOuterEndX;
            float y1 = m_Chart.m_fBeginY;
            float y3 = m_Chart.m_fEndY;
            float yo1 = m_Chart.m_fOuterBeginY;
            float z4 = m_Chart.m_fEndZ;
            float zo4 = m_Chart.m_fOuterEndZ;

            // The front side body (1234), always visible
			// Set the texture wrapping scheme
			SetFrontBackTextureFace( scene );

		    quad.v1.SetXYZ( x1, y1, z4 );
		    quad.v2.SetXYZ( x4, y1, z4 );
		    quad.v3.SetXYZ( x4, y3, z4 );
		    quad.v4.SetXYZ( x1, y3, z4 );
		    quad.Render();

            // The front-bottom side (12AB), if bottom wall is transparent
            if( bwidth>0 && floor.FillEffect.IsTransparent() ) 
            {
			    quad.v1.SetXYZ( x1, yo1, z4 );
			    quad.v2.SetXYZ( x4, yo1, z4 );
			    quad.v3.SetXYZ( x4, y1,  z4 );
			    quad.v4.SetXYZ( x1, y1,  z4 );
			    quad.Render();
            }
            
            // The front-left side (12DC), if left wall is transparent
            if( lwidth>0 && left.FillEffect.IsTransparent() ) 
            {
			    quad.v1.SetXYZ( xo1, y1, z4 );
			    quad.v2.SetXYZ( x1,  y1, z4 );
			    quad.v3.SetXYZ( x1,  y3, z4 );
			    quad.v4.SetXYZ( xo1, y3, z4 );
			    quad.Render();

                // The front-bottom-left side (12AD), if there is a floor
                if( bwidth>0 )
                {
				    quad.v1.SetXYZ( xo1, yo1, z4 );
				    quad.v2.SetXYZ( x1,  yo1, z4 );
				    quad.v3.SetXYZ( x1,  y1,  z4 );
				    quad.v4.SetXYZ( xo1, y1,  z4 );
				    quad.Render();
                }
            }
            
            // The front-right side (43EF), if right wall is transparent
            if( rwidth>0 && right.FillEffect.IsTransparent() ) 
            {
			    quad.v1.SetXYZ( x4,  y1, z4 );
			    quad.v2.SetXYZ( xo4, y1, z4 );
			    quad.v3.SetXYZ( xo4, y3, z4 );
			    quad.v4.SetXYZ( x4,  y3, z4 );
			    quad.Render();

                // The front-bottom-right side (43EB), if there is a floor
                if( bwidth>0 )
                {
				    quad.v1.SetXYZ( x4,  yo1, z4 );
				    quad.v2.SetXYZ( xo4, yo1, z4 );
				    quad.v3.SetXYZ( xo4, y1,  z4 );
				    quad.v4.SetXYZ( x4,  y1,  z4 );
				    quad.Render();
                }
            }

			if( m_fWidth>0 || !m_FillEffect.IsTransparent() )
			{
                // The back side, visible only if the wall width
				// is greater than 0 or the wall is not transparent
			    quad.v1.SetXYZ( x4, y1, zo4 );
			    quad.v2.SetXYZ( x1, y1, zo4 );
			    quad.v3.SetXYZ( x1, y3, zo4 );
			    quad.v4.SetXYZ( x4, y3, zo4 );
			    quad.Render();

                // The back-bottom side
			    if( bwidth>0 )
			    {
				    quad.v1.SetXYZ( x4, yo1, zo4 );
				    quad.v2.SetXYZ( x1, yo1, zo4 );
				    quad.v3.SetXYZ( x1, y1,  zo4 );
				    quad.v4.SetXYZ( x4, y1,  zo4 );
				    quad.Render();
			    }

                // The back-left side
			    if( lwidth>0 )
			    {
				    quad.v1.SetXYZ( x1,  y1, zo4 );
				    quad.v2.SetXYZ( xo1, y1, zo4 );
				    quad.v3.SetXYZ( xo1, y3, zo4 );
				    quad.v4.SetXYZ( x1,  y3, zo4 );
				    quad.Render();

                    // The back-bottom-left side
				    if( bwidth>0 )
				    {
					    quad.v1.SetXYZ( x1,  yo1, zo4 );
					    quad.v2.SetXYZ( xo1, yo1, zo4 );
					    quad.v3.SetXYZ( xo1, y1,  zo4 );
					    quad.v4.SetXYZ( x1,  y1,  zo4 );
					    quad.Render();
				    }
			    }

                // The back-right side
			    if( rwidth>0 )
			    {
				    quad.v1.SetXYZ( xo4, y1, zo4 );
				    quad.v2.SetXYZ( x4,  y1, zo4 );
				    quad.v3.SetXYZ( x4,  y3, zo4 );
				    quad.v4.SetXYZ( xo4, y3, zo4 );
				    quad.Render();

                    // The back-bottom-right side
				    if( bwidth>0 )
				    {
					    quad.v1.SetXYZ( xo4, yo1, zo4 );
					    quad.v2.SetXYZ( x4,  yo1, zo4 );
					    quad.v3.SetXYZ( x4,  y1,  zo4 );
					    quad.v4.SetXYZ( xo4, y1,  zo4 );
					    quad.Render();
				    }
			    }
            }

			// If wall edge is visible, all 4 edges are rendered based on
			// two polygons
			if( m_fWidth>0.0f )
			{
				// Set the texture wrapping scheme
				SetTopBottomTextureFace( scene );

				// Top
				// ---
	            quad.v1.SetXYZ( xo1, y3, z4 );
	            quad.v2.SetXYZ( x1,  y3, z4 );
	            quad.v3.SetXYZ( x1,  y3, zo4 );
	            quad.v4.SetXYZ( xo1, y3, zo4 );
	            quad.Render();
                     
	            quad.v1.SetXYZ( x1, y3, z4 );
	            quad.v2.SetXYZ( x4, y3, z4 );
	            quad.v3.SetXYZ( x4, y3, zo4 );
	            quad.v4.SetXYZ( x1, y3, zo4 );
	            quad.Render();

	            quad.v1.SetXYZ( x4,  y3, z4 );
	            quad.v2.SetXYZ( xo4, y3, z4 );
	            quad.v3.SetXYZ( xo4, y3, zo4 );
	            quad.v4.SetXYZ( x4,  y3, zo4 );
	            quad.Render();

                // Bottom
                // ------
                quad.v1.SetXYZ( xo1, yo1, z4 );
                quad.v2.SetXYZ( xo1, yo1, zo4 );
                quad.v3.SetXYZ( x1,  yo1, zo4 );
                quad.v4.SetXYZ( x1,  yo1, z4 );
                quad.Render();
                     
                quad.v1.SetXYZ( x1, yo1, z4 );
                quad.v2.SetXYZ( x1, yo1, zo4 );
                quad.v3.SetXYZ( x4, yo1, zo4 );
                quad.v4.SetXYZ( x4, yo1, z4 );
                quad.Render();
                     
                quad.v1.SetXYZ( x4,  yo1, z4 );
                quad.v2.SetXYZ( x4,  yo1, zo4 );
                quad.v3.SetXYZ( xo4, yo1, zo4 );
                quad.v4.SetXYZ( xo4, yo1, z4 );
                quad.Render();

				// Set the texture wrapping scheme
				SetLeftRightTextureFace( scene );

                // Left - Right
                // ------------
                // P5NO
	            quad.v1.SetXYZ( xo1, yo1, zo4 );
	            quad.v2.SetXYZ( xo1, yo1, z4 );
	            quad.v3.SetXYZ( xo1,  y1, z4 );
	            quad.v4.SetXYZ( xo1,  y1, zo4 );
	            quad.Render();

                // N1QO
	            quad.v1.SetXYZ( xo1,  y1, zo4 );
	            quad.v2.SetXYZ( xo1,  y1, z4 );
	            quad.v3.SetXYZ( xo1,  y3, z4 );
	            quad.v4.SetXYZ( xo1,  y3, zo4 );
	            quad.Render();

                // O2RQ
	            quad.v1.SetXYZ( xo4, yo1, z4 );
	            quad.v2.SetXYZ( xo4, yo1, zo4 );
	            quad.v3.SetXYZ( xo4,  y1, zo4 );
	            quad.v4.SetXYZ( xo4,  y1, z4 );
	            quad.Render();

                // 2RQP
	            quad.v1.SetXYZ( xo4,  y1, z4 );
	            quad.v2.SetXYZ( xo4,  y1, zo4 );
	            quad.v3.SetXYZ( xo4,  y3, zo4 );
	            quad.v4.SetXYZ( xo4,  y3, z4 );
	            quad.Render();
			}
		}

    #endregion Painting - Scene2D rendering methods

    #region Painting - Scene3D rendering methods

		// Renders the wall borders
		private void RenderWallBorders( SceneGL scene, ref WallsRenderInfo w )
		{
			if ( m_bVisible && m_Border.CanRender() )
			{
				float lwidth = m_Chart.Wall(ChartWallType.Left).GetVisibleWidth();
				float rwidth = m_Chart.Wall(ChartWallType.Right).GetVisibleWidth();
				float bwidth = m_Chart.Wall(ChartWallType.Floor).GetVisibleWidth();

				scene.ActivateLineProperties( m_Border );
				scene.SetEventSink( m_Interactivity, 0 );

				GLLineArray la = scene.LineArray;

                // Draw front side wall border (1234), always visible
                w.x23y3z2.Draw( la );           // draw front top edge (34)

                if( lwidth>0 )
                {
                    w.x12y3z2.Draw( la );       // draw front left edge (21)
                    w.x12y1z2.Draw( la );       // draw front bottom-left edge (21)
                    w.y13x1z2.Draw( la );       // draw front-left bottom edge (14)
                }
                else
                {
                    w.y23x2z2.Draw( la );       // draw front left edge (23)
                    if( bwidth>0 )
                        w.y12x2z2.Draw( la );   // draw front left edge (21)
                }
                
                if( rwidth>0 )
                {
                    w.x34y3z2.Draw( la );       // draw front right edge (34)
                    w.x34y1z2.Draw( la );       // draw front bottom-right edge (34)
                    w.y13x4z2.Draw( la );       // draw front-right bottom edge (21)
                }
                else
                {
                    w.y23x3z2.Draw( la );       // draw front right edge (23)
                    if( bwidth>0 )
                        w.y12x3z2.Draw( la );   // draw front right edge (21)
                }

                if( bwidth>0 )
                    w.x23y1z2.Draw( la );       // draw front bottom side (12)
                else
                    w.x23y2z2.Draw( la );       // draw front top side (21)

				// Draw connecting edges...
				if( m_fWidth > 0 )
				{
                    // Draw left edge (top to down) (212A, 212C, 214B, 214D)
                    w.z12x1y1.Draw( la );
                    w.z12x1y3.Draw( la );

                    // Draw right edge (top to down) (234E, 234F, 231E, 231F)
                    w.z12x4y1.Draw( la );
                    w.z12x4y3.Draw( la );

                    // Draw bottom-right edge front (14G)
                    la.AddLine( w.x1, w.y1, w.z1, w.x4, w.y1, w.z1 );

                    // draw remaining edges
                    w.x14y3z1.Draw( la );       // top back side (1432)
                    w.y13x1z1.Draw( la );       // left back side (1423)
                    w.y13x4z1.Draw( la );       // right back side (2341)
                }
				la.RenderBorder();
			}
		}

    #endregion Painting - Scene3D rendering methods
    }
}
