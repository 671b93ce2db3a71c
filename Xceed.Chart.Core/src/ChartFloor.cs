using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Data;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Core;

namespace Xceed.Chart.Core
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
    [Serializable]
    public class ChartFloor : ChartWall
  {
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public ChartFloor()
      : base()
    {
      this.m_Type = ChartWallType.Floor;
    }
    // Renders gridlines which are drawn on the floor.
    private void RenderCategoriesGridlines(SceneGL scene, ref WallsRenderInfo w, bool bMajor)
    {
      // Gridlines are drawn in both directions so the
      // same surface is drawn by horizontal pass and
      // vertical pass.
      Vector v1 = new Vector();
      Vector v2 = new Vector();

      // In this case one coordinate is fixed:
      v1.y = m_Chart.m_fBeginY;
      v2.y = v1.y;
      v1.z = m_Chart.m_fBeginZ;
      v2.z = m_Chart.m_fEndZ;

      float fPosition;

      foreach (Axis axis in m_Chart.m_Axes)
      {
        if (axis.m_AxisOrientation != AxisOrientation.Horizontal)
          continue;

        TypedArrayList ticks;

        if (bMajor)
        {
          if (!axis.GetMajorShowAtWall(ChartWallType.Floor) ||
            !axis.m_MajorLineProps.CanRender())
            continue;

          ticks = axis.m_Scale.m_arrMajorTicks;
          scene.ActivateLineProperties(axis.m_MajorLineProps);
        }
        else
        {
          if (!axis.GetMinorShowAtWall(ChartWallType.Floor) ||
            !axis.m_MinorLineProps.CanRender())
            continue;

          ticks = axis.m_Scale.m_arrMinorTicks;
          scene.ActivateLineProperties(axis.m_MinorLineProps);
        }

        // Event sink set:
        scene.SetEventSink(axis.m_Interactivity, 0);

        for (int nIndex = 0; nIndex < ticks.Count; nIndex++)
        {
          fPosition =
            axis.GetValueCoordinate(CommonFunctions.ToDouble(ticks[nIndex]));

          if (axis.IsCoordinateInRuler(fPosition) == false)
            continue;

          // 23x2 were taken by z-minus and y-minus gridlines
          // and we should not draw over them.

          if (fPosition == m_Chart.m_fBeginX)
          {
            if (!w.z23x2y2.bMustRender)
              continue;

            w.z23x2y2.bMustRender = false;
          }
          else if (fPosition == m_Chart.m_fEndX)
          {
            if (!w.z23x3y2.bMustRender)
              continue;

            w.z23x3y2.bMustRender = false;
          }

          // Modifying only one coordinates leaving the
          // other one the same as calculated before.

          v1.x = fPosition;
          v2.x = fPosition;
          scene.LineArray.AddLine(ref v1, ref v2);
        }

        scene.LineArray.RenderBorder();
      }
    }
    // Renders stripes which are drawn on the floor.
    private void RenderCategoriesStripes(SceneGL scene)
    {
      // Stripes for X coordinates...

      scene.PolygonOffsetNF(fStripesPOFactor1, fStripesPOUnits1);

      StripeBar v = new StripeBar();
      v.Dimensions.y = m_fWidth;
      v.Dimensions.z = m_Chart.m_fDepth;
      v.Center.y = -(m_Chart.m_fHeight + m_fWidth) / 2; // drawing upon a floor
      v.Center.z = 0;
      v.SkipLeftRight();

      float a, b;

      foreach (Axis axis in m_Chart.m_Axes)
      {
        if (axis.m_AxisOrientation != AxisOrientation.Horizontal)
          continue;

        foreach (AxisStripe axisstripe in axis.m_AxisStripes)
        {
          if (axisstripe.GetShowAtWall(ChartWallType.Floor) &&
            scene.CanRenderFE(axisstripe.m_FillEffect))
          {
            // Event sink set:
            scene.SetEventSink(axisstripe.m_Interactivity, 0);

            axis.GetStriplineCoordinates(axisstripe, out a, out b);

            v.Dimensions.x = Math.Abs(b - a);
            v.Center.x = (b + a) / 2;
            scene.ActivateFillEffect(axisstripe.m_FillEffect);
            v.Render(scene);
          }
        }
      }
    }

    internal override void RenderLines(SceneGL scene, ref WallsRenderInfo w)
    {
      this.RenderWallBorders(scene, ref w);

      this.RenderCategoriesGridlines(scene, ref w, true);
      this.RenderCategoriesGridlines(scene, ref w, false);

      this.RenderSeriesGridlines(scene, ref w, true);
      this.RenderSeriesGridlines(scene, ref w, false);
    }

    internal override void RenderPolygons(SceneGL scene, RenderPass rm)
    {
      if (!m_bVisible)
        return;

      this.RenderWallBody(scene);

      this.RenderCategoriesStripes(scene);

      this.RenderSeriesStripes(scene);
    }
    // Renders gridlines which are drawn on the floor.
    private void RenderSeriesGridlines(SceneGL scene, ref WallsRenderInfo w, bool bMajor)
    {
      Vector v1 = new Vector();
      Vector v2 = new Vector();

      Axis axis = this.m_Chart.m_Axes.GetAxis((int)StandardAxis.Depth);

      TypedArrayList ticks;

      if (bMajor)
      {
        if (!axis.GetMajorShowAtWall(ChartWallType.Floor) ||
          !axis.m_MajorLineProps.CanRender())
          return;

        ticks = axis.m_Scale.m_arrMajorTicks;
        scene.ActivateLineProperties(axis.m_MajorLineProps);
      }
      else
      {
        if (!axis.GetMinorShowAtWall(ChartWallType.Floor) ||
          !axis.m_MinorLineProps.CanRender())
          return;
        ticks = axis.m_Scale.m_arrMinorTicks;
        scene.ActivateLineProperties(axis.m_MinorLineProps);
      }

      // Event sink set:
      scene.SetEventSink(axis.m_Interactivity, 0);

      v1.x = m_Chart.m_fBeginX;
      v1.y = m_Chart.m_fBeginY;
      v2.x = m_Chart.m_fEndX;
      v2.y = v1.y;

      for (int nIndex = 0; nIndex < ticks.Count; nIndex++)
      {
        float fPosition =
          axis.GetValueCoordinate(CommonFunctions.ToDouble(ticks[nIndex]));

        if (axis.IsCoordinateInRuler(fPosition) == false)
          continue;

        // 23y2 were taken by z-minus and x-minus gridlines
        // and we should not draw over them.

        if (fPosition == m_Chart.m_fBeginZ)
        {
          if (!w.x23y2z3.bMustRender)
            continue;

          w.x23y2z3.bMustRender = false;
        }
        else if (fPosition == m_Chart.m_fEndZ)
        {
          if (!w.x23y2z2.bMustRender)
            continue;

          w.x23y2z2.bMustRender = false;
        }

        // Modifying only one coordinates leaving the
        // other one the same as calculated before.

        v1.z = fPosition;
        v2.z = fPosition;
        scene.LineArray.AddLine(ref v1, ref v2);
      }

      scene.LineArray.RenderBorder();
    }
    // Renders stripes which are drawn on the floor.
    private void RenderSeriesStripes(SceneGL scene)
    {
      Axis axis = this.m_Chart.Axis(StandardAxis.Depth);

      // Stripes for Depth axis...

      scene.PolygonOffsetNF(0.5f, 1f);

      StripeBar v = new StripeBar();
      v.Dimensions.x = m_Chart.m_fWidth;
      v.Dimensions.y = m_fWidth;
      v.Center.x = 0;
      v.Center.y = -(m_Chart.m_fHeight + m_fWidth) / 2; // drawing upon a floor
      v.SkipFrontBack();

      float a, b;

      foreach (AxisStripe axisstripe in axis.m_AxisStripes)
      {
        if (axisstripe.GetShowAtWall(ChartWallType.Floor) &&
          scene.CanRenderFE(axisstripe.m_FillEffect))
        {

          axis.GetStriplineCoordinates(axisstripe, out a, out b);

          v.Dimensions.z = Math.Abs(b - a);
          v.Center.z = (b + a) / 2;
          scene.ActivateFillEffect(axisstripe.m_FillEffect);

          // Event sink set:
          scene.SetEventSink(axisstripe.m_Interactivity, 0);

          v.Render(scene);
        }
      }
    }
    // Renders floor wall body: fill effect.
    private void RenderWallBody(SceneGL scene)
    {
      if (!scene.CanRenderFE(this.m_FillEffect))
        return;

      scene.ActivateFillEffect(this.m_FillEffect);

      // Event sink set:
      scene.SetEventSink(this.m_Interactivity, 0);

      GLQuad quad = scene.Quad;

      // Retrieving adjoining walls:

      ChartWall back = m_Chart.Wall(ChartWallType.Back);
      ChartWall front = m_Chart.Wall(ChartWallType.Front);
      ChartWall left = m_Chart.Wall(ChartWallType.Left);
      ChartWall right = m_Chart.Wall(ChartWallType.Right);

      float fBeginX = m_Chart.m_fBeginX;
      float fEndX = m_Chart.m_fEndX;
      float fBeginY = m_Chart.m_fBeginY;
      float fBeginYExt = m_Chart.m_fOuterBeginY;
      float fEndZ = m_Chart.m_fEndZ;
      float fBeginZ = m_Chart.m_fBeginZ;

      if (scene.CurrentTexture != null)
      {
        new Vector(fBeginX, 0, fBeginZ);
        new Vector(fBeginX, 0, fEndZ);
        new Vector(fEndX, 0, fBeginZ);
      }


      quad.FloorSpecialRender(fBeginX, fEndX,
        fEndZ, fBeginZ,
        fBeginY, fBeginYExt);

      if ((m_fWidth > 0) || !m_FillEffect.IsTransparent())
      {

        this.SetTopBottomTextureFace(scene);
        scene.PolygonOffsetNF(0.5f, 1f);

        quad.v1.SetXYZ(fEndX, fBeginYExt, fBeginZ);
        quad.v2.SetXYZ(fBeginX, fBeginYExt, fBeginZ);
        quad.v3.SetXYZ(fBeginX, fBeginYExt, fEndZ);
        quad.v4.SetXYZ(fEndX, fBeginYExt, fEndZ);
        quad.Render();
      }

      scene.PolygonOffsetNF(1f, 2f);

      if (m_fWidth > 0)
      {
        this.SetFrontBackTextureFace(scene);

        if (!front.m_bVisible || front.FillEffect.IsTransparent())
        {
          quad.v1.SetXYZ(fBeginX, fBeginYExt, fBeginZ);
          quad.v2.SetXYZ(fEndX, fBeginYExt, fBeginZ);
          quad.v3.SetXYZ(fEndX, fBeginY, fBeginZ);
          quad.v4.SetXYZ(fBeginX, fBeginY, fBeginZ);
          quad.Render();
        }

        if (!back.m_bVisible || back.FillEffect.IsTransparent())
        {
          quad.v1.SetXYZ(fEndX, fBeginYExt, fEndZ);
          quad.v2.SetXYZ(fBeginX, fBeginYExt, fEndZ);
          quad.v3.SetXYZ(fBeginX, fBeginY, fEndZ);
          quad.v4.SetXYZ(fEndX, fBeginY, fEndZ);
          quad.Render();
        }

        this.SetLeftRightTextureFace(scene);

        if (!left.m_bVisible || left.FillEffect.IsTransparent())
        {
          quad.v1.SetXYZ(fBeginX, fBeginYExt, fEndZ);
          quad.v2.SetXYZ(fBeginX, fBeginYExt, fBeginZ);
          quad.v3.SetXYZ(fBeginX, fBeginY, fBeginZ);
          quad.v4.SetXYZ(fBeginX, fBeginY, fEndZ);
          quad.Render();
        }

        if (!right.m_bVisible || right.FillEffect.IsTransparent())
        {
          quad.v1.SetXYZ(fEndX, fBeginYExt, fBeginZ);
          quad.v2.SetXYZ(fEndX, fBeginYExt, fEndZ);
          quad.v3.SetXYZ(fEndX, fBeginY, fEndZ);
          quad.v4.SetXYZ(fEndX, fBeginY, fBeginZ);
          quad.Render();
        }
      }
    }
    // Renders floor wall: borders.
    private void RenderWallBorders(SceneGL scene, ref WallsRenderInfo w)
    {
      if (!this.m_bVisible || (!this.m_Border.CanRender()))
        return;

      scene.ActivateLineProperties(this.m_Border);

      // Event sink set:
      scene.SetEventSink(this.m_Interactivity, 0);

      GLLineArray array = scene.LineArray;

      // Custom lines:
      w.x23y2z2.Draw(array);
      w.x23y2z3.Draw(array);

      w.z23x2y2.Draw(array);
      w.z23x3y2.Draw(array);

      if (m_fWidth > 0)
      {
        w.y12x3z2.Draw(array);
        w.y12x2z2.Draw(array);
        w.y12x2z3.Draw(array);
        w.y12x3z3.Draw(array);

        w.x23y1z2.Draw(array);
        w.x23y1z3.Draw(array);

        w.z23x2y1.Draw(array);
        w.z23x3y1.Draw(array);
      }

      array.RenderBorder();
    }
  }
}
