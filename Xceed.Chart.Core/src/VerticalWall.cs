/*
 * Draws the grid lines and fill stripes that chart axes project onto one vertical wall: left,
 * back, right or front, chosen by m_Type. There is a 3D path that builds lines and stripe boxes in
 * model space for a SceneGL, and a flat 2D path that scales model coordinates with
 * ModelScaleX/ModelScaleY and draws lines and rectangles on a SceneGDI. Vertical axes produce
 * horizontal lines and stripes. Other axes produce vertical ones. In 3D, lines lying exactly on a
 * wall edge check flags in a shared WallsRenderInfo, so that an edge shared by neighbouring walls
 * is not drawn twice.
 */
namespace Xceed.Chart.Core
{
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using Microsoft.Win32;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D.Shapes;

/// <summary>
/// A wall standing upright in the chart box. Its m_Type fixes which plane it occupies, and m_fWidth
/// gives the thickness used for its stripe boxes.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual), Serializable()]
public class VerticalWall : ChartWall
{
   /// <summary>
   /// Fills only the X/Z size and centre of a stripe box, leaving Y to the caller. Side walls take
   /// the wall thickness in X and the chart depth in Z. Back and front walls span the outer X range
   /// and take the thickness in Z. For example, with chart width 100 and wall width 4, a left
   /// stripe is centred at x = -52 and spans -54 to -50, just beyond half the chart width. Any
   /// other wall type leaves the bar unchanged.
   /// </summary>
   protected void CalcHorizontalStripeXZ(ref StripeBar bar)
   {
      switch (m_Type)
      {
         case ChartWallType.Left  :
         {
            // The thickness of the box is the wall width, so the stripe fills the wall slab
            // instead of lying on the plot edge.
            bar.Dimensions.x =  m_fWidth;
            bar.Dimensions.z =  m_Chart.m_fDepth;
            bar.Center.x     = -(m_Chart.m_fWidth + m_fWidth) / 2.0f;
            bar.Center.z     =  0.0f;
            break;
         }

         case ChartWallType.Back  :
         {
            // Back and front stripes use the outer X extent, so they reach across any outer margin
            // and not only the plot range.
            bar.Dimensions.x =  m_Chart.m_fOuterEndX - m_Chart.m_fOuterBeginX;
            bar.Dimensions.z =  m_fWidth;
            bar.Center.x     =  (m_Chart.m_fOuterEndX + m_Chart.m_fOuterBeginX) / 2.0f;
            bar.Center.z     = -(m_Chart.m_fDepth + m_fWidth) / 2.0f;
            break;
         }

         case ChartWallType.Right :
         {
            bar.Dimensions.x =  m_fWidth;
            bar.Dimensions.z =  m_Chart.m_fDepth;
            bar.Center.x     =  (m_Chart.m_fWidth + m_fWidth) / 2.0f;
            bar.Center.z     =  0.0f;
            break;
         }

         case ChartWallType.Front :
         {
            bar.Dimensions.x =  m_Chart.m_fOuterEndX - m_Chart.m_fOuterBeginX;
            bar.Dimensions.z =  m_fWidth;
            bar.Center.x     =  (m_Chart.m_fOuterEndX + m_Chart.m_fOuterBeginX) / 2.0f;
            bar.Center.z     =  (m_Chart.m_fDepth + m_fWidth) / 2.0f;
            break;
         }
      }
   }

