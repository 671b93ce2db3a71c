/*
 * Draws one frame of the chart control in a fixed order of 3D and 2D passes, and maps bar and
 * point style values to the shape primitives the base device provides. OnRender reaches the
 * control through m_Parent, so SetParent or UpdateBackpointers must run before any render. Refresh
 * sets a flag that makes the next OnRender rebuild automatic legend items from every chart; the
 * flag is then cleared, so later frames reuse those items. RenderPrimitive lets chart code draw
 * one shape per render pass: it fills the shape on the primary and shadow passes and draws its
 * border on the secondary pass.
 */
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Represents the 3D scene that contains all the scene items.
  /// </summary>
  /// <remarks>
  /// Refresh needs to be called on the current SceneGL after every change
  /// in the SceneGL.
  /// </remarks>
  [ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
  public class SceneGL : GLDevice,
    IRebindable
  {
    internal const float fStippleFixPL = 0.5f;
    internal const float fStippleFixPP = 0.1f;

    #region private members

    /// <summary>
    /// True at construction and after every Refresh, so the first render, and the first render
    /// after each Refresh, repopulate the automatic legends; OnRender clears it once that is done.
    /// </summary>
    private bool m_bUpdateAutoLegendItems = true;

    #endregion private members

    #region internal members

    internal GLAxisParallelPrimitive m_CacheAxisParallelPrim = null;
    internal GLSegmentPrimitive m_CacheSegmentPrim = null;

    #endregion internal members

    #region protected members

    /// <summary>
    /// Set by SetParent or UpdateBackpointers; GetControl casts through it, so it must be set
    /// before OnRender runs.
    /// </summary>
    protected IRebindableParent m_Parent;

    #endregion protected members

    #region Constructors

    internal SceneGL() : base()
    {
      // Calls the virtual hook; an override in a derived type runs before that derived type's own
      // constructor body.
      this.CreateNonSerializedObjects();
    }

    #endregion Constructors

    #region internal methods

    /// <summary>
    /// Get the GLPrimitive associated to the specified BarStyle.
    /// </summary>
    /// <param name="style">The style of bar for which to get the appropriate GLPrimitive.</param>
    /// <returns>The requested GLPrimitive.</returns>
    internal GLAxisParallelPrimitive GetPrimitiveFromBarStyle( BarStyle style )
    {
      // Ellipsoid uses the Sphere primitive, and any value without a case, such as an unlisted
      // integer cast to BarStyle, falls back to Bar.
      switch( style )
      {
        case BarStyle.Bar:
          return Bar;
        case BarStyle.Cylinder:
          return Cylinder;
        case BarStyle.Cone:
          return Cone;
        case BarStyle.InvertedCone:
          return InvertedCone;
        case BarStyle.Pyramid:
          return Pyramid;
        case BarStyle.InvertedPyramid:
          return InvertedPyramid;
        case BarStyle.Ellipsoid:
          return Sphere;
        case BarStyle.SmoothEdgeBar:
          return SmoothEdgeBar;
        case BarStyle.CutEdgeBar:
          return CutEdgeBar;
        default:
          return Bar;
      }
    }

    /// <summary>
    /// Get the GLPrimitive associated to the specified PointStyle.
    /// </summary>
    /// <param name="style">The style of point for which to get the appropriate GLPrimitive.</param>
    /// <returns>The requested GLPrimitive.</returns>
    internal GLAxisParallelPrimitive GetPrimitiveFromPointStyle( PointStyle style )
    {
      // Works like the bar mapping, but PointStyle adds the flat marker shapes Ellipse, Cross,
      // DiagonalCross and Star; unknown values also yield Bar.
      switch( style )
      {
        case PointStyle.Bar:
          return Bar;
        case PointStyle.Cylinder:
          return Cylinder;
        case PointStyle.Cone:
          return Cone;
        case PointStyle.InvertedCone:
          return InvertedCone;
        case PointStyle.Pyramid:
          return Pyramid;
        case PointStyle.InvertedPyramid:
          return InvertedPyramid;
        case PointStyle.Sphere:
          return Sphere;
        case PointStyle.Ellipse:
          return Ellipse;
        case PointStyle.Cross:
          return Cross;
        case PointStyle.DiagonalCross:
          return DiagonalCross;
        case PointStyle.Star:
          return Star;
        default:
          return Bar;
      }
    }

    #endregion internal methods

    #region Rendering

    public override void OnRender()
    {
      ChartControlBase control = GetControl();

      // The background is drawn first, so everything later in the frame paints over it.
      this.Camera.Activate( null, false, false );
      control.m_Background.Render( this );

      // Watermarks are drawn with false here, before the charts; the same collection is drawn
      // again with true after the legends.
      this.Activate2DRendering();
      this.Camera.Activate( null, false, true );
      control.m_Watermarks.Render( this, false );
      this.Deactivate2DRendering();

      //Charts
      foreach( Chart chart in control.m_Charts )
      {
        chart.Render( this );
      }

      //Ticks and Labels; 2D rendering
      this.Activate2DRendering();
      this.Camera.Activate( null, false, true );
      foreach( Chart chart in control.m_Charts )
      {
        chart.RenderTexts( this );
      }

      // Automatic legends are emptied before each chart calls PopulateLegend, so every chart's
      // items appear once, in chart order.
      if( m_bUpdateAutoLegendItems )
      {
        control.m_Legends.ClearItemsFromAutoLegends();

        foreach( Chart chart in control.m_Charts )
        {
          chart.PopulateLegend();
        }

        m_bUpdateAutoLegendItems = false;
      }

      control.m_Legends.Render( this );

      control.m_Watermarks.Render( this, true );

      control.m_Labels.Render( this );

      // Interactivity overlays are skipped when drawing to a bitmap surface, so bitmap output
      // never contains them.
      if( !this.IsBitmapRenderSurface() )
      {
        RenderOverlay();
      }

      // The camera is reactivated with its last flag false just before the frame foreground, which
      // is the last thing drawn.
      this.Camera.Activate( null, false, false );
      control.m_Background.RenderFrameForeground( this ); //should be rendered near the end of the rendering pass
      this.Deactivate2DRendering();

    }

    public override void Refresh()
    {
        // The flag is set before base.Refresh, so any render that the base call starts already
        // rebuilds the legends.
        m_bUpdateAutoLegendItems = true;
        base.Refresh();
    }

    public override void RenderOverlay()
    {
      // Each interactivity operation held by the base device draws itself in list order, on top of
      // the scene.
      foreach( InteractivityOperation op in m_InteractivityOperations )
      {
        op.Render( this );
      }
    }

    /// <summary>
    /// Helper method to simplify the creation and fullfilment of GLPrimitive to be rendered.
    /// </summary>
    /// <param name="prim">The primitive to render</param>
    /// <param name="fe">The fill effect of that primitive</param>
    /// <param name="lp">The line properties of that primitive.</param>
    internal void RenderPrimitive( GLPrimitive prim, FillEffect fe, LineProperties lp )
    {
      // Primary and shadow passes fill the shape, with an offset taken from the line properties;
      // the secondary pass draws only the border with those line properties; any other pass draws
      // nothing.
      switch( this.CurrentPass )
      {
        case RenderPass.Primary:
        case RenderPass.ShadowPrimary:
          this.ActivateFillEffect( fe );
          this.ActivateOffsetNF( lp );
          prim.Render();
          break;
        case RenderPass.Secondary:
          this.ActivateLineProperties( lp );
          prim.RenderBorder();
          break;
        default:
          //We don't explicitly handle auto calculations passes here because we don't know
          //the bounding box dimensions yet.
          break;
      }
    }

    #endregion

    #region interface implementations

    #region IRebindable

    /// <summary>
    /// This method removes all the backpointers in the object hierarchy.
    /// </summary>
    [ System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never ) ]
    public virtual void ClearBackpointers()
    {
      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.ClearBackpointers( this );
    }

    [ System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never ) ]
    public virtual void CreateNonSerializedObjects()
    {
    }

    protected ChartControlBase GetControl()
    {
      // Asks the parent to convert itself to the control; this throws NullReferenceException if no
      // parent has been set yet.
      return ( ChartControlBase ) m_Parent.ConvertTo( typeof( ChartControlBase ) );
    }

    /// <summary>
    /// This method returns the parent object of this object.
    /// </summary>
    /// <returns>The parent of this object.</returns>
    [ System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never ) ]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    }

    /// <summary>
    /// Tells an object to store a reference to its parent.
    /// </summary>
    /// <param name="parent">the parent</param>
    [ System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never ) ]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }

    /// <summary>
    /// This method rebinds a deserialized hierarchy of objects to one another if their are 
    /// any dependencies on each other.
    /// </summary>
    /// <param name="parent"></param>
    [ System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never ) ]
    public virtual void UpdateBackpointers( IRebindableParent parent )
    {
      this.m_Parent = parent;

      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.UpdateBackpointers( this, parent );
    }

    #endregion IRebindable

    #endregion interface implementations

    #region Static members

    /// <summary>
    /// Helper to calculate the triple product of three vectors.
    /// </summary>
    /// <param name="a">The first vector</param>
    /// <param name="b">The second vector</param>
    /// <param name="c">The third vector</param>
    /// <returns>The triple product</returns>
    internal static float TripleOrientationXY( Vector a, Vector b, Vector c )
    {
      // Returns the z component of the cross product of (b - a) and (c - a), which is twice the
      // signed area of triangle abc. For a=(0,0), b=(1,0), c=(0,1) it gives (1-0)*(1-0) -
      // (0-0)*(0-0) = 1. The result is positive for counterclockwise order in a y-up frame,
      // negative for clockwise, and zero when the points are collinear.
      return ( c.y - a.y ) * ( b.x - a.x ) - ( b.y - a.y ) * ( c.x - a.x );
    }

    #endregion Static members
  }
}
