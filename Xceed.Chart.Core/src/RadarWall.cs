/*
 * Draws the radar chart's background as a fan of triangles, one per category, each running from
 * the center to two neighbouring spoke ends. The GL version and the GDI version both draw nothing
 * in the Normal and HitTest passes and draw in every other pass. With zero categories no triangle
 * is drawn.
 */
namespace Xceed.Chart.Core
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using Xceed.Chart.Utilities;
	using Xceed.Chart.GraphicsGL;
	using Xceed.Chart.Standard;
	using Xceed.Chart.GraphicsCore;


#region RadarWall
	/// <summary>
	/// Summary description for RadarWall.
	/// </summary>
	[Serializable, ClassInterface( ClassInterfaceType.AutoDual )]
	public class RadarWall : ChartWall
	{
		[EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public RadarWall()
		{
			// Tags this wall as the radar wall.
			m_Type = ChartWallType.Radar;
		}
#region RadarWall Internal Method Render
		internal void Render(SceneGL scene, RenderPass rm)
		{
			switch (rm)
			{
				case RenderPass.Normal:
				case RenderPass.HitTest:
				{
					break;
				}
				default:
				{
					if (m_bVisible && scene.CanRenderFE(m_FillEffect) ) 
					{
						RadarAxis axis = (RadarAxis) (m_Chart.Axis(StandardAxis.Radar));
						scene.SetEventSink(m_Interactivity, 0);
						// Each triangle joins spoke i to the next spoke. The last one wraps to
						// spoke 0, so with 5 categories, i = 4 joins spoke 4 to spoke 0.
						for(int i=0; i < axis.m_nCategoryCount; i++) 
						{
							GLTriangle triangle = scene.Triangle2S;
							double dCenterElevation = axis.m_fCenterElevation;
							triangle.v1.x = 0;
							triangle.v1.y = 0;
							// The center vertex is raised by the axis center elevation.
							triangle.v1.z = Convert.ToSingle(dCenterElevation);

							if (i == axis.m_nCategoryCount - 1) 
							{
								triangle.v2 = axis.GetRadianEndVector(0, 0.0f);
							}
							else 
							{
								triangle.v2 = axis.GetRadianEndVector(i+1, 0.0f);
							}
							
							triangle.v3 = axis.GetRadianEndVector(i, 0.0f);
							
							scene.RenderPrimitive(scene.Triangle2S, m_FillEffect, m_Border);
							
							// With a raised center, a second triangle is drawn with its center at
							// z 0, so both the raised fan and the flat one appear.
							if (dCenterElevation > 0)
							{
								triangle.v1.z = 0;
								scene.RenderPrimitive(scene.Triangle2S, m_FillEffect, m_Border);
							}
						}
					}
					break;
				}
			}
		}
#endregion RadarWall Internal Method Render

#region RadarWall Internal Method Render2D
		internal void Render2D(SceneGDI scene, RenderPass rm)
		{
			switch (rm)
			{
				case RenderPass.Normal:
				case RenderPass.HitTest:
				{
					break;
				}
				default:
				{
					if (m_bVisible) 
					{
						RadarAxis axis = (RadarAxis) (m_Chart.Axis(StandardAxis.Radar));
						Xceed.Chart.Graphics2D.Shapes.Polygon polygon = scene.Polygon;
						scene.SetEventSink(m_Interactivity, 0);
						// Fill and border are activated once and shared by every triangle.
						scene.ActivateFillEffect(m_FillEffect);
						scene.ActivateLineProperties(m_Border, 0);
						for(int i=0; i < axis.m_nCategoryCount; i++) 
						{
							// The modulo does the same wrap to spoke 0 as the GL branch. The loop
							// does not run at zero categories, so no division by zero is reached.
							Vector v2 = axis.GetRadianEndVector((i + 1) % axis.m_nCategoryCount, 0.0f);
							Vector v3 = axis.GetRadianEndVector(i, 0.0f);

							polygon.m_arrPoints = new System.Drawing.PointF[3] {
								new System.Drawing.PointF(0, 0),
								scene.ModelScale(v2.x, v2.y),
								scene.ModelScale(v3.x, v3.y) };
							polygon.SetRectFromPoints();
							polygon.Render();
						}
					}
					break;
				}
			}
		}
#endregion RadarWall Internal Method Render2D

	}
#endregion RadarWall
}