   /// <summary>
   /// Places a vertical grid line at fCoord on this wall by writing only X and Z into b and e. The
   /// caller keeps Y. It returns false when the line must be skipped. A coordinate exactly equal to
   /// a wall edge marks a corner shared with the neighbouring wall, whose flag in w is checked and
   /// then cleared. Whichever wall reaches that corner first draws the line, and the other wall
   /// then skips it. The left wall at begin Z and the front wall at begin X share y23x2z3 in this
   /// way.
   /// </summary>
   protected bool CalcVerticalGridLine(ref WallsRenderInfo w, ref Vector b, ref Vector e, float fCoord)
   {
      switch (m_Type)
      {
         case ChartWallType.Left :
         {
            // The test uses exact float equality, so only a tick that lands exactly on the edge
            // value counts as a corner line.
            if (fCoord == m_Chart.m_fBeginZ)
            {
               if (!w.y23x2z3.bMustRender)
               {
                  return false;
               }
               else
               {
                  // The flag is cleared, so the adjacent wall sharing this corner will see false
                  // and skip its copy.
                  w.y23x2z3.bMustRender = false;
               }
            }
            else if (fCoord == m_Chart.m_fEndZ)
            {
               if (!w.y23x2z2.bMustRender)
               {
                  return false;
               }
               else
               {
                  w.y23x2z2.bMustRender = false;
               }
            }

            // Left wall lines run vertically at x = m_fBeginX, with Z taken from the tick.
            b.z = fCoord;
            e.z = fCoord;

            b.x = m_Chart.m_fBeginX;
            e.x = b.x;

            return true;
         }

         case ChartWallType.Back  :
         {
            if (fCoord == m_Chart.m_fBeginX)
            {
               if (!w.y23x2z2.bMustRender)
               {
                  return false;
               }
               else
               {
                  w.y23x2z2.bMustRender = false;
               }
            }
            else if (fCoord == m_Chart.m_fEndX)
            {
               if (!w.y23x3z2.bMustRender)
               {
                  return false;
               }
               else
               {
                  w.y23x3z2.bMustRender = false;
               }
            }

            b.x = fCoord;
            e.x = fCoord;

            // The back wall uses m_fEndZ as its fixed Z, while the front wall below uses
            // m_fBeginZ.
            b.z = m_Chart.m_fEndZ;
            e.z = b.z;
            return true;
         }

         case ChartWallType.Right :
         {
            if (fCoord == m_Chart.m_fBeginZ)
            {
               if (!w.y23x3z3.bMustRender)
               {
                  return false;
               }
               else
               {
                  w.y23x3z3.bMustRender = false;
               }
            }
            else if (fCoord == m_Chart.m_fEndZ)
            {
               if (!w.y23x3z2.bMustRender)
               {
                  return false;
               }
               else
               {
                  w.y23x3z2.bMustRender = false;
               }
            }

            b.z = fCoord;
            e.z = fCoord;

            b.x = m_Chart.m_fEndX;
            e.x = b.x;
            return true;
         }
         case ChartWallType.Front :
         {
            if (fCoord == m_Chart.m_fBeginX)
            {
               if (!w.y23x2z3.bMustRender)
               {
                  return false;
               }
               else
               {
                  w.y23x2z3.bMustRender = false;
               }
            }
            else if (fCoord == m_Chart.m_fEndX)
            {
               if (!w.y23x3z3.bMustRender)
               {
                  return false;
               }
               else
               {
                  w.y23x3z3.bMustRender = false;
               }
            }

            b.x = fCoord;
            e.x = fCoord;

            b.z = m_Chart.m_fBeginZ;
            e.z = b.z;
            return true;
         }
      }

      // A wall type matched by no case yields no line.
      return false;
   }

