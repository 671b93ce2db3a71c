/*
 * Draws the circular background of a polar chart: a filled ellipse, the polar axis's radial grid
 * lines, and a border. In OpenGL the work is split by pass, with the plane drawn in
 * ObjectReporting and DropShadow and the border and radial lines in PickReporting. GDI draws
 * everything in ObjectReporting: fill first, radial lines on top, border last. Size and angles
 * come from the chart's polar axis, which is looked up on every call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Utilities;


namespace Xceed.Chart.Core
{
	// PolarWall Class 
	[ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Serializable()]
	public class PolarWall : ChartWall
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PolarWall()
		{
			m_Type = ChartWallType.Polar;
			// The border starts with zero width.
			m_Border.Width = 0;
		}

		internal void Render( SceneGL scene, RenderPass rp )
		{
		  switch( rp )
		  {
      // Any other pass draws nothing.
      case RenderPass.ObjectReporting:
      case RenderPass.DropShadow:
        {
          RenderWallPlane(scene);
          break;
        }
      case RenderPass.PickReporting:
        {
          RenderWallBorder( scene );
          RenderRadialLines( scene );
          break;
        }
		  }
		}

		internal void Render2D( SceneGDI scene, RenderPass rp )
		{
			if( rp == RenderPass.ObjectReporting )
			{
				// The ellipse fills the chart's plot rectangle mapped to device coordinates. The
				// same rectangle is used for both the fill and the border.
				RectangleF newrect = scene.MapNormRectPoints( m_Chart.m_fBeginX, m_Chart.m_fBeginY, m_Chart.m_fEndX, m_Chart.m_fEndY );
				if ( m_bVisible )
				{
					scene.SetEventSink( m_Interactivity, 0 );
					((GraphicsDeviceGDI)scene).ActivateFillEffect( m_FillEffect );
					((GraphicsDeviceGDI)scene).ActivateLineProperties( null, 0 );
					((GraphicsDeviceGDI)scene).Ellipse.m_Rect = newrect;
					((GraphicsDeviceGDI)scene).Ellipse.Render();
				}

				// render the radial lines on top
				RenderRadialLines2D( scene );

				if ( m_bVisible )
				{ // render the border last by drawing an empty ellipse
					((GraphicsDeviceGDI)scene).ActivateFillEffect( null );
					((GraphicsDeviceGDI)scene).ActivateLineProperties( m_Border, 0 );
					((GraphicsDeviceGDI)scene).Ellipse.m_Rect = newrect;
					((GraphicsDeviceGDI)scene).Ellipse.Render();
				}
			}
		}

		protected void RenderRadialLines( SceneGL scene )
		{
			PolarAxis axis = (PolarAxis)(m_Chart.Axes.GetAxis( ( int ) StandardAxis.Polar )); 


			if ( axis.m_MajorLineProps.CanRender() )
			{
				scene.SetEventSink( axis.m_Interactivity, 0 );
				scene.ActivateLineProperties( axis.m_MajorLineProps );

				// Every radial line starts at the origin, and only its end point changes per
				// angle.
				scene.Line.v1.SetXYZ( 0, 0, 0) ;

				float fAngle = axis.m_fBeginAngle;
				// One line is drawn per step from the begin angle up to, but not including, begin
				// + 360. With begin 0 and step 30 this gives 0, 30, …, 330, which is 12 lines. The
				// loop ends only if m_fAngleStep is positive.
				while ( fAngle < ( axis.m_fBeginAngle + 360 ) )
				{
					scene.Line.v2 = axis.GetRadianEndVector( fAngle, 0 );
 					scene.Line.RenderBorder();

					fAngle += axis.m_fAngleStep;
				}
			}
		}

		protected void RenderRadialLines2D( SceneGDI scene )
		{
			PolarAxis axis = (PolarAxis)(m_Chart.Axes.GetAxis( ( int ) StandardAxis.Polar )); 

			if ( axis.m_MajorLineProps.CanRender() )
			{
				((GraphicsDeviceBase)scene).SetEventSink( axis.m_Interactivity, 0 );
				((GraphicsDeviceGDI)scene).ActivateLineProperties( axis.m_MajorLineProps, 0 );
				((GraphicsDeviceGDI)scene).Line.v1.X = 0;
				((GraphicsDeviceGDI)scene).Line.v1.Y = 0;

				float fAngle = axis.m_fBeginAngle;
				while ( fAngle < ( axis.m_fBeginAngle + 360 ) )
				{
					// The end point is computed in model space, then scaled to device coordinates.
					Vector tmp = axis.GetRadianEndVector( fAngle, 0 );
					((GraphicsDeviceGDI)scene).Line.v2.X = scene.ModelScaleX( tmp.x );
					((GraphicsDeviceGDI)scene).Line.v2.Y = scene.ModelScaleY( tmp.y );
					((GraphicsDeviceGDI)scene).Line.Render();

					fAngle += axis.m_fAngleStep;
				}
			}
		}

		protected void RenderWallBorder( SceneGL scene )
		{
			// With the default zero-width border, CanRender decides whether anything is drawn
			// here.
			if ( ( m_bVisible == false ) || !m_Border.CanRender() )
			{
				return;
			}

			PolarAxis polarAxis = (PolarAxis)( m_Chart.Axes.GetAxis( ( int ) StandardAxis.Polar ) );

			scene.SetEventSink( m_Interactivity, 0 );
			scene.ActivateLineProperties( m_Border );

			scene.Ellipse.Center.SetXYZ( 0, 0, 0 );
			// The ellipse is centered at the origin with twice the axis' X and Y radii, so the two
			// radii can differ.
			scene.Ellipse.Dimensions.SetXYZ( polarAxis.m_fXRadius * 2, polarAxis.m_fYRadius * 2, 0 );

			scene.Ellipse.RenderBorder();
		}


		protected void RenderWallPlane( SceneGL scene )
		{
			if( ( m_bVisible == false ) || !scene.CanRenderFE( m_FillEffect ) )
			{
				return;
			}

			PolarAxis polarAxis = (PolarAxis)(m_Chart.Axes.GetAxis( ( int ) StandardAxis.Polar ));

			scene.SetEventSink( m_Interactivity, 0 );
			scene.ActivateFillEffect( m_FillEffect );

			// The plane gets a polygon offset so that the border and radial lines drawn at the
			// same depth are not hidden by it.
			scene.PolygonOffsetNF( 1, 2 );

			scene.Ellipse.Center.SetXYZ( 0, 0, 0 );
			scene.Ellipse.Dimensions.SetXYZ( polarAxis.m_fXRadius * 2, polarAxis.m_fYRadius * 2, 0 );
			
			scene.Ellipse.Render();
		}
	}
}
