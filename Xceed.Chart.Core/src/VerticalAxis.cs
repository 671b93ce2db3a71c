/*
 * Places and draws an axis that runs along the chart's Y direction, for both a 3D scene (SceneGL)
 * and a 2D GDI scene (SceneGDI). CalculateCenterAndDimensions must run first: it fills
 * m_CenterVector and m_DimensionsVector, and every other method here reads them. Those methods are
 * the begin and end vectors, the text origins, the ticks, the const lines, the custom labels and
 * the volumetric body. Each render method maps values to Y through GetValueCoordinate and drops
 * anything that falls outside the ruler. The 3D and 2D variants share their geometry logic; the 2D
 * ones pass coordinates through the scene's ModelScale helpers instead of emitting 3D vertices.
 */
using System;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Axis specialization that represents axes parallel to the vertical axis of the 
  /// chart co-ordinate system (OY). 
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
  public class VerticalAxis : Axis
  {
    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    public VerticalAxis()
    {
      // A vertical axis starts with a numeric scale, and its orientation is fixed here rather than
      // by the caller.
      ScaleMode = AxisScaleMode.Numeric;
      m_AxisOrientation = AxisOrientation.Vertical;

      // Three AxisPosition entries are registered, each bound to a different sync axis id, in the
      // order 3, 2, 4. CalculateCenterAndDimensions later asks this list for the active X and Z
      // entries to pin the axis to a value on another axis.
      AxisPosition axisPosition = new AxisPosition();
      axisPosition.m_SyncAxisId = 3;
      m_arrAxisPositions.Add( axisPosition );

      axisPosition = new AxisPosition();
      axisPosition.m_SyncAxisId = 2;
      m_arrAxisPositions.Add( axisPosition );

      axisPosition = new AxisPosition();
      axisPosition.m_SyncAxisId = 4;
      m_arrAxisPositions.Add( axisPosition );
    }
    #region Internal Methods
    /// <summary>
    /// Fills only the x components of the two endpoints; the caller has already set y. If begin/end
    /// limiting is enabled and the referenced axis is horizontal, both ends are mapped through that
    /// axis. Otherwise the line spans the full chart width from m_fBeginX to m_fEndX.
    /// </summary>
    protected void CalcConstLineX(AxisConstLine cl, ref Vector vecBegin, ref Vector vecEnd)
    {
      if (cl.m_bEnableBeginEnd)
      {
        Axis axis = (Axis)m_Chart.Axis(cl.m_BeginEndAxisId);
        if (axis is HorizontalAxis)
        {
          // Begin
          double dValue = cl.m_dBeginValue;
          // Values are clamped to the other axis's scale before conversion, so out-of-range values
          // land on the scale ends instead of mapping off the axis.
          axis.ClampToScale(ref dValue);
          vecBegin.x = axis.GetValueCoordinate(dValue);

          // End
          dValue = cl.m_dEndValue;
          axis.ClampToScale(ref dValue);
          vecEnd.x = axis.GetValueCoordinate(dValue);

          // Clamp
          axis.ClampToRuler(ref vecBegin.x);
          axis.ClampToRuler(ref vecEnd.x);
          // The early return skips the full-width fallback below. A non-horizontal referenced
          // axis, or a disabled begin/end, falls through to it.
          return;
        }
      }

      vecBegin.x = m_Chart.m_fBeginX;
      vecEnd.x = m_Chart.m_fEndX;
    }
    internal override void CalculateCenterAndDimensions()
    {
      // The ruler runs from the chart's outer begin Y when it starts at 0 percent, and from the
      // ruler's own m_fBegin otherwise. The end uses m_fEndY only at exactly 100 percent.
      float fRulerBegin = ( m_AxisRuler.m_nPositionStartPercent == 0 ) ? m_Chart.m_fOuterBeginY : m_AxisRuler.m_fBegin;
      float fRulerEnd = ( m_AxisRuler.m_nPositionEndPercent == 100 ) ? m_Chart.m_fEndY : m_AxisRuler.m_fEnd;

      // The axis body is a box m_fWidth thick in x and z whose height equals the ruler span. For
      // example, a ruler from 10 to 110 gives a height of 100 and a center y of 60.
      m_DimensionsVector.x = m_fWidth;
      m_DimensionsVector.y = fRulerEnd - fRulerBegin;
      m_DimensionsVector.z = m_fWidth;
      m_CenterVector.y = fRulerBegin + m_DimensionsVector.y / 2.0f;

      // The predefined position picks a chart corner for x and z. Any position not listed leaves
      // the previous center x/z untouched.
      switch ( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_CenterVector.x = m_Chart.m_fOuterBeginX;
          m_CenterVector.z = m_Chart.m_fOuterBeginZ;
          break;

        case AxisPredefinedPosition.FrontRight:
          m_CenterVector.x = m_Chart.m_fOuterEndX;
          m_CenterVector.z = m_Chart.m_fOuterBeginZ;
          break;

        case AxisPredefinedPosition.BackRight:
          m_CenterVector.x = m_Chart.m_fOuterEndX;
          m_CenterVector.z = m_Chart.m_fOuterEndZ;
          break;
      }

      // An active X position overrides the corner x. It converts the stored value through the
      // synced axis, clamping it to that axis's scale first.
      AxisPosition axisPos = m_arrAxisPositions.GetActiveXAxis();
      if ( axisPos != null )
      {
        Axis axis = m_Chart.Axis( axisPos.m_SyncAxisId );
        double dValue = axisPos.m_dValue;
        axis.ClampToScale( ref dValue );
        float _x = axis.GetValueCoordinate( dValue );

        m_CenterVector.x = _x;
      }

      // The Z position works the same way, so an axis can be pinned to a data value in depth
      // independently of x.
      axisPos = m_arrAxisPositions.GetActiveZAxis();
      if ( axisPos != null )
      {
        Axis axis = m_Chart.Axis( axisPos.m_SyncAxisId );
        double dValue = axisPos.m_dValue;

        axis.ClampToScale( ref dValue );
        float _z = axis.GetValueCoordinate( dValue );

        m_CenterVector.z = _z;
      }

      // The position offset is added last, after any override, so it always shifts the final x.
      m_CenterVector.x += m_fPositionOffset;
    }
    public override void CreateNonSerializedObjects()
    {
      base.CreateNonSerializedObjects();

      // The list is cleared before refilling, so repeated calls (for example after
      // deserialization) do not accumulate duplicate walls.
      m_arrAllowedWalls.Clear();
      m_arrAllowedWalls.Add( ChartWallType.Left );
      m_arrAllowedWalls.Add( ChartWallType.Back );
      m_arrAllowedWalls.Add( ChartWallType.Right );
      m_arrAllowedWalls.Add( ChartWallType.Front );
    }
    /// <summary>
    /// Returns the bottom of the axis body, which is the center moved down by half the height. With
    /// center y 60 and height 100 this is y 10, the ruler begin from CalculateCenterAndDimensions.
    /// </summary>
    internal override Vector GetBeginVector()
    {
      Vector vecBegin = m_CenterVector;
      vecBegin.y -= m_DimensionsVector.y / 2.0f;

      return vecBegin;
    }
    /// <summary>
    /// Mirror of GetBeginVector: center y plus half the height, for example 60 + 50 = 110.
    /// </summary>
    internal override Vector GetEndVector()
    {
      Vector vecEnd = m_CenterVector;
      vecEnd.y += m_DimensionsVector.y / 2.0f;

      return vecEnd;
    }
    /// <summary>
    /// Returns false when the value maps outside the ruler so the caller skips that label. The z is
    /// pushed 0.5 in front of the axis center.
    /// </summary>
    internal override bool GetTextOrigin(ref Vector vecOrigin, int nIndex, double dValue, float fOffset)
    {
      vecOrigin.x = m_CenterVector.x + fOffset;
      vecOrigin.y = GetValueCoordinate( dValue );
      vecOrigin.z = m_CenterVector.z + 0.5f;
      if ( !IsCoordinateInRuler( vecOrigin.y ) )
        return false;

      // Staggering cycles labels through m_nStaggerLevels rows. With 3 levels, index 4 gives 4 % 3
      // = 1, a shift of one stagger offset. Left axes shift further left and right axes further
      // right, away from the plot. Other positions get no stagger.
      if ( m_bStaggerTexts )
      {
        switch ( m_PredefinedPos )
        {
          case AxisPredefinedPosition.FrontLeft:
            vecOrigin.x -= m_fStaggerOffset * ( nIndex % m_nStaggerLevels );
            return true;

          case AxisPredefinedPosition.FrontRight:
          case AxisPredefinedPosition.BackRight:
            vecOrigin.x += m_fStaggerOffset * ( nIndex % m_nStaggerLevels );
            return true;
        }
      }

      return true;
    }
    /// <summary>
    /// Draws the outline of one const line, either as a single line at one depth or as the edge of
    /// a plane spanning the chart's depth from m_fBeginZ to m_fEndZ.
    /// </summary>
    protected void RenderConstLineBorders(SceneGL scene, AxisConstLine cl, ref Vector v1, ref Vector v2)
    {
      scene.ActivateLineProperties( cl.m_LineProps );

      float fDepthPos;
      switch ( cl.Style )
      {
        case ConstLineStyle.Line:
          // The depth starts at the axis center z. If it is greater than m_fEndZ, it is limited to
          // at most m_fBeginZ. If it is not greater than m_fEndZ, the line is drawn at m_fEndZ
          // plus 0.01.
          fDepthPos = m_CenterVector.z;
          if ( fDepthPos > m_Chart.m_fEndZ )
          {
            if ( fDepthPos > m_Chart.m_fBeginZ )
              fDepthPos = m_Chart.m_fBeginZ;
          }
          else
            fDepthPos = m_Chart.m_fEndZ + 0.01f;

          scene.Line.v1.SetXYZ( v1.x, v1.y, fDepthPos );
          scene.Line.v2.SetXYZ( v2.x, v2.y, fDepthPos );
          scene.Line.RenderBorder();
          break;

        case ConstLineStyle.Plane:
          // The plane is a quad whose two edges are the const line placed at the begin and at the
          // end depth.
          scene.Quad2S.v1.SetXYZ( v1.x, v1.y, m_Chart.m_fBeginZ );
          scene.Quad2S.v2.SetXYZ( v2.x, v2.y, m_Chart.m_fBeginZ );
          scene.Quad2S.v3.SetXYZ( v2.x, v2.y, m_Chart.m_fEndZ );
          scene.Quad2S.v4.SetXYZ( v1.x, v1.y, m_Chart.m_fEndZ );

          scene.Quad2S.RenderBorder();
          break;
      }
    }
    /// <summary>
    /// Fills the plane of a const line with its fill effect, using the same quad corners as the
    /// border drawn by RenderConstLineBorders.
    /// </summary>
    protected void RenderConstLinePolygons(SceneGL scene, AxisConstLine cl, ref Vector v1, ref Vector v2)
    {
      GLQuad quad = (GLQuad)scene.Quad2S;

      scene.ActivateFillEffect( cl.m_FillEffect );
      // The offset setting is taken from the line properties, the same ones RenderConstLineBorders
      // uses for the border.
      scene.ActivateOffsetNF( cl.m_LineProps );

      quad.v1.SetXYZ( v1.x, v1.y, m_Chart.m_fBeginZ );
      quad.v2.SetXYZ( v2.x, v2.y, m_Chart.m_fBeginZ );
      quad.v3.SetXYZ( v2.x, v2.y, m_Chart.m_fEndZ );
      quad.v4.SetXYZ( v1.x, v1.y, m_Chart.m_fEndZ );

      // Texture coordinates are generated only when a texture is active. The corners v1, v4 and v2
      // give the origin and the two edge directions of the plane.
      if ( scene.CurrentTexture != null )
        scene.CurrentTexture.SetTextureGenerationPlanes( ref quad.v1, ref quad.v4, ref quad.v2 );

      quad.Render();
    }
    /// <summary>
    /// 2D pass: each const line is a single horizontal line, whatever its style. Both endpoints
    /// share the y of the value, and x comes from CalcConstLineX, scaled into scene space.
    /// </summary>
    internal override void RenderConstLines2D(SceneGDI scene)
    {
      Vector v1 = new Vector(), v2 = new Vector();
      AxisConstLine cl;
      for ( int i = 0; i < m_AxisConstlines.Count; i++ )
      {
        cl = (AxisConstLine)m_AxisConstlines[i];
        // The value is tested against the scale first, then its coordinate against the ruler; both
        // must pass for the line to be drawn.
        if ( cl.m_LineProps.CanRender() && IsValueInScale( cl.m_dValue ) )
        {
          v1.y = v2.y = GetValueCoordinate( cl.m_dValue );
          if ( IsCoordinateInRuler( v1.y ) )
          {
            CalcConstLineX( cl, ref v1, ref v2 );

            scene.ActivateLineProperties( cl.m_LineProps, 0 );
            scene.Line.v1 = scene.ModelScale( v1.x, v1.y );
            scene.Line.v2 = scene.ModelScale( v2.x, v2.y );
            scene.Line.Render();
          }
        }
      }
    }
    /// <summary>
    /// 3D border pass over all const lines. The same filtering as the 2D pass applies before
    /// RenderConstLineBorders draws each line.
    /// </summary>
    protected override void RenderConstLinesBorders(SceneGL scene)
    {
      Vector v1 = new Vector(), v2 = new Vector();
      AxisConstLine cl;
      for ( int i = 0; i < m_AxisConstlines.Count; ++i )
      {
        cl = (AxisConstLine)m_AxisConstlines[i];
        if ( cl.m_LineProps.CanRender() && IsValueInScale( cl.m_dValue ) )
        {
          v1.y = v2.y = GetValueCoordinate( cl.m_dValue );
          if ( IsCoordinateInRuler( v1.y ) )
          {
            CalcConstLineX( cl, ref v1, ref v2 );
            RenderConstLineBorders( scene, cl, ref v1, ref v2 );
          }
        }
      }
      // FlushArrays is called once after the loop, not per line, so every border drawn in the loop
      // is sent together.
      scene.FlushArrays();
    }
    protected override void RenderConstLinesPolygons(SceneGL scene)
    {
      Vector v1 = new Vector(), v2 = new Vector();
      AxisConstLine cl;
      for ( int i = 0; i < m_AxisConstlines.Count; ++i )
      {
        cl = (AxisConstLine)m_AxisConstlines[i];
        // Only non-Line styles get a filled polygon, and only when the scene can render the fill
        // effect. Unlike the border pass, this does not check the line properties.
        if ( cl.Style != ConstLineStyle.Line && IsValueInScale( cl.m_dValue ) && scene.CanRenderFE( cl.m_FillEffect ) )
        {
          v1.y = v2.y = GetValueCoordinate( cl.m_dValue );
          if ( IsCoordinateInRuler( v1.y ) )
          {
            CalcConstLineX( cl, ref v1, ref v2 );
            RenderConstLinePolygons( scene, cl, ref v1, ref v2 );
          }
        }
      }
      scene.FlushArrays();
    }
    /// <summary>
    /// Each custom label is placed at its value on the axis, then moved by a polar offset:
    /// m_fOffset at angle m_nAngle degrees. With angle 0 and offset 10 the text sits 10 units to
    /// the right; with 90 it sits 10 units up.
    /// </summary>
    protected override void RenderCustomLabels(SceneGL scene)
    {
      Vector vec = new Vector();
      AxisLabel lab;
      for ( int i = 0; i < m_AxisCustomLabels.Count; i++ )
      {
        lab = m_AxisCustomLabels[i];
        // Labels with empty text are skipped entirely, as are values outside the scale.
        if ( lab.m_sText.Length != 0 && IsValueInScale( lab.m_dValue ) )
        {
          vec.y = GetValueCoordinate( lab.m_dValue );
          if ( IsCoordinateInRuler( vec.y ) )
          {
            double _rad = CommonFunctions.Degree2Rad( lab.m_nAngle );
            float _x = (float)Math.Cos( _rad ) * lab.m_fOffset;
            float _y = (float)Math.Sin( _rad ) * lab.m_fOffset;

            vec.x = m_CenterVector.x + _x;
            vec.y = vec.y + _y;
            // z stays on the axis center, so the label lies in the axis's own depth plane.
            vec.z = m_CenterVector.z;

            lab.TextProps.Render( scene, m_Chart.m_View, vec, lab.m_sText );
          }
        }
      }
    }
    /// <summary>
    /// 2D version of RenderCustomLabels: same polar offset, but the resulting x/y is projected
    /// through the view into a 2D point before rendering.
    /// </summary>
    internal override void RenderCustomLabels2D(SceneGDI scene)
    {
      ViewBase view = m_Chart.m_View;
      Vector vecOrigin = new Vector();
      AxisLabel lab;

      for ( int i = 0; i < m_AxisCustomLabels.Count; i++ )
      {
        lab = m_AxisCustomLabels[i];
        if ( lab.m_sText.Length != 0 && IsValueInScale( lab.m_dValue ) )
        {
          vecOrigin.y = GetValueCoordinate( lab.m_dValue );
          if ( IsCoordinateInRuler( vecOrigin.y ) )
          {
            double _rad = CommonFunctions.Degree2Rad( lab.m_nAngle );
            vecOrigin.x = (float)Math.Cos( _rad ) * lab.m_fOffset + m_CenterVector.x;
            // vecOrigin.y already holds the value coordinate here, so the sine term is added to it
            // rather than replacing it.
            vecOrigin.y = (float)Math.Sin( _rad ) * lab.m_fOffset + vecOrigin.y;

            lab.TextProps.Render2D( scene, view.Project( vecOrigin.x, vecOrigin.y ), lab.m_sText );
          }
        }
      }
    }
    /// <summary>
    /// Draws a leader line from the axis center at the label's value to the point where
    /// RenderCustomLabels places that label's text, using the same angle and offset. A label needs
    /// renderable line properties and non-empty text to get a line.
    /// </summary>
    protected override void RenderCustomLabelsLines(SceneGL scene)
    {
      GLLine line = scene.Line;
      AxisLabel lab;

      for ( int i = 0; i < m_AxisCustomLabels.Count; ++i )
      {
        lab = m_AxisCustomLabels[i];
        if ( lab.LineProps.CanRender() && lab.m_sText.Length != 0 && IsValueInScale( lab.m_dValue ) )
        {
          line.v1.y = GetValueCoordinate( lab.m_dValue );
          if ( IsCoordinateInRuler( line.v1.y ) )
          {
            line.v1.x = m_CenterVector.x;
            line.v1.z = m_CenterVector.z;

            double _rad = CommonFunctions.Degree2Rad( lab.m_nAngle );
            float _x = (float)Math.Cos( _rad ) * lab.m_fOffset;
            float _y = (float)Math.Sin( _rad ) * lab.m_fOffset;

            line.v2.x = line.v1.x + _x;
            line.v2.y = line.v1.y + _y;
            line.v2.z = m_CenterVector.z;

            scene.ActivateLineProperties( lab.LineProps );
            line.RenderBorder();
          }
        }
      }
    }
    /// <summary>
    /// 2D leader lines: same endpoints as the 3D version, with each endpoint scaled into scene
    /// space through ModelScale.
    /// </summary>
    internal override void RenderCustomLabelsLines2D(SceneGDI scene)
    {
      AxisLabel lab;

      for ( int i = 0; i < m_AxisCustomLabels.Count; ++i )
      {
        lab = (AxisLabel)m_AxisCustomLabels[i];
        if ( lab.LineProps.CanRender() && lab.m_sText.Length != 0 && IsValueInScale( lab.m_dValue ) )
        {
          float _crd = GetValueCoordinate( lab.m_dValue );
          if ( IsCoordinateInRuler( _crd ) )
          {
            double _rad = CommonFunctions.Degree2Rad( lab.m_nAngle );
            float _x = (float)Math.Cos( _rad ) * lab.m_fOffset;
            float _y = (float)Math.Sin( _rad ) * lab.m_fOffset;

            scene.Line.v1 = scene.ModelScale( m_CenterVector.x, _crd );
            scene.Line.v2 = scene.ModelScale( m_CenterVector.x + _x, _crd + _y );

            scene.ActivateLineProperties( lab.LineProps, 0 );
            scene.Line.Render();
          }
        }
      }
    }
    protected override void RenderMajorTicks(SceneGL scene)
    {
      float _crd;
      // A line-style axis has no thickness, so ticks start at the center. A volumetric axis starts
      // them half its width out, on the box surface.
      float fHVolumeOffset = ( m_AxisStyle == AxisStyle.Line ) ? 0.0f : m_fWidth / 2.0f;

      Vector innerBegin = new Vector(), innerEnd = new Vector(), outerBegin = new Vector(), outerEnd = new Vector();
      // All tick endpoints share one z, the front face of the axis body.
      innerBegin.z = m_CenterVector.z + fHVolumeOffset;
      innerEnd.z = innerBegin.z;
      outerBegin.z = innerBegin.z;
      outerEnd.z = innerBegin.z;

      // Inner ticks point toward the plot and outer ticks away from it. Example for FrontLeft with
      // center x 10, width 4, inner length 5 and outer length 3: inner runs from 12 to 17 and
      // outer from 8 to 5. Right-hand positions mirror these signs.
      switch ( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          innerBegin.x = m_CenterVector.x + fHVolumeOffset;
          innerEnd.x = innerBegin.x + m_fInnerTickLength;
          outerBegin.x = m_CenterVector.x - fHVolumeOffset;
          outerEnd.x = outerBegin.x - m_fOuterTickLength;
          break;

        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          innerBegin.x = m_CenterVector.x - fHVolumeOffset;
          innerEnd.x = innerBegin.x - m_fInnerTickLength;
          outerBegin.x = m_CenterVector.x + fHVolumeOffset;
          outerEnd.x = outerBegin.x + m_fOuterTickLength;
          break;

        // Positions other than the three handled here draw no major ticks at all.
        default:
          return;
      }

      // Inner and outer ticks are independent passes. Each is skipped when its line properties
      // cannot render or its length is not positive.
      if ( m_InnerTickLineProps.CanRender() && m_fInnerTickLength > 0 )
      {
        scene.ActivateLineProperties( m_InnerTickLineProps );
        for ( int i = 0; i < m_Scale.m_arrMajorTicks.Count; ++i )
        {
          _crd = GetValueCoordinate( CommonFunctions.ToDouble( m_Scale.m_arrMajorTicks[i] ) );
          if ( IsCoordinateInRuler( _crd ) )
          {
            innerBegin.y = _crd;
            innerEnd.y = _crd;

            scene.Line.v1 = innerBegin;
            scene.Line.v2 = innerEnd;
            scene.Line.RenderBorderOverlap();
          }
        }
      }

      if ( m_OuterTickLineProps.CanRender() && m_fOuterTickLength > 0 )
      {
        scene.ActivateLineProperties( m_OuterTickLineProps );
        for ( int i = 0; i < m_Scale.m_arrMajorTicks.Count; ++i )
        {
          _crd = GetValueCoordinate( CommonFunctions.ToDouble( m_Scale.m_arrMajorTicks[i] ) );
          if ( IsCoordinateInRuler( _crd ) )
          {
            outerBegin.y = _crd;
            outerEnd.y = _crd;

            scene.Line.v1 = outerBegin;
            scene.Line.v2 = outerEnd;
            scene.Line.RenderBorderOverlap();
          }
        }
      }
    }
    /// <summary>
    /// 2D major ticks use the same x geometry as the 3D pass. The x endpoints are constant for
    /// every tick, so they are scaled once before the loop and only y is scaled per tick.
    /// </summary>
    internal override void RenderMajorTicks2D(SceneGDI scene)
    {
      float fHVolumeOffset = ( m_AxisStyle == AxisStyle.Line ) ? 0.0f : m_fWidth / 2.0f;

      float fInBegin, fInEnd, fOutBegin, fOutEnd;

      switch ( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          fInBegin = m_CenterVector.x + fHVolumeOffset;
          fInEnd = fInBegin + m_fInnerTickLength;
          fOutBegin = m_CenterVector.x - fHVolumeOffset;
          fOutEnd = fOutBegin - m_fOuterTickLength;
          break;

        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          fInBegin = m_CenterVector.x - fHVolumeOffset;
          fInEnd = fInBegin - m_fInnerTickLength;
          fOutBegin = m_CenterVector.x + fHVolumeOffset;
          fOutEnd = fOutBegin + m_fOuterTickLength;
          break;

        default:
          return;
      }

      float _crd;

      if ( m_InnerTickLineProps.CanRender() && m_fInnerTickLength > 0 )
      {
        scene.ActivateLineProperties( m_InnerTickLineProps, 0 );

        // fInBegin and fInEnd are overwritten with scene-space values here. They must not be
        // scaled again inside the loop.
        fInBegin = scene.ModelScaleX( fInBegin );
        fInEnd = scene.ModelScaleX( fInEnd );
        for ( int i = 0; i < m_Scale.m_arrMajorTicks.Count; ++i )
        {
          _crd = GetValueCoordinate( CommonFunctions.ToDouble( m_Scale.m_arrMajorTicks[i] ) );
          if ( IsCoordinateInRuler( _crd ) )
          {
            _crd = scene.ModelScaleY( _crd );
            scene.Line.v1.X = fInBegin;
            scene.Line.v1.Y = _crd;
            scene.Line.v2.X = fInEnd;
            scene.Line.v2.Y = _crd;
            scene.Line.Render();
          }
        }
      }
      if ( m_OuterTickLineProps.CanRender() && m_fOuterTickLength > 0 )
      {
        scene.ActivateLineProperties( m_OuterTickLineProps, 0 );

        fOutBegin = scene.ModelScaleX( fOutBegin );
        fOutEnd = scene.ModelScaleX( fOutEnd );
        for ( int i = 0; i < m_Scale.m_arrMajorTicks.Count; ++i )
        {
          _crd = GetValueCoordinate( CommonFunctions.ToDouble( m_Scale.m_arrMajorTicks[i] ) );
          if ( IsCoordinateInRuler( _crd ) )
          {
            _crd = scene.ModelScaleY( _crd );
            scene.Line.v1.X = fOutBegin;
            scene.Line.v1.Y = _crd;
            scene.Line.v2.X = fOutEnd;
            scene.Line.v2.Y = _crd;
            scene.Line.Render();
          }
        }
      }
    }
    /// <summary>
    /// Minor ticks are drawn only on the outer side of the axis, with m_fMinorTickLength, and only
    /// when CanRenderMinorTicks allows it.
    /// </summary>
    protected override void RenderMinorTicks(SceneGL scene)
    {
      if ( !CanRenderMinorTicks() )
        return;

      float fHVolumeOffset = ( m_AxisStyle == AxisStyle.Line ) ? 0.0f : m_fWidth / 2.0f;

      Vector begin = new Vector(), end = new Vector();
      begin.z = m_CenterVector.z + fHVolumeOffset;
      end.z = begin.z;

      // Left axes extend minor ticks toward negative x and right axes toward positive x, matching
      // the outer major ticks. Other positions draw nothing.
      switch ( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          begin.x = m_CenterVector.x - fHVolumeOffset;
          end.x = begin.x - m_fMinorTickLength;
          break;

        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          begin.x = m_CenterVector.x + fHVolumeOffset;
          end.x = begin.x + m_fMinorTickLength;
          break;

        default:
          return;
      }

      scene.ActivateLineProperties( m_MinorTickLineProps );
      for ( int i = 0; i < m_Scale.m_arrMinorTicks.Count; ++i )
      {
        float _crd = GetValueCoordinate( CommonFunctions.ToDouble( m_Scale.m_arrMinorTicks[i] ) );
        if ( IsCoordinateInRuler( _crd ) )
        {
          begin.y = _crd;
          end.y = _crd;

          scene.Line.v1 = begin;
          scene.Line.v2 = end;
          scene.Line.RenderBorderOverlap();
        }
      }
    }
    /// <summary>
    /// 2D minor ticks mirror RenderMinorTicks. The x pair is scaled once, and each tick's y is
    /// converted and then scaled per tick.
    /// </summary>
    internal override void RenderMinorTicks2D(SceneGDI scene)
    {
      if ( !CanRenderMinorTicks() )
        return;

      float fHVolumeOffset = ( m_AxisStyle == AxisStyle.Line ) ? 0.0f : m_fWidth / 2.0f;

      float fInBegin, fInEnd;

      switch ( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          fInBegin = m_CenterVector.x - fHVolumeOffset;
          fInEnd = fInBegin - m_fMinorTickLength;
          break;

        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          fInBegin = m_CenterVector.x + fHVolumeOffset;
          fInEnd = fInBegin + m_fMinorTickLength;
          break;

        default:
          return;
      }

      fInBegin = scene.ModelScaleX( fInBegin );
      fInEnd = scene.ModelScaleX( fInEnd );

      scene.ActivateLineProperties( m_MinorTickLineProps, 0 );
      for ( int i = 0; i < m_Scale.m_arrMinorTicks.Count; ++i )
      {
        float _crd = GetValueCoordinate( CommonFunctions.ToDouble( m_Scale.m_arrMinorTicks[i] ) );
        if ( IsCoordinateInRuler( _crd ) )
        {
          _crd = scene.ModelScaleY( _crd );
          scene.Line.v1.X = fInBegin;
          scene.Line.v1.Y = _crd;
          scene.Line.v2.X = fInEnd;
          scene.Line.v2.Y = _crd;
          scene.Line.Render();
        }
      }
    }
    /// <summary>
    /// The volumetric body is the axis-parallel primitive centered and sized from
    /// CalculateCenterAndDimensions. bBorders chooses between drawing its outline and its filled
    /// faces.
    /// </summary>
    protected override void RenderVolumetricAxis(SceneGL scene, Xceed.Chart.GraphicsGL.GLAxisParallelPrimitive prim, bool bBorders)
    {
      prim.Center = m_CenterVector;
      prim.Dimensions = m_DimensionsVector;

      if ( bBorders )
        prim.RenderBorder();
      else
        prim.Render();
    }
    #endregion
  }
}