   /// <summary>
   /// Builds a full-height stripe box running along the wall between fFrom and fTo. It is used for
   /// stripes of non-vertical axes. For example, with m_fOuterBeginY -10 and m_fEndY 50, the height
   /// is 60 and the centre is 20. Math.Abs makes the size independent of the order of fFrom and
   /// fTo: 30 to 10 gives size 20 and centre 20.
   /// </summary>
   protected void CalcVerticalStripeXYZ(ref StripeBar bar, float fFrom, float fTo)
   {
      bar.Dimensions.y = m_Chart.m_fEndY - m_Chart.m_fOuterBeginY;
      bar.Center.y     = (m_Chart.m_fEndY + m_Chart.m_fOuterBeginY) / 2.0f;
      switch (m_Type)
      {
         case ChartWallType.Left :
         {
            bar.Dimensions.x =  m_fWidth;
            bar.Dimensions.z =  (float)Math.Abs(fTo - fFrom);
            bar.Center.x     =  -(m_Chart.m_fWidth + m_fWidth) / 2.0f;
            bar.Center.z     =  (fFrom + fTo) / 2.0f;
            // Side-wall stripes run along Z and call SkipFrontBack, while back and front stripes
            // run along X and call SkipLeftRight. Because the bar is reused, this is called again
            // for every stripe.
            bar.SkipFrontBack();
            break;
         }

         case ChartWallType.Back  :
         {
            bar.Dimensions.x =  (float)Math.Abs(fTo - fFrom);
            bar.Dimensions.z =  m_fWidth;
            bar.Center.x     =  (fFrom + fTo) / 2.0f;
            bar.Center.z     =  -(m_Chart.m_fDepth + m_fWidth) / 2.0f;
            bar.SkipLeftRight();
            break;
         }

         case ChartWallType.Right :
         {
            bar.Dimensions.x =  m_fWidth;
            bar.Dimensions.z =  (float)Math.Abs(fTo - fFrom);
            bar.Center.x     =  (m_Chart.m_fWidth + m_fWidth) / 2.0f;
            bar.Center.z     =  (fFrom + fTo) / 2.0f;
            bar.SkipFrontBack();
            break;
         }

         case ChartWallType.Front :
         {
            bar.Dimensions.x =  (float)Math.Abs(fTo - fFrom);
            bar.Dimensions.z =  m_fWidth;
            bar.Center.x     =  (fFrom + fTo) / 2.0f;
            bar.Center.z     =  (m_Chart.m_fDepth + m_fWidth) / 2.0f;
            bar.SkipLeftRight();
            break;
         }
      }
   }

   /// <summary>
   /// Draws horizontal grid lines across the wall. X and Z endpoints are set once per wall type,
   /// and only Y changes per tick. Skip1 and Skip2 suppress the lines at the bottom and top edges
   /// when the matching WallsRenderInfo flags are false. Unlike CalcVerticalGridLine, these flags
   /// are only read here, never cleared.
   /// </summary>
   protected void RenderHorizontalGridLines(SceneGL scene, ref WallsRenderInfo w, bool bMajor)
   {
      AxisCollection axes = m_Chart.m_Axes;
      Vector b = new Vector();
      Vector e = new Vector();
      bool Skip1 = false, Skip2 = false;

      switch (m_Type)
      {
         case ChartWallType.Left  :
         {
            b.x = m_Chart.m_fBeginX;
            e.x = b.x;

            b.z = m_Chart.m_fBeginZ;
            e.z = m_Chart.m_fEndZ;

            // For the left wall, Skip1 guards the edge at m_fBeginY and Skip2 the edge at m_fEndY,
            // using the z23x2 flags.
            Skip1 = !w.z23x2y2.bMustRender;
            Skip2 = !w.z23x2y3.bMustRender;
            break;
         }

         case ChartWallType.Back  :
         {
            b.x = m_Chart.m_fBeginX;
            e.x = m_Chart.m_fEndX;

            b.z = m_Chart.m_fEndZ;
            e.z = b.z;

            Skip1 = !w.x23y2z2.bMustRender;
            Skip2 = !w.x23y3z2.bMustRender;
            break;
         }

         case ChartWallType.Right  :
         {
            b.x = m_Chart.m_fEndX;
            e.x = b.x;

            b.z = m_Chart.m_fBeginZ;
            e.z = m_Chart.m_fEndZ;

            Skip1 = !w.z23x3y2.bMustRender;
            Skip2 = !w.z23x3y3.bMustRender;
            break;
         }

         case ChartWallType.Front  :
         {
            b.x = m_Chart.m_fBeginX;
            e.x = m_Chart.m_fEndX;

            b.z = m_Chart.m_fBeginZ;
            e.z = b.z;

            Skip1 = !w.x23y2z3.bMustRender;
            Skip2 = !w.x23y3z3.bMustRender;
            break;
         }

         // An unrecognised wall type draws nothing, because the endpoints would be undefined.
         default :
         {
            return;
         }
      }

      for (int i=0; i<axes.Count; i++)
      {
         Axis axis = (Axis) axes[i];
         // Only non-special vertical axes contribute horizontal lines on a vertical wall.
         if (!axis.IsSpecialAxis() && axis.m_AxisOrientation == AxisOrientation.Vertical)
         {
            TypedArrayList Ticks;
            if (bMajor)
            {
               // The axis is skipped when it isn't shown on this wall, or when its line properties
               // report that they can't render. Otherwise its tick list and line style are taken.
               if (!axis.GetMajorShowAtWall(m_Type) || !axis.m_MajorLineProps.CanRender())
               {
                  continue;
               }

               Ticks = axis.m_Scale.m_arrMajorTicks;
               scene.ActivateLineProperties(axis.m_MajorLineProps);
            }
            else
            {
               if (!axis.GetMinorShowAtWall(m_Type) || !axis.m_MinorLineProps.CanRender())
               {
                  continue;
               }

               Ticks = axis.m_Scale.m_arrMinorTicks;
               scene.ActivateLineProperties(axis.m_MinorLineProps);
            }

            // Hit-testing for the lines that follow is tied to this axis's interactivity.
            scene.SetEventSink(axis.m_Interactivity, '\0');

            for (int j=0; j<Ticks.Count; j++)
            {
               // Each tick value is converted to a model Y. Ticks outside the axis ruler are
               // dropped.
               float rCoordinate = axis.GetValueCoordinate(CommonFunctions.ToDouble(Ticks[j]));
               if (axis.IsCoordinateInRuler(rCoordinate))
               {
                  // Edge lines use exact equality with m_fBeginY and m_fEndY, as in
                  // CalcVerticalGridLine.
                  if (rCoordinate == m_Chart.m_fBeginY && Skip1)
                     continue;
                  if (rCoordinate == m_Chart.m_fEndY && Skip2)
                     continue;
                  b.y = rCoordinate;
                  e.y = rCoordinate;
                  // Lines are only queued here. The batch is rendered once per axis, below, while
                  // that axis's line properties are still active.
                  scene.LineArray.AddLine(ref b, ref e);
               }
            }

            scene.LineArray.RenderBorder();
         }      
      }
   }

