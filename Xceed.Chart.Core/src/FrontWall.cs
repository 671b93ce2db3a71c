/*
 * Draws the chart's front wall in the OpenGL scene. The wall starts hidden, and its grid lines are
 * drawn whether or not it is visible. RenderPolygons draws the wall body and then its horizontal
 * and vertical stripes, but only when the wall is visible. RenderWallBody reads the plot extents
 * stored on the chart and the widths of the left, right and floor walls. It then builds every face
 * from one reused quad primitive: an inner face at fBeginZ, an outer face at fOuterBeginZ, and the
 * top, bottom and side caps of the slab between them.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;


namespace Xceed.Chart.Core
{
	/// <summary>
	/// This represents a the front wall of a chart.
	/// </summary>
	[ Serializable()]
	[ System.Runtime.InteropServices.ClassInterfaceAttribute( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]
	public class FrontWall : VerticalWall
	{
		/// <summary>
		/// Sets the wall type to Front and starts the wall invisible. Until it is made visible,
		/// RenderPolygons draws nothing for it.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public							FrontWall()
		{
			this.m_Type = ChartWallType.Front;
			m_bVisible = false;
		}

		/// <summary>
		/// Calls each grid-line routine twice, once with true and once with false. Unlike
		/// RenderPolygons, this does not check m_bVisible.
		/// </summary>
		internal override void			RenderLines(SceneGL scene, ref WallsRenderInfo w)
		{
			RenderHorizontalGridLines(scene, ref w, true);
			RenderHorizontalGridLines(scene, ref w, false);

			RenderVerticalGridLines(scene, ref w, true);
			RenderVerticalGridLines(scene, ref w, false);
		}

		/// <summary>
		/// The body is drawn first, then the horizontal stripes, then the vertical stripes.
		/// </summary>
		internal override void			RenderPolygons(SceneGL scene, RenderPass rm)
		{
			if ( m_bVisible )
			{
				RenderWallBody( scene );
				RenderHorizontalStripes( scene );
				RenderVerticalStripes( scene );
			}
		}

		private void					RenderWallBody( SceneGL scene )
		{
			// The whole body is skipped when the scene cannot render this wall's fill effect.
			if ( scene.CanRenderFE( m_FillEffect ) )
			{
				ChartWall leftWall = m_Chart.Wall( ChartWallType.Left );
				ChartWall rightWall = m_Chart.Wall( ChartWallType.Right );
				ChartWall floorWall = m_Chart.Wall( ChartWallType.Floor );

				// Each neighbouring wall's visible width decides whether the front faces reach out
				// over that wall's thickness. A width of 0 means no extension on that side.
				float fLeftWidth = leftWall.GetVisibleWidth();
				float fRightWidth = rightWall.GetVisibleWidth();
				float fFloorWidth = floorWall.GetVisibleWidth();

				float fBeginX, fEndX, fOuterBeginX, fOuterEndX;
				float fBeginY, fEndY, fOuterBeginY;
				float fBeginZ, fOuterBeginZ;

				fBeginX = m_Chart.m_fBeginX;
				fEndX = m_Chart.m_fEndX;
				fOuterBeginX = m_Chart.m_fOuterBeginX;
				fOuterEndX = m_Chart.m_fOuterEndX;

				fBeginY = m_Chart.m_fBeginY;
				fEndY = m_Chart.m_fEndY;
				fOuterBeginY = m_Chart.m_fOuterBeginY;

				fBeginZ = m_Chart.m_fBeginZ;
				fOuterBeginZ = m_Chart.m_fOuterBeginZ;

				// The fill effect, event sink and polygon offset are set once, before any quad, so
				// every face below shares them.
				scene.ActivateFillEffect( m_FillEffect );
				scene.SetEventSink( m_Interactivity, 0 );
				scene.PolygonOffsetNF( 1, 2 );
				
				// One quad is reused for every face. All four vertices are overwritten before each
				// Render call, so a face must set all of v1 to v4 before it is rendered.
				GLQuad prim = scene.Quad;

				// Front/back texture mapping applies to every face until it is switched to
				// top/bottom and then to left/right. Faces must stay grouped by orientation in
				// this order.
				SetFrontBackTextureFace( scene );

				// Inner face at fBeginZ, covering the plot area from fBeginX to fEndX and from
				// fBeginY to fEndY.
				prim.v1.SetXYZ( fEndX, fBeginY, fBeginZ );
				prim.v2.SetXYZ( fBeginX, fBeginY, fBeginZ );
				prim.v3.SetXYZ( fBeginX, fEndY, fBeginZ );
				prim.v4.SetXYZ( fEndX, fEndY, fBeginZ );
				prim.Render();

				// Render wall bottom
				if ( fFloorWidth > 0 && floorWall.FillEffect.IsTransparent() )
				{
					// Strip from fOuterBeginY to fBeginY, covering the floor's thickness. It is
					// drawn only when the floor has width and its fill is transparent.
					prim.v1.SetXYZ( fEndX, fOuterBeginY, fBeginZ );
					prim.v2.SetXYZ( fBeginX, fOuterBeginY, fBeginZ );
					prim.v3.SetXYZ( fBeginX, fBeginY, fBeginZ );
					prim.v4.SetXYZ( fEndX, fBeginY, fBeginZ );
					prim.Render();
				}

				// Render left wall
				if ( fLeftWidth > 0 && leftWall.FillEffect.IsTransparent() )
				{
					// Strip from fOuterBeginX to fBeginX, covering the left wall's thickness. It
					// is drawn only when that wall is transparent.
					prim.v1.SetXYZ( fBeginX, fBeginY, fBeginZ );
					prim.v2.SetXYZ( fOuterBeginX, fBeginY, fBeginZ );
					prim.v3.SetXYZ( fOuterBeginX, fEndY, fBeginZ );
					prim.v4.SetXYZ( fBeginX, fEndY, fBeginZ );
					prim.Render();

					if ( fFloorWidth > 0 )
					{
						// Corner piece where the left wall's thickness meets the floor's
						// thickness.
						prim.v1.SetXYZ( fBeginX, fOuterBeginY, fBeginZ );
						prim.v2.SetXYZ( fOuterBeginX, fOuterBeginY, fBeginZ );
						prim.v3.SetXYZ( fOuterBeginX, fBeginY, fBeginZ );
						prim.v4.SetXYZ( fBeginX, fBeginY, fBeginZ );
						prim.Render();
					}
				}

				// Render right wall
				if ( fRightWidth > 0 && rightWall.FillEffect.IsTransparent() )
				{
					// Mirror of the left strip, from fEndX to fOuterEndX.
					prim.v1.SetXYZ( fOuterEndX, fBeginY, fBeginZ );
					prim.v2.SetXYZ( fEndX, fBeginY, fBeginZ );
					prim.v3.SetXYZ( fEndX, fEndY, fBeginZ );
					prim.v4.SetXYZ( fOuterEndX, fEndY, fBeginZ );
					prim.Render();

					if ( fFloorWidth > 0 )
					{
						prim.v1.SetXYZ( fOuterEndX, fOuterBeginY, fBeginZ );
						prim.v2.SetXYZ( fEndX, fOuterBeginY, fBeginZ );
						prim.v3.SetXYZ( fEndX, fBeginY, fBeginZ );
						prim.v4.SetXYZ( fOuterEndX, fBeginY, fBeginZ );
						prim.Render();
					}
				}

				// Render Wall back
				if ( m_fWidth > 0.0f || !m_FillEffect.IsTransparent() )
				{
					// Outer face at fOuterBeginZ. Its extensions depend only on the neighbours'
					// widths, not on their transparency. For example, a left wall of width 2 with
					// an opaque fill still gets a left extension here, but not on the inner face.
					prim.v1.SetXYZ( fBeginX, fBeginY, fOuterBeginZ );
					prim.v2.SetXYZ( fEndX, fBeginY, fOuterBeginZ );
					prim.v3.SetXYZ( fEndX, fEndY, fOuterBeginZ );
					prim.v4.SetXYZ( fBeginX, fEndY, fOuterBeginZ );
					prim.Render();

					if ( fFloorWidth > 0 )
					{
						prim.v1.SetXYZ( fBeginX, fOuterBeginY, fOuterBeginZ );
						prim.v2.SetXYZ( fEndX, fOuterBeginY, fOuterBeginZ );
						prim.v3.SetXYZ( fEndX, fBeginY, fOuterBeginZ );
						prim.v4.SetXYZ( fBeginX, fBeginY, fOuterBeginZ );
						prim.Render();
					}

					// Render left wall
					if ( fLeftWidth > 0 )
					{
						prim.v1.SetXYZ( fOuterBeginX, fBeginY, fOuterBeginZ );
						prim.v2.SetXYZ( fBeginX, fBeginY, fOuterBeginZ );
						prim.v3.SetXYZ( fBeginX, fEndY, fOuterBeginZ );
						prim.v4.SetXYZ( fOuterBeginX, fEndY, fOuterBeginZ );
						prim.Render();

						if ( fFloorWidth > 0 )
						{
							prim.v1.SetXYZ( fOuterBeginX, fOuterBeginY, fOuterBeginZ );
							prim.v2.SetXYZ( fBeginX, fOuterBeginY, fOuterBeginZ );
							prim.v3.SetXYZ( fBeginX, fBeginY, fOuterBeginZ );
							prim.v4.SetXYZ( fOuterBeginX, fBeginY, fOuterBeginZ );
							prim.Render();
						}
					}

					// Render RightWall
					if ( fRightWidth > 0 )
					{
						prim.v1.SetXYZ( fEndX, fBeginY, fOuterBeginZ );
						prim.v2.SetXYZ( fOuterEndX, fBeginY, fOuterBeginZ );
						prim.v3.SetXYZ( fOuterEndX, fEndY, fOuterBeginZ );
						prim.v4.SetXYZ( fEndX, fEndY, fOuterBeginZ );
						prim.Render();

						if ( fFloorWidth > 0 )
						{
							prim.v1.SetXYZ( fEndX, fOuterBeginY, fOuterBeginZ );
							prim.v2.SetXYZ( fOuterEndX, fOuterBeginY, fOuterBeginZ );
							prim.v3.SetXYZ( fOuterEndX, fBeginY, fOuterBeginZ );
							prim.v4.SetXYZ( fEndX, fBeginY, fOuterBeginZ );
							prim.Render();
						}
					}

				}

				// top wall
				if ( m_fWidth > 0.0f )
				{
					// Top cap at fEndY, from fOuterBeginZ to fBeginZ. It is drawn in three pieces
					// (left thickness, plot width, right thickness) spanning fOuterBeginX to
					// fOuterEndX.
					SetTopBottomTextureFace( scene );
					prim.v1.SetXYZ( fOuterBeginX, fEndY, fOuterBeginZ );
					prim.v2.SetXYZ( fBeginX, fEndY, fOuterBeginZ );
					prim.v3.SetXYZ( fBeginX, fEndY, fBeginZ );
					prim.v4.SetXYZ( fOuterBeginX, fEndY, fBeginZ );
					prim.Render();

					prim.v1.SetXYZ( fBeginX, fEndY, fOuterBeginZ );
					prim.v2.SetXYZ( fEndX, fEndY, fOuterBeginZ );
					prim.v3.SetXYZ( fEndX, fEndY, fBeginZ );
					prim.v4.SetXYZ( fBeginX, fEndY, fBeginZ );
					prim.Render();

					prim.v1.SetXYZ( fEndX, fEndY, fOuterBeginZ );
					prim.v2.SetXYZ( fOuterEndX, fEndY, fOuterBeginZ );
					prim.v3.SetXYZ( fOuterEndX, fEndY, fBeginZ );
					prim.v4.SetXYZ( fEndX, fEndY, fBeginZ );
					prim.Render();

					// Render wall bottom
					prim.v1.SetXYZ( fOuterBeginX, fOuterBeginY, fOuterBeginZ );
					// Bottom cap at fOuterBeginY, split into the same three X pieces as the top.
					prim.v2.SetXYZ( fOuterBeginX, fOuterBeginY, fBeginZ );
					prim.v3.SetXYZ( fBeginX, fOuterBeginY, fBeginZ );
					prim.v4.SetXYZ( fBeginX, fOuterBeginY, fOuterBeginZ );
					prim.Render();

					prim.v1.SetXYZ( fBeginX, fOuterBeginY, fOuterBeginZ );
					prim.v2.SetXYZ( fBeginX, fOuterBeginY, fBeginZ );
					prim.v3.SetXYZ( fEndX, fOuterBeginY, fBeginZ );
					prim.v4.SetXYZ( fEndX, fOuterBeginY, fOuterBeginZ );
					prim.Render();

					prim.v1.SetXYZ( fEndX, fOuterBeginY, fOuterBeginZ );
					prim.v2.SetXYZ( fEndX, fOuterBeginY, fBeginZ );
					prim.v3.SetXYZ( fOuterEndX, fOuterBeginY, fBeginZ );
					prim.v4.SetXYZ( fOuterEndX, fOuterBeginY, fOuterBeginZ );
					prim.Render();

					// Render left side
					SetLeftRightTextureFace( scene );
					// Left end cap at fOuterBeginX. It is drawn as two quads: the floor band from
					// fOuterBeginY to fBeginY, then the wall height from fBeginY to fEndY.
					prim.v1.SetXYZ( fOuterBeginX, fOuterBeginY, fBeginZ );
					prim.v2.SetXYZ( fOuterBeginX, fOuterBeginY, fOuterBeginZ );
					prim.v3.SetXYZ( fOuterBeginX, fBeginY, fOuterBeginZ );
					prim.v4.SetXYZ( fOuterBeginX, fBeginY, fBeginZ );
					prim.Render();

					prim.v1.SetXYZ( fOuterBeginX, fBeginY, fBeginZ );
					prim.v2.SetXYZ( fOuterBeginX, fBeginY, fOuterBeginZ );
					prim.v3.SetXYZ( fOuterBeginX, fEndY, fOuterBeginZ );
					prim.v4.SetXYZ( fOuterBeginX, fEndY, fBeginZ );
					prim.Render();

					// Render right side
					prim.v1.SetXYZ( fOuterEndX, fOuterBeginY, fOuterBeginZ );
					// Right end cap at fOuterEndX, with the same two bands as the left cap.
					prim.v2.SetXYZ( fOuterEndX, fOuterBeginY, fBeginZ );
					prim.v3.SetXYZ( fOuterEndX, fBeginY, fBeginZ );
					prim.v4.SetXYZ( fOuterEndX, fBeginY, fOuterBeginZ );
					prim.Render();

					prim.v1.SetXYZ( fOuterEndX, fBeginY, fOuterBeginZ );
					prim.v2.SetXYZ( fOuterEndX, fBeginY, fBeginZ );
					prim.v3.SetXYZ( fOuterEndX, fEndY, fBeginZ );
					prim.v4.SetXYZ( fOuterEndX, fEndY, fOuterBeginZ );
					prim.Render();
				}
			}
		}

		private void					RenderWallBorders(ref WallsRenderInfo w)
		{
		}
	}
}
