/*
 * Draws the left wall of a 3D chart. RenderPolygons fills the wall body and its stripes only when
 * the wall is visible. RenderLines draws the border edges first, then horizontal and vertical grid
 * lines. The body is an inner face at the chart's begin X. When the wall has thickness, it also
 * has an outer face at the outer begin X and caps joining the two faces. Which extra faces and
 * edges appear depends on the floor's visible width, the visibility and fill transparency of the
 * front and back walls, and this wall's own width.
 */
namespace Xceed.Chart.Core
{
  using	System;
  using System.Drawing.Drawing2D;
  using System.Runtime.InteropServices;
  using System.ComponentModel;
  using System.Drawing.Design;

  using Xceed.Chart.GraphicsCore;
  using Xceed.Chart.GraphicsGL;
	
	[ Serializable() ]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [EditorBrowsable(EditorBrowsableState.Never)]
	public class LeftWall : VerticalWall
	{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public LeftWall() : base()
		{
			this.m_Type = ChartWallType.Left;	
		}

    internal override void RenderLines( SceneGL scene, ref WallsRenderInfo w )
    {
      RenderWallBorders( scene, ref w );
      RenderHorizontalGridLines( scene, ref w, true );
      RenderHorizontalGridLines( scene, ref w, false );
      RenderVerticalGridLines( scene, ref w, true );
      RenderVerticalGridLines( scene, ref w, false );
    }
    internal override void RenderPolygons( SceneGL scene, RenderPass rm )
    {
      if( m_bVisible ) 
      {
        RenderWallBody( scene );
        RenderHorizontalStripes( scene );
        RenderVerticalStripes( scene );
      }      
    }

    #region Rendering