   /// <summary>
   /// Draws the 2D variant of the horizontal grid lines. Each line spans from scaled m_fBeginX to
   /// scaled m_fEndX at the scaled tick Y. No edge skipping is done and no WallsRenderInfo is
   /// involved. m_Type is used only for the show-at-wall checks.
   /// </summary>
   protected void RenderHorizontalGridLines2D(SceneGDI scene, bool bMajor)
   {
      AxisCollection axes = m_Chart.m_Axes;

      // The X ends are scaled once, outside the loops, since they are the same for every line.
      float bx = scene.ModelScaleX(m_Chart.m_fBeginX);
      float ex = scene.ModelScaleX(m_Chart.m_fEndX);

      for (int i=0; i<axes.Count; i++)
      {
         Axis axis = (Axis) axes[i];
         if (!axis.IsSpecialAxis() && axis.m_AxisOrientation == AxisOrientation.Vertical)
         {
            TypedArrayList Ticks;
            if (bMajor)
            {
               if (!axis.GetMajorShowAtWall(m_Type) || !axis.m_MajorLineProps.CanRender())
               {
                  continue;
               }

               Ticks = axis.m_Scale.m_arrMajorTicks;
               scene.ActivateLineProperties(axis.m_MajorLineProps, 0);
            }
            else
            {
               if (!axis.GetMinorShowAtWall(m_Type) || !axis.m_MinorLineProps.CanRender())
               {
                  continue;
               }

               Ticks = axis.m_Scale.m_arrMinorTicks;
               scene.ActivateLineProperties(axis.m_MinorLineProps, 0);
            }

            scene.SetEventSink(axis.m_Interactivity, '\0');

            for (int j=0; j<Ticks.Count; j++)
            {
               float rCoordinate = axis.GetValueCoordinate(CommonFunctions.ToDouble(Ticks[j]));
               if (axis.IsCoordinateInRuler(rCoordinate))
               {
                  // The tick is scaled only after the ruler test, which works in model units.
                  rCoordinate = scene.ModelScaleY(rCoordinate);
                  scene.Line.v1.X = bx;
                  scene.Line.v1.Y = rCoordinate;
                  scene.Line.v2.X = ex;
                  scene.Line.v2.Y = rCoordinate;
                  scene.Line.Render();
               }
            }
         }      
      }
   }

