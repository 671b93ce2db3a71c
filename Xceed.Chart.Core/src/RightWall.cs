namespace Xceed.Chart.Core
{
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Security.Permissions;

	using System;
	using Xceed.Chart.GraphicsGL;
	using Xceed.Chart.GraphicsCore;
	using Xceed.Chart.Standard;

#region RightWall
	/// <summary>
	/// Summary description for RightWall.
	/// </summary>
	[Serializable, ClassInterface( ClassInterfaceType.AutoDual )]
	[EditorBrowsableAttribute (EditorBrowsableState.Never)]
	public class RightWall : VerticalWall
	{
    [EditorBrowsableAttribute (EditorBrowsableState.Never)]
		public RightWall()
		{
			m_Type = ChartWallType.Right;
			m_bVisible = false;
		}
#region RightWall Internal Method RenderLines
		internal override void RenderLines(SceneGL scene, ref WallsRenderInfo w)
		{
			RenderWallBorders(scene, ref w);
			RenderHorizontalGridLines(scene, ref w, true);
			RenderHorizontalGridLines(scene, ref w, false);
			RenderVerticalGridLines(scene, ref w, true);
			RenderVerticalGridLines(scene, ref w, false);
		}
#endregion RightWall Internal Method RenderLines

#region RightWall Internal Method RenderPolygons
		internal override void RenderPolygons(SceneGL scene, RenderPass rm)
		{
			if (m_bVisible)
			{
				RenderWallBody(scene);
				RenderHorizontalStripes(scene);
				RenderVerticalStripes(scene);
			}
		}
#endregion RightWall Internal Method RenderPolygons

#region RightWall Private Method RenderWallBody
		private void RenderWallBody(SceneGL scene)
		{
			if (scene.CanRenderFE(m_FillEffect) )
			{
				scene.ActivateFillEffect(m_FillEffect);
				scene.SetEventSink(m_Interactivity, 0);
				scene.PolygonOffsetNF(1.0f, 2.0f);
				GLQuad quad = scene.Quad;

				ChartWall backWall = m_Chart.Wall(ChartWallType.Back);
				ChartWall frontWall = m_Chart.Wall(ChartWallType.Front);
				ChartWall floorWall = m_Chart.Wall(ChartWallType.Floor);

				float fY1Adjust = floorWall.GetVisibleWidth();
			
				float f4x = m_Chart.m_fEndX;
				float f1x = m_Chart.m_fOuterEndX;
				float f3z = m_Chart.m_fBeginY;
				float f2z = m_Chart.m_fEndY;
				float f1z = m_Chart.m_fOuterBeginY;
				float f3y = m_Chart.m_fEndZ;
				float f1y = m_Chart.m_fBeginZ;

				SetLeftRightTextureFace(scene);

				// BE CAREFUL when changing rendering direction since it might introduce artifacts 
				// Keep the rendering sens as match with other walls sens and go counter-clock wise 
				// starting from the same point others starts, namely the top most corresponding corner. 
				quad.v1.SetXYZ(f4x, f3z, f3y); // x4  top back 
				quad.v2.SetXYZ(f4x, f3z, f1y); // x4  top front
				quad.v3.SetXYZ(f4x, f2z, f1y); // x4  bottom front
				quad.v4.SetXYZ(f4x, f2z, f3y); // x4  bottom back		
				quad.Render();

				if (fY1Adjust > 0 && floorWall.FillEffect.IsTransparent())
				{
					quad.v1.SetXYZ(f4x, f1z, f3y); // x4  outToIn top back
					quad.v2.SetXYZ(f4x, f1z, f1y); // x4  outToIn top front
					quad.v3.SetXYZ(f4x, f3z, f1y); // x4  outToIn bottom front
					quad.v4.SetXYZ(f4x, f3z, f3y); // x4  outToIn bottom back		
					quad.Render();
				}
				
				if (m_fWidth > 0 || ! m_FillEffect.IsTransparent())
				{
					quad.v1.SetXYZ(f1x, f3z, f1y); // x1  top front
					quad.v2.SetXYZ(f1x, f3z, f3y); // x1  top back
					quad.v3.SetXYZ(f1x, f2z, f3y); // x1  bottom back
					quad.v4.SetXYZ(f1x, f2z, f1y); // x1  bottom front
					quad.Render();

					if (fY1Adjust > 0)
					{
						quad.v1.SetXYZ(f1x, f1z, f1y); // x1  outtoin top front
						quad.v2.SetXYZ(f1x, f1z, f3y); // x1  outtoin top back
						quad.v3.SetXYZ(f1x, f3z, f3y); // x1  outtoin bottom back
						quad.v4.SetXYZ(f1x, f3z, f1y); // x1  outtoin bottom front
						quad.Render();
					}
				}

				if (m_fWidth > 0)
				{
					SetTopBottomTextureFace(scene);

					quad.v1.SetXYZ(f4x, f2z, f1y); // y2  bottom front left
					quad.v2.SetXYZ(f1x, f2z, f1y); // y2  bottom front right 
					quad.v3.SetXYZ(f1x, f2z, f3y); // y2  bottom back right; 
					quad.v4.SetXYZ(f4x, f2z, f3y); // y2  bottom back left;
					quad.Render();
					quad.v1.SetXYZ(f1x, f1z, f1y); // y1  top front right
					quad.v2.SetXYZ(f4x, f1z, f1y); // y1  top front left
					quad.v3.SetXYZ(f4x, f1z, f3y); // y1  top back left
					quad.v4.SetXYZ(f1x, f1z, f3y); // y1  top back right
					quad.Render();

					SetFrontBackTextureFace(scene);

					if (! frontWall.m_bVisible || frontWall.FillEffect.IsTransparent()) 
					{
						quad.v1.SetXYZ(f4x, f3z, f1y); // z3  in-in top front left
						quad.v2.SetXYZ(f1x, f3z, f1y); // z3  in-in top front right 
						quad.v3.SetXYZ(f1x, f2z, f1y); // z3  in-in bottom front right; 
						quad.v4.SetXYZ(f4x, f2z, f1y); // z3  in-in bottom front left;
						quad.Render();
						if (fY1Adjust > 0)
						{
							quad.v1.SetXYZ(f4x, f1z, f1y); // z2  in-in top front left
							quad.v2.SetXYZ(f1x, f1z, f1y); // z2  in-in top front right 
							quad.v3.SetXYZ(f1x, f3z, f1y); // z2  in-in bottom front right; 
							quad.v4.SetXYZ(f4x, f3z, f1y); // z2  in-in bottom front left;
							quad.Render();
						}
					}

					if (backWall.m_bVisible == false || 
						backWall.FillEffect.IsTransparent()) 
					{
						quad.v1.SetXYZ(f1x, f3z, f3y); // z3  out-out top front left
						quad.v2.SetXYZ(f4x, f3z, f3y); // z3  out-out top back right
						quad.v3.SetXYZ(f4x, f2z, f3y); // z3  out-out bottom back right
						quad.v4.SetXYZ(f1x, f2z, f3y); // z3  out-out bottom front left
						quad.Render();
						
						if (fY1Adjust > 0)
						{
							quad.v1.SetXYZ(f1x, f1z, f3y); // y1out  out-out  back top front left
							quad.v2.SetXYZ(f4x, f1z, f3y); // y1out  out-out  back top back right
							quad.v3.SetXYZ(f4x, f3z, f3y); // y1out  out-out  back bottom back right
							quad.v4.SetXYZ(f1x, f3z, f3y); // y1out  out-out  back bottom front left
							quad.Render();
						}
					}

				}
			}
		}
#endregion RightWall Private Method RenderWallBody

#region RightWall Private Method RenderWallBorders
		private void RenderWallBorders(SceneGL scene, ref WallsRenderInfo w)
		{
			if (m_bVisible && m_Border.CanRender() )
			{
				float fY1Adjust = m_Chart.Wall(ChartWallType.Floor).GetVisibleWidth();
				
				scene.ActivateLineProperties(m_Border);
				scene.SetEventSink(m_Interactivity, 0);

				GLLineArray line = scene.LineArray;

				w.z23x3y3.Draw(line);
				w.y23x3z3.Draw(line);
				w.y23x3z2.Draw(line);
			
				if (fY1Adjust > 0)
				{
					w.y12x3z2.Draw(line);
					w.y12x3z3.Draw(line);
					w.z23x3y1.Draw(line);
				}
				else 
				{
					w.z23x3y2.Draw(line);
				}

				if (m_fWidth > 0)
				{
					w.x34y3z2.Draw(line);
					w.x34y3z3.Draw(line);
					w.x34y1z2.Draw(line);
					w.x34y1z3.Draw(line);
					w.y13x4z2.Draw(line);
					w.y13x4z3.Draw(line);
					w.z23x4y1.Draw(line);
					w.z23x4y3.Draw(line);
				}
				line.RenderBorder();
			}
		}
#endregion RightWall Private Method RenderWallBorders

	}
#endregion RightWall
}
