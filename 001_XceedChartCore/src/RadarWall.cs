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
						for(int i=0; i < axis.m_nCategoryCount; i++) 
						{
							GLTriangle triangle = scene.Triangle2S;
							double dCenterElevation = axis.m_fCenterElevation;
							triangle.v1.X = 0;
							triangle.v1.Y = 0;
							triangle.v1.Z = Convert.ToSingle(dCenterElevation);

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
							
							if (dCenterElevation > 0)
							{
								triangle.v1.Z = 0;
								scene.RenderPrimitive(scene.Triangle2S, m_FillEffect, m_Border);
							}
						}
					}
					break;
				}
			}
		}
#endregion RadarWall Internal Method Render

	}
#endregion RadarWall
}