   /// <summary>
   /// Renders horizontal stripes of vertical axes as boxes inside the wall slab. The X/Z footprint
   /// depends only on the wall, so it is computed once. Each stripe then changes only the box
   /// height and Y centre. Stripes whose fill effect the scene cannot render are skipped.
   /// </summary>
   protected void RenderHorizontalStripes(SceneGL scene)
   {
      AxisCollection axes = m_Chart.m_Axes;

      StripeBar bar = new StripeBar();
      // Top and bottom faces are dropped once for the shared bar, before any stripe uses it.
      bar.SkipTopBottom();
      CalcHorizontalStripeXZ(ref bar);

      // The stripe polygon offset from ChartWall's shared constants is set before any stripe box
      // is drawn.
      scene.PolygonOffsetNF(ChartWall.fStripesPOFactor1, ChartWall.fStripesPOUnits1);

      for (int i=0; i<axes.Count; i++)
      {
         Axis axis = (Axis) axes[i];
         if (!axis.IsSpecialAxis() && axis.m_AxisOrientation == AxisOrientation.Vertical)
         {
            for (int j=0; j<axis.m_AxisStripes.Count; j++)
            {
               AxisStripe stripe = axis.m_AxisStripes[j];

               if (stripe.GetShowAtWall(m_Type) && scene.CanRenderFE(stripe.m_FillEffect))
               {
                  float top, bottom;
                  axis.GetStriplineCoordinates(stripe, out top, out bottom);

                  // For example, top 30 and bottom 10 give height 20 and centre 20. Abs makes the
                  // result independent of which value is larger.
                  bar.Dimensions.y =  (float)Math.Abs(top - bottom);
                  bar.Center.y     =  (top + bottom) / 2.0f;

                  scene.ActivateFillEffect(stripe.m_FillEffect);
                  scene.SetEventSink(stripe.m_Interactivity, '\0');

                  bar.Render(scene);
               }
            }
         }
      }

   }

   /// <summary>
   /// Draws horizontal stripes in 2D as rectangles that span the scaled X range. Each stripe sets
   /// only Y and height from its scaled coordinates. Unlike the 3D path, there is no CanRenderFE
   /// check.
   /// </summary>
   protected void RenderHorizontalStripes2D(SceneGDI scene)
   {
      AxisCollection axes = m_Chart.m_Axes;

      RectangleF rect = new RectangleF(scene.ModelScaleX(m_Chart.m_fBeginX), 0.0f, 0.0f, 0.0f);
      // The width is the scaled end X minus the scaled begin X stored in rect.X.
      rect.Width = scene.ModelScaleX(m_Chart.m_fEndX) - rect.X;

      // Line properties are reset to null before the loop. The rectangles are drawn with fill
      // only.
      scene.ActivateLineProperties(null, '\0');

      for (int i=0; i<axes.Count; i++)
      {
         Axis axis = (Axis) axes[i];
         if (!axis.IsSpecialAxis() && axis.m_AxisOrientation == AxisOrientation.Vertical)
         {
            for (int j=0; j<axis.m_AxisStripes.Count; j++)
            {
               AxisStripe stripe = axis.m_AxisStripes[j];

               if (stripe.GetShowAtWall(m_Type))
               {
                  float top, bottom;
                  axis.GetStriplineCoordinates(stripe, out top, out bottom);
                  top = scene.ModelScaleY(top);
                  bottom = scene.ModelScaleY(bottom);

                  // Scaling can reverse the Y direction, so the smaller scaled value becomes the
                  // top of the rectangle. For example, scaled values of 40 and 120 give Y 40 and
                  // height 80.
                  rect.Y = Math.Min(top, bottom);
                  rect.Height = (float)Math.Abs(top - bottom);

                  scene.ActivateFillEffect(stripe.m_FillEffect);
                  scene.SetEventSink(stripe.m_Interactivity, '\0');

                  scene.Rectangle.m_Rect = rect;
                  scene.Rectangle.Render();
               }
            }
         }
      }
   }