    /// <summary>
    /// Each group of faces is preceded by a texture-face call for its orientation. Here z0 is the
    /// chart's end Z and z1 its begin Z, so the inner face spans the full depth between y0 and y1.
    /// </summary>
    private void RenderWallBody( SceneGL scene )
    {
      if( scene.CanRenderFE( m_FillEffect ) )
      {
        GLQuad quad = scene.Quad;
        scene.ActivateFillEffect( m_FillEffect );        
        scene.PolygonOffsetNF(1.0f,2.0f);
        scene.SetEventSink( m_Interactivity, 0 );

        ChartWall backWall = m_Chart.Wall( ChartWallType.Back );
        ChartWall frontWall = m_Chart.Wall( ChartWallType.Front );
        ChartWall floorWall = m_Chart.Wall( ChartWallType.Floor );
        float fFloorWidth = floorWall.GetVisibleWidth();

        float x = m_Chart.m_fBeginX;
        float xOuter = m_Chart.m_fOuterBeginX;
        float y0 = m_Chart.m_fBeginY;
        float y1 = m_Chart.m_fEndY;
        float yOuter = m_Chart.m_fOuterBeginY;
        float z0 = m_Chart.m_fEndZ;
        float z1 = m_Chart.m_fBeginZ;

        SetLeftRightTextureFace( scene );

        quad.v1.SetXYZ( x, y0, z1 );
        quad.v2.SetXYZ( x, y0, z0 );
        quad.v3.SetXYZ( x, y1, z0 );
        quad.v4.SetXYZ( x, y1, z1 );
        quad.Render();

        // When the floor has width and a transparent fill, the inner face is extended down from y0
        // to the outer Y, filling the strip beside the floor.
        if( fFloorWidth > 0 && floorWall.FillEffect.IsTransparent() )
        {
          quad.v1.SetXYZ( x, yOuter, z1 );
          quad.v2.SetXYZ( x, yOuter, z0 );
          quad.v3.SetXYZ( x, y0, z0 );
          quad.v4.SetXYZ( x, y0, z1 );
          quad.Render();
        }
        // Outer face, with its vertices in the opposite winding to the inner face, plus its strip
        // down to the outer Y.
        if( m_fWidth > 0 || !m_FillEffect.IsTransparent() )
        {
          quad.v1.SetXYZ( xOuter, y0, z0 );
          quad.v2.SetXYZ( xOuter, y0, z1 );
          quad.v3.SetXYZ( xOuter, y1, z1 );
          quad.v4.SetXYZ( xOuter, y1, z0 );
          quad.Render();

          quad.v1.SetXYZ( xOuter, yOuter, z0 );
          quad.v2.SetXYZ( xOuter, yOuter, z1 );
          quad.v3.SetXYZ( xOuter, y0, z1 );
          quad.v4.SetXYZ( xOuter, y0, z0 );
          quad.Render();
        }

        // Top and bottom caps between x and xOuter exist only when the wall has width.
        if( m_fWidth > 0 )
        {
          SetTopBottomTextureFace( scene );
          
          quad.v1.SetXYZ( xOuter, y1, z1 );
          quad.v2.SetXYZ( x, y1, z1 );      
          quad.v3.SetXYZ( x, y1, z0 );     
          quad.v4.SetXYZ( xOuter, y1, z0 );
          quad.Render();

          quad.v1.SetXYZ( x, yOuter, z1 );
          quad.v2.SetXYZ( xOuter, yOuter, z1 );
          quad.v3.SetXYZ( xOuter, yOuter, z0 );
          quad.v4.SetXYZ( x, yOuter, z0 );
          quad.Render();

          SetFrontBackTextureFace( scene );

          // The end face at begin Z is drawn only where the front wall is hidden or has a
          // transparent fill; the back-wall test below does the same at end Z.
          if( !frontWall.m_bVisible || frontWall.FillEffect.IsTransparent() )
          {
            quad.v1.SetXYZ( xOuter, y0, z1 );
            quad.v2.SetXYZ( x, y0, z1 );      
            quad.v3.SetXYZ( x, y1, z1 );     
            quad.v4.SetXYZ( xOuter, y1, z1 );
            quad.Render();

            if( fFloorWidth > 0 )
            { 
              quad.v1.SetXYZ( xOuter, yOuter, z1 );
              quad.v2.SetXYZ( x, yOuter, z1 );
              quad.v3.SetXYZ( x, y0, z1 );     
              quad.v4.SetXYZ( xOuter, y0, z1 );
              quad.Render();
            }            
          }
          if( !backWall.m_bVisible || backWall.FillEffect.IsTransparent() )
          {
            quad.v1.SetXYZ( x, y0, z0 );
            quad.v2.SetXYZ( xOuter, y0, z0 );      
            quad.v3.SetXYZ( xOuter, y1, z0 );     
            quad.v4.SetXYZ( x, y1, z0 );
            quad.Render();

            if( fFloorWidth > 0 )
            {
              quad.v1.SetXYZ( x, yOuter, z0 );
              quad.v2.SetXYZ( xOuter, yOuter, z0 );
              quad.v3.SetXYZ( xOuter, y0, z0 );     
              quad.v4.SetXYZ( x, y0, z0 );
              quad.Render();
            }
          }
        }
      }
    }
    /// <summary>
    /// Draws the border from segments held in w. With a floor of visible width, the inner edges
    /// continue down to the outer level; otherwise a single bottom edge is drawn.
    /// </summary>
    private void RenderWallBorders( SceneGL scene, ref WallsRenderInfo w)
    {
      if( m_bVisible && m_Border.CanRender() )
      {
        float fFloorWidth = m_Chart.Wall( ChartWallType.Floor ).GetVisibleWidth();

        scene.ActivateLineProperties( m_Border );
        scene.SetEventSink( m_Interactivity, 0 );
        GLLineArray arr = scene.LineArray;

        w.z23x2y3.Draw( arr );
        w.y23x2z3.Draw( arr );
        w.y23x2z2.Draw( arr );
        if( fFloorWidth > 0 )
        {
          w.y12x2z2.Draw( arr );
          w.y12x2z3.Draw( arr );
          w.z23x2y1.Draw( arr );
        }
        else
          w.z23x2y2.Draw( arr );

        // The outer edges are drawn only when the wall has thickness.
        if( m_fWidth > 0 )
        {
          w.x12y3z2.Draw( arr );
          w.x12y3z3.Draw( arr );
          w.x12y1z2.Draw( arr );
          w.x12y1z3.Draw( arr );
          w.y13x1z2.Draw( arr );
          w.y13x1z3.Draw( arr );        
          w.z23x1y1.Draw( arr );
          w.z23x1y3.Draw( arr );        
        }
        // Renders the segments added to the line array by the Draw calls above.
        arr.RenderBorder();
      }
    }
    #endregion
	}
}