   /// <summary>
   /// Draws vertical grid lines for every non-special axis whose orientation is not Vertical. The
   /// 2D variant accepts Horizontal only. Y spans m_fBeginY to m_fEndY and is set once.
   /// CalcVerticalGridLine rewrites X and Z for each tick and can veto corner lines already drawn
   /// by a neighbouring wall.
   /// </summary>
   protected void RenderVerticalGridLines(SceneGL scene, ref WallsRenderInfo w, bool bMajor)
   {
      AxisCollection axes = m_Chart.m_Axes;
      Vector b = new Vector(), e = new Vector();
      b.y = m_Chart.m_fBeginY;
      e.y = m_Chart.m_fEndY;
      for (int i=0; i<axes.Count; i++)
      {
         Axis axis = (Axis) axes[i];
         if (!axis.IsSpecialAxis() && axis.m_AxisOrientation != AxisOrientation.Vertical)
         {
            TypedArrayList Ticks;
            if (bMajor)
            {
               if (!axis.GetMajorShowAtWall(m_Type) || !axis.m_MajorLineProps.CanRender())
               {
                  continue;
               }

               Ticks = axis.m_Scale.m_arrMajorTicks;
               scene.ActivateLineProperties(axis.m_MajorLineProps);
            }
            else
            {
               if (!axis.GetMinorShowAtWall(m_Type) || !axis.m_MinorLineProps.CanRender())
               {
                  continue;
               }

               Ticks = axis.m_Scale.m_arrMinorTicks;
               scene.ActivateLineProperties(axis.m_MinorLineProps);
            }

            scene.SetEventSink(axis.m_Interactivity, '\0');

            for (int j=0; j<Ticks.Count; j++)
            {
               float rCoordinate = axis.GetValueCoordinate(CommonFunctions.ToDouble(Ticks[j]));
               if (axis.IsCoordinateInRuler(rCoordinate))
               {
                  // Because CalcVerticalGridLine clears the corner flags in w, the order in which
                  // walls are rendered decides which wall draws a shared corner line.
                  if(CalcVerticalGridLine(ref w, ref b, ref e, rCoordinate))
                  {
                     scene.LineArray.AddLine(ref b, ref e);
                  }
               }
            }

            // Queued lines are rendered per axis, so each batch keeps its axis's line style.
            scene.LineArray.RenderBorder();
         }      
      }
   }

   /// <summary>
   /// Draws the 2D variant of the vertical grid lines for horizontal axes. Each scaled tick X gets
   /// a line from scaled m_fBeginY to scaled m_fEndY. There is no corner de-duplication.
   /// </summary>
   protected void RenderVerticalGridLines2D(SceneGDI scene, bool bMajor)
   {
      AxisCollection axes = m_Chart.m_Axes;

      float by = scene.ModelScaleY(m_Chart.m_fBeginY);
      float ey = scene.ModelScaleY(m_Chart.m_fEndY);

      for (int i=0; i<axes.Count; i++)
      {
         Axis axis = (Axis) axes[i];
         if (!axis.IsSpecialAxis() && axis.m_AxisOrientation == AxisOrientation.Horizontal)
         {
            TypedArrayList Ticks;
            if (bMajor)
            {
               if (!axis.GetMajorShowAtWall(m_Type) || !axis.m_MajorLineProps.CanRender())
               {
                  continue;
               }

               Ticks = axis.m_Scale.m_arrMajorTicks;
               scene.ActivateLineProperties(axis.m_MajorLineProps, 0);
            }
            else
            {
               if (!axis.GetMinorShowAtWall(m_Type) || !axis.m_MinorLineProps.CanRender())
               {
                  continue;
               }

               Ticks = axis.m_Scale.m_arrMinorTicks;
               scene.ActivateLineProperties(axis.m_MinorLineProps, 0);
            }

            scene.SetEventSink(axis.m_Interactivity, '\0');

            for (int j=0; j<Ticks.Count; j++)
            {
               float rCoordinate = axis.GetValueCoordinate(CommonFunctions.ToDouble(Ticks[j]));
               if (axis.IsCoordinateInRuler(rCoordinate))
               {
                  // The ruler test runs on the model value. Only lines that pass it are scaled to
                  // scene X.
                  rCoordinate = scene.ModelScaleX(rCoordinate);
                  scene.Line.v1.X = rCoordinate;
                  scene.Line.v1.Y = by;
                  scene.Line.v2.X = rCoordinate;
                  scene.Line.v2.Y = ey;
                  scene.Line.Render();
               }
            }
         }      
      }
   }

   /// <summary>
   /// Renders vertical stripes of non-vertical axes as full-height boxes. The single StripeBar is
   /// reused, and CalcVerticalStripeXYZ rewrites its size and centre for each stripe. This method
   /// sets the polygon offset with literal values, not the ChartWall stripe constants used for
   /// horizontal stripes.
   /// </summary>
   protected void RenderVerticalStripes(SceneGL scene)
   {
      AxisCollection axes = m_Chart.m_Axes;
      StripeBar bar = new StripeBar();

      scene.PolygonOffsetNF(0.5f, 1.0f);

      for (int i=0; i<axes.Count; i++)
      {
         Axis axis = (Axis) axes[i];
         if (!axis.IsSpecialAxis() && axis.m_AxisOrientation != AxisOrientation.Vertical)
         {
            for (int j=0; j<axis.m_AxisStripes.Count; j++)
            {
               AxisStripe stripe = axis.m_AxisStripes[j];

               if (stripe.GetShowAtWall(m_Type) && scene.CanRenderFE(stripe.m_FillEffect))
               {
                  float left, right;
                  // The stripe's two coordinates lie along the axis, which is X or Z depending on
                  // the wall.
                  axis.GetStriplineCoordinates(stripe, out left, out right);

                  CalcVerticalStripeXYZ(ref bar, left, right);
                  scene.ActivateFillEffect(stripe.m_FillEffect);
                  scene.SetEventSink(stripe.m_Interactivity, '\0');
                  bar.Render(scene);
               }
            }
         }
      }

   }

   /// <summary>
   /// Draws vertical stripes of horizontal axes as 2D rectangles spanning the scaled Y range. Each
   /// stripe sets only X and width, taking the smaller scaled X as the left edge.
   /// </summary>
   protected void RenderVerticalStripes2D(SceneGDI scene)
   {
      AxisCollection axes = m_Chart.m_Axes;

      // The top edge comes from scaled m_fEndY, and the height is the scaled begin Y minus that
      // value. For example, 20 and 300 give Y 20 and height 280.
      RectangleF rect = new RectangleF(0.0f, scene.ModelScaleY(m_Chart.m_fEndY), 0.0f, 0.0f);
      rect.Height = scene.ModelScaleY(m_Chart.m_fBeginY) - rect.Y;

      scene.ActivateLineProperties(null, '\0');

      for (int i=0; i<axes.Count; i++)
      {
         Axis axis = (Axis) axes[i];
         if (!axis.IsSpecialAxis() && axis.m_AxisOrientation == AxisOrientation.Horizontal)
         {
            for (int j=0; j<axis.m_AxisStripes.Count; j++)
            {
               AxisStripe stripe = axis.m_AxisStripes[j];

               if (stripe.GetShowAtWall(m_Type))
               {
                  float left, right;
                  axis.GetStriplineCoordinates(stripe, out left, out right);
                  left = scene.ModelScaleX(left);
                  right = scene.ModelScaleX(right);

                  // As with horizontal stripes, Min and Abs keep the width positive whichever way
                  // the scaling runs.
                  rect.X = Math.Min(left, right);
                  rect.Width = (float)Math.Abs(left - right);

                  scene.ActivateFillEffect(stripe.m_FillEffect);
                  scene.SetEventSink(stripe.m_Interactivity, '\0');

                  scene.Rectangle.m_Rect = rect;
                  scene.Rectangle.Render();
               }
            }
         }
      }
   }

}

}
