/*
 * Provides the shared logic for surface series drawn through the GL scene: palette, fill and frame
 * settings, per-pass rendering and palette-based legend entries. Render drives each frame.
 * InitRenderCache points m_Palette at the automatic or the custom palette and copies it and the
 * fill alpha into the shared m_ZoneTriangle. BuildAutoPalette then refills the automatic palette.
 * Opaque fills are drawn in the Built pass, and translucent fills wait for the AlphaForced pass.
 * Derived classes supply the geometry through the abstract methods, which call back into
 * RenderZoneFilledTriangle, RenderZoneFramedTriangle and RenderMeshLine so that they use the same
 * m_ZoneTriangle state.
 */
namespace Xceed.Chart.Core
{
  using System;
  using Xceed.Chart.GraphicsCore;
  using Xceed.Chart.GraphicsGL;
  using Xceed.Chart.Standard;
  using Xceed.Chart.Utilities;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;


  [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
  [Serializable]
  public abstract class SurfaceSeriesBase : SeriesBase, IDataUserControl
  {
    #region Non-Serialized Fields

    /// <summary>
    /// Colors for automatic palette entries, picked by entry index modulo 8, so the ninth entry
    /// starts again at red.
    /// </summary>
    [NonSerialized]
    internal static Color[] m_arrPalColors = 
      {
        Color.Red, Color.Orange, Color.Yellow, Color.LightGreen, Color.LimeGreen,
        Color.CornflowerBlue, Color.MediumSlateBlue, Color.Purple
      };

    /// <summary>
    /// Palette that BuildAutoPalette fills; CreateNonSerializedObjects creates it if needed, and
    /// InitRenderCache makes it active when AutomaticPalette is true.
    /// </summary>
    [NonSerialized]
    [ChildField]
    internal Palette m_AutoPalette;

    /// <summary>
    /// Upper end of the data range that BuildAutoPalette divides into equal zones when the palette
    /// is not synced to the axis.
    /// </summary>
    [NonSerialized]
    internal double m_dDataMaxY;

    /// <summary>
    /// Lower end of that data range; it is the value of the first automatic palette entry in the
    /// unsynced case.
    /// </summary>
    [NonSerialized]
    internal double m_dDataMinY;

    /// <summary>
    /// Vertical coordinate for flat (contour) drawing, set by CalcFlatElevation only when DrawFlat
    /// is on.
    /// </summary>
    [NonSerialized]
    internal float m_fFlatElevation;

    /// <summary>
    /// Fill opacity from 0 to 1, taken from the diffuse color's alpha byte; only exactly 1 counts
    /// as opaque in Render.
    /// </summary>
    [NonSerialized]
    internal float m_fPaletteAlpha;

    /// <summary>
    /// Active palette, either m_AutoPalette or m_CustomPalette; it is null until InitRenderCache
    /// first runs, and the legend and zone methods read it.
    /// </summary>
    [NonSerialized]
    internal Palette m_Palette;

    /// <summary>
    /// Set by Render for each pass: front-right to back-left for opaque fills, back-left to
    /// front-right for the alpha passes.
    /// </summary>
    [NonSerialized]
    internal RenderOrder m_RenderOrder;

    /// <summary>
    /// Shared helper that splits geometry along palette isolines; its palette and alpha are
    /// reassigned on each InitRenderCache call.
    /// </summary>
    [NonSerialized]
    [ChildField]
    internal ZoneTriangle m_ZoneTriangle;
    #endregion

    #region Fields
    protected bool m_bAutomaticPalette = true;
    protected bool m_bDrawFlat = false;
    protected bool m_bPaletteFrame = false;
    protected bool m_bSmoothPalette = false;
    protected bool m_bSyncPaletteWithAxisScale = true;
    protected double m_dPositionValue = 0;
    protected FillEffect m_FillEffect = new FillEffect();
    protected SurfaceFillStyle m_FillStyle = SurfaceFillStyle.Zone;
    protected LineProperties m_FrameLine = new LineProperties();
    protected SurfaceFrameStyle m_FrameStyle = SurfaceFrameStyle.Contour;
    /// <summary>
    /// Number of equal zones in an unsynced automatic palette; the setter keeps it at least 1.
    /// </summary>
    protected int m_nPaletteSteps = 3;
    protected SurfacePositionMode m_PositionMode = SurfacePositionMode.AxisBegin;
    protected Palette m_CustomPalette;
    protected ValueFormatting m_ValueFormat = new ValueFormatting();
    #endregion

    #region Constructor

    [EditorBrowsable( EditorBrowsableState.Never )]
    public SurfaceSeriesBase()
    {
      // The Interactivity property casts this field to SurfaceSeriesInteractivity, so it is
      // created with that type here.
      this.m_Interactivity = new SurfaceSeriesInteractivity();
      // Default legend text for each zone; PopulateLegendSeriesCustom substitutes both
      // placeholders in its non-smooth branch.
      this.m_Legend.m_sFormat = "<zone_begin> - <zone_end>";

      // Default custom palette has two entries, 0 in red and 100 in blue, which gives exactly one
      // zone.
      this.m_CustomPalette = new Palette();
      this.m_CustomPalette.Add( 0, Color.Red );
      this.m_CustomPalette.Add( 100, Color.Blue );

      this.m_Palette = null;
      this.m_fPaletteAlpha = 1f;
      this.m_RenderOrder = RenderOrder.FrontRight2BackLeft;

      this.m_dDataMinY = 0;
      this.m_dDataMaxY = 0;
    }

    #endregion

    #region Properties - Public

    /// <summary>
    /// <para>Switches between automatic and custom palette mode.</para>
    /// </summary>		
    [DefaultValue( true )]
    [Category( "Palette" )]
    [Description( "Switches between automatic and custom palette mode." )]
    public bool AutomaticPalette
    {
      get
      {
        return this.m_bAutomaticPalette;
      }
      set
      {
        this.m_bAutomaticPalette = value;
      }
    }

    /// <summary>
    /// <para>Use this property to display the surface in flat mode (contour chart).</para>
    /// </summary>		
    [DefaultValue( false )]
    [Category( "Contour Chart" )]
    [Description( "Draws the surface in flat mode (contour chart)." )]
    public bool DrawFlat
    {
      get
      {
        return this.m_bDrawFlat;
      }
      set
      {
        this.m_bDrawFlat = value;
      }
    }

    /// <summary>
    /// <para>Gives access to the FillEffect object controlling the appearance of the surface.</para>
    /// </summary>		
    [Category( "Appearance" )]
    [Description( "Controls the fill effect applied to the surface." )]
    public FillEffect FillEffect
    {
      get
      {
        return this.m_FillEffect;
      }
      set
      {
        this.m_FillEffect = value;
      }
    }

    /// <summary>
    /// <para>Controls the way in which the surface is filled.</para>
    /// </summary>		
    [DefaultValue( SurfaceFillStyle.Zone )]
    [Category( "Appearance" )]
    [Description( "Controls the way in which the surface is filled." )]
    public SurfaceFillStyle FillStyle
    {
      get
      {
        return this.m_FillStyle;
      }
      set
      {
        this.m_FillStyle = value;
      }
    }

    /// <summary>
    /// <para>Gives access to the LineProperties object controlling the appearance of the surface frame lines and dots.</para>
    /// </summary>		
    [Category( "Appearance" )]
    [Description( "Controls the appearance of the surface frame lines and dots." )]
    public LineProperties FrameLine
    {
      get
      {
        return this.m_FrameLine;
      }
      set
      {
        this.m_FrameLine = value;
      }
    }

    /// <summary>
    /// <para>Controls the surface frame style.</para>
    /// </summary>		
    [DefaultValue( SurfaceFrameStyle.Contour )]
    [Category( "Appearance" )]
    [Description( "Controls the surface frame style." )]
    public SurfaceFrameStyle FrameStyle
    {
      get
      {
        return this.m_FrameStyle;
      }
      set
      {
        this.m_FrameStyle = value;
      }
    }

    /// <summary>
    /// Use this property to access the <see cref="SurfaceSeriesInteractivity" /> object associated with the series
    /// instance. Use the interactivity object to configure various interactivity features, including specific ones
    /// for Surface series.
    /// </summary>
    [Category( "Interactivity" )]
    [Description( "" )]
    public new SurfaceSeriesInteractivity Interactivity
    {
      get
      {
        return ( SurfaceSeriesInteractivity )this.m_Interactivity;
      }
      set
      {
        this.m_Interactivity = value;
      }
    }

    /// <summary>
    /// <para>Gives access to the custom palette associated with the surface.</para>
    /// </summary>		
    [Category( "Palette" )]
    [Description( "Gives access to the custom palette associated with the surface." )]
    public Palette Palette
    {
      get
      {
        return this.m_CustomPalette;
      }
      set
      {
        this.m_CustomPalette = value;
      }
    }

    /// <summary>
    /// <para>If you want that the frame is displayed with the current palette colors, set this property to true.</para>
    /// </summary>
    [DefaultValue( false )]
    [Category( "Appearance" )]
    [Description( "When set to true the frame is displayed with the current palette colors." )]
    public bool PaletteFrame
    {
      get{ return m_bPaletteFrame; }
      set{ m_bPaletteFrame = value; }
    }

    /// <summary>
    /// <para>Controls the number of entries in the automatic palette.</para>
    /// </summary>		
    [DefaultValue( 3 )]
    [Category( "Palette" )]
    [Description( "Controls the number of entries in the automatic palette." )]
    public int PaletteSteps
    {
      get
      {
        return this.m_nPaletteSteps;
      }
      set
      {
        // Values below 1 are clamped, so 0 or -5 becomes 1 and the division in BuildAutoPalette
        // never divides by zero.
        this.m_nPaletteSteps = Math.Max( 1, value );
      }
    }

    /// <summary>
    /// <para>Indicates the vertical position of the surface. Used in flat mode only.</para>
    /// </summary>		
    [DefaultValue( SurfacePositionMode.AxisBegin )]
    [Category( "Contour Chart" )]
    [Description( "Controls the vertical position of the surface. Used in flat mode only." )]
    public SurfacePositionMode PositionMode
    {
      get
      {
        return this.m_PositionMode;
      }
      set
      {
        this.m_PositionMode = value;
      }
    }

    /// <summary>
    /// <para>Specifies the value for the vertical position of the surface. Used in flat mode only.</para>
    /// </summary>		
    [DefaultValue( 0.0d )]
    [Category( "Contour Chart" )]
    [Description( "Specifies the value for the vertical position of the surface. Used in flat mode only." )]
    public double PositionValue
    {
      get
      {
        return this.m_dPositionValue;
      }
      set
      {
        this.m_dPositionValue = value;
      }
    }

    /// <summary>
    /// <para>If this property is enabled the zone colors gradate smoothly from one to another.</para>
    /// </summary>		
    [DefaultValue( false )]
    [Category( "Palette" )]
    [Description( "When this property is enabled the zone colors gradate smoothly from one to another." )]
    public bool SmoothPalette
    {
      get
      {
        return this.m_bSmoothPalette;
      }
      set
      {
        this.m_bSmoothPalette = value;
      }
    }

    /// <summary>
    /// <para>Use this property to synchronize the automatic palette with the current scale of the vertical axis.</para>
    /// </summary>
    [DefaultValue( true )]
    [Category( "Palette" )]
    [Description( "Synchronizes the automatic palette with the current scale of the vertical axis." )]
    public bool SyncPaletteWithAxisScale
    {
      get{ return m_bSyncPaletteWithAxisScale; }
      set{ m_bSyncPaletteWithAxisScale = value; }
    }
    /// <summary>
    /// <para>Gives access to the ValueFormatting object controlling the formatting of the elevation values.</para>
    /// </summary>		
    [Category( "Formatting" )]
    [Description( "Gives access to the ValueFormatting object controlling the formatting of the elevation values." )]
    public ValueFormatting ValueFormatting
    {
      get
      {
        return this.m_ValueFormat;
      }
    }
    #endregion

    #region Internal Methods

    /// <summary>
    /// Refills the active palette only in automatic mode, where InitRenderCache has already pointed
    /// m_Palette at m_AutoPalette. It clears the palette first so repeated renders don't pile up
    /// entries. In the unsynced case it adds PaletteSteps + 1 evenly spaced entries: for min 0, max
    /// 90 and 3 steps, delta is 30 and the entries are 0, 30, 60 and 90, colored red, orange,
    /// yellow and light green.
    /// </summary>
    internal void BuildAutoPalette()
    {
      if( m_bAutomaticPalette )
      {
        m_Palette.Clear();

        if( m_bSyncPaletteWithAxisScale )
        {
          // Synced mode adds one entry per displayed major tick of the vertical axis, so the zones
          // follow the axis labels.
          for( int i = 0; i < m_VerticalAxis.m_arrDisplayedMajorTicks.Count; i++ )
          {
            m_Palette.Add( CommonFunctions.ToDouble( m_VerticalAxis.m_arrDisplayedMajorTicks[ i ] ), m_arrPalColors[ i % 8 ] );
          }
          return;
        }

        double dZone = 0;
        double dDelta = ( m_dDataMaxY - m_dDataMinY ) / m_nPaletteSteps;
        // When min equals max the delta would be 0 and every entry would have the same value; 0.01
        // keeps the entries distinct.
        if( dDelta == 0 )
          dDelta = 0.01;
        for( int i = 0; i <= m_nPaletteSteps; i++ )
        {
          dZone = m_dDataMinY + ( i ) * dDelta;
          m_Palette.Add( dZone, m_arrPalColors[ i % 8 ] );
        }
      }
    }

    /// <summary>
    /// Maps PositionMode to a vertical coordinate: the axis ruler's begin or end, or the coordinate
    /// of PositionValue. A mode not listed leaves the previous elevation unchanged.
    /// </summary>
    internal void CalcFlatElevation()
    {
      switch( this.m_PositionMode )
      {
        case SurfacePositionMode.AxisBegin:
          this.m_fFlatElevation = this.m_VerticalAxis.m_AxisRuler.m_fBegin;
          break;
        case SurfacePositionMode.AxisEnd:
          this.m_fFlatElevation = this.m_VerticalAxis.m_AxisRuler.m_fEnd;
          break;
        case SurfacePositionMode.CustomValue:
          this.m_fFlatElevation = this.m_VerticalAxis.GetValueCoordinate( this.m_dPositionValue );
          break;
      }
      // An elevation exactly equal to the chart's Y begin is moved up by 0.2 so the flat surface
      // doesn't lie on that coordinate.
      if( this.m_fFlatElevation == this.m_Chart.m_fBeginY )
        this.m_fFlatElevation += 0.2f;
    }

    /// <summary>
    /// Surfaces are never drawn on the legacy render device, whatever the base class decides.
    /// </summary>
    internal override bool CanRender()
    {
      if( this.m_ChartControl.m_Settings.RenderDevice == RenderDevice.Legacy )
        return false;
      return base.CanRender();
    }

    internal abstract int GetCellCountX();

    /// <summary>
    /// Creates each helper only when it is null, so repeated calls keep the existing zone triangle
    /// and automatic palette.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public override void CreateNonSerializedObjects()
    {
      base.CreateNonSerializedObjects();
      if( m_ZoneTriangle == null )
        m_ZoneTriangle = new ZoneTriangle();
      if( m_AutoPalette == null )
        m_AutoPalette = new Palette();
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public UserControl GetUserControl( DataSeriesGrid grid )
    {
      return new SurfaceDataUserControl( grid, this );
    }

    /// <summary>
    /// Must run before any zone or legend work that reads m_Palette. For example, a diffuse alpha
    /// of 128 gives an opacity of about 0.502, which sends the fill to the alpha pass.
    /// </summary>
    internal virtual void InitRenderCache( SceneGL scene )
    {
      m_Palette = m_bAutomaticPalette ? m_AutoPalette : m_CustomPalette;
      m_fPaletteAlpha = m_FillEffect.Diffuse.A / 255f;

      m_ZoneTriangle.m_Palette = m_Palette;
      m_ZoneTriangle.m_fAlpha = m_fPaletteAlpha;

      if( m_bDrawFlat )
        CalcFlatElevation();
    }

    internal abstract bool HasNoSegments();

    /// <summary>
    /// Simple legend mode adds a single entry with the series name, frame line and fill effect.
    /// </summary>
    internal override void PopulateLegendSeries()
    {
      LegendDataItem MyLegendItem = new LegendDataItem( this.m_sName, this.GetLegendMarkShape(), this.m_FrameLine, this.m_FillEffect );
      this.m_Chart.m_Legend.Data.Items.AddEx( MyLegendItem );
    }

    /// <summary>
    /// Builds one legend item per palette entry (smooth) or per zone (non-smooth), each with a
    /// black 1-pixel outline.
    /// </summary>
    internal override void PopulateLegendSeriesCustom()
    {
      LegendDataItem MyLegendItem;
      LegendMarkShape Shape = this.GetLegendMarkShape();
      TypedArrayList arrLegendData = this.m_Chart.m_Legend.Data.Items;
      LineProperties LegendLine = new LineProperties( 1, Color.Black );

      // Smooth mode lists each palette value on its own entry by substituting <zone_value>, in
      // that entry's color.
      if( this.m_bSmoothPalette )
      {
        for( int i = 0; i < m_Palette.Count; i++ )
        {
          MyLegendItem = new LegendDataItem( Shape );
          MyLegendItem.m_MarkLineProps = LegendLine;
          MyLegendItem.m_MarkFillEffect.SetSolidColor( m_Palette.ColorByIndex( i ) );
          string Label = this.m_Legend.m_sFormat;
          double dValue = m_Palette.ValueByIndex( i );
          ReplaceFormatCommandValue( "<zone_value>", dValue, m_ValueFormat, ref Label );
          MyLegendItem.Text = Label;
          arrLegendData.Add( MyLegendItem );
        }
      }
      else
      {
        // Non-smooth mode makes Count - 1 zone entries. Palette values 0, 30, 60 and 90 give "0 -
        // 30", "30 - 60" and "60 - 90", each colored like its lower bound. A palette with fewer
        // than two entries adds nothing.
        for( int i = 0, nSteps = m_Palette.Count - 1; i < nSteps; i++ )
        {
          double dZoneBegin = m_Palette.ValueByIndex( i );
          double dZoneEnd = m_Palette.ValueByIndex( i + 1 );
          string Label = this.m_Legend.m_sFormat;
          ReplaceFormatCommandValue( "<zone_begin>", dZoneBegin, m_ValueFormat, ref Label );
          ReplaceFormatCommandValue( "<zone_end>", dZoneEnd, m_ValueFormat, ref Label );
          MyLegendItem = new LegendDataItem( Shape );
          MyLegendItem.Text = Label;
          MyLegendItem.m_MarkLineProps = LegendLine;
          MyLegendItem.m_MarkFillEffect.SetSolidColor( m_Palette.ColorByIndex( i ) );
          arrLegendData.Add( MyLegendItem );
        }
      }
    }

    /// <summary>
    /// Selection rendering refreshes the cache and draws pick polygons only. Normal rendering
    /// splits the work across passes.
    /// </summary>
    internal override void Render( SceneGL scene, RenderPass rm )
    {
      base.Render( scene, rm );
      scene.FlushArrays();
      if( scene.RenderMode != DeviceRenderMode.Normal )
      {
        InitRenderCache( scene );
        RenderForSelection( scene );
        return;
      }

      switch( rm )
      {
        case RenderPass.Built:
          // InitRenderCache must come before BuildAutoPalette: it points m_Palette at the
          // automatic palette that BuildAutoPalette fills, and on the first render m_Palette would
          // otherwise still be null.
          InitRenderCache( scene );
          BuildAutoPalette();
          // Opaque fills draw now in front-to-back order. Translucent fills only request the alpha
          // pass and are drawn later in AlphaForced.
          if( m_fPaletteAlpha == 1.0f )
          {
            m_RenderOrder = RenderOrder.FrontRight2BackLeft;
            RenderPolygons( scene );
          }
          else
          {
            scene.AlphaPassIsRequested = true;
          }
          return;

        // Frame lines are drawn in this pass, and it relies on the palette and alpha cached during
        // the Built pass.
        case RenderPass.Alpha:
          m_RenderOrder = RenderOrder.BackLeft2FrontRight;
          RenderLines( scene );
          return;

        // Translucent fills are drawn back to front so blending shows the farther surface parts
        // behind the nearer ones.
        case RenderPass.AlphaForced:
          if( m_fPaletteAlpha != 1.0f )
          {
            m_RenderOrder = RenderOrder.BackLeft2FrontRight;
            RenderPolygons( scene );
          }
          return;
      }
    }

    /// <summary>
    /// Selection polygons are drawn two-sided with polygon offset off. Both settings are restored
    /// afterward, and the two-sided state goes back to the value saved before.
    /// </summary>
    private void RenderForSelection( SceneGL scene )
    {
      if( this.HasNoSegments() )
        return;
      bool bTwoSidedRendering = scene.EnableTwoSidedRenderingNF();
      scene.DisablePolygonOffsetNF();
      this.RenderSelectionPolygons( scene );
      scene.EnablePolygonOffsetNF();
      scene.DisableTwoSidedRenderingNF( bTwoSidedRendering );
    }

    private void RenderLines( SceneGL scene )
    {
      // Lines are drawn only when the surface has segments and the frame line can render. Dots
      // gets dots, None draws nothing, and any other style draws the mesh contour.
      if( (HasNoSegments() == false ) && m_FrameLine.CanRender() )
      {
        scene.ActivateLineProperties( this.m_FrameLine );
        switch( this.m_FrameStyle )
        {
          case SurfaceFrameStyle.None:
            break;
          case SurfaceFrameStyle.Dots:
            RenderFrameDots( scene );
            break;
          default:
            RenderFrameMeshContour( scene );
            break;
        }
      }
    }

    internal abstract void RenderFrameDots( SceneGL scene );

    internal abstract void RenderFrameMeshContour( SceneGL scene );

    /// <summary>
    /// Called by derived frame rendering for each mesh edge. With PaletteFrame, the edge is split
    /// at each of the Count - 1 palette zones. Smooth mode interpolates the colors; exact mode sets
    /// the zone's lower color before each piece. Without PaletteFrame, the two end vertices are
    /// emitted as they are, in the current color.
    /// </summary>
    internal void RenderMeshLine( SurfacePoint p1, SurfacePoint p2 )
    {
      if( this.m_bPaletteFrame )
      {
        int nMaxIndex = m_Palette.Count - 1;
        if( this.m_bSmoothPalette )
        {
          for( int i = 0; i < nMaxIndex; i++ )
          {
            m_ZoneTriangle.SetIsolines( i, i + 1 );
            m_ZoneTriangle.RenderSplitLineSmooth( p1, p2 );
          }
          return;
        }
        for( int i = 0; i < nMaxIndex; i++ )
        {
          GLSurfacePolygon.Color( this.m_Palette.ColorByIndex( i ) );
          m_ZoneTriangle.SetIsolines( i, i + 1 );
          m_ZoneTriangle.RenderSplitLineExact( p1, p2 );
        }
        return;
      }
      GLSurfacePolygon.Vertex( ref p1.m_vec );
      GLSurfacePolygon.Vertex( ref p2.m_vec );
    }

    internal abstract void RenderSelectionPolygons( SceneGL scene );

    private void RenderPolygons( SceneGL scene )
    {
      // Nothing is filled when FillStyle is None or the surface has no segments.
      if( ( this.m_FillStyle == SurfaceFillStyle.None ) || ( HasNoSegments() == true ) )
        return;

      scene.ActivateFillEffect( m_FillEffect );

      // A texture set by the fill effect needs its mapping plane from the derived class before any
      // polygons are sent.
      if( scene.CurrentTexture != null )
      {
        SetTexturePlane( scene );
      }

      // Color material is enabled only for Zone fills so the per-vertex palette colors take
      // effect; it is disabled unconditionally at the end.
      if( m_FillStyle == SurfaceFillStyle.Zone )
        scene.EnableColorMaterialNF();
      bool bTwoSidedRendering = scene.EnableTwoSidedRenderingNF();
      // When frame lines will be drawn, the fill is offset by half the line width so lines on the
      // same geometry win the depth test. Otherwise the offset is turned off for the fill and
      // turned back on afterward.
      bool bDisablePolygonOffset = ( m_FrameStyle == SurfaceFrameStyle.None || ( m_FrameLine.CanRender() == false ) );
      if( bDisablePolygonOffset )
        scene.DisablePolygonOffsetNF();
      else
        scene.PolygonOffsetNF( m_FrameLine.Width * 0.5f, 1 );

      switch( m_FillStyle )
      {
        case SurfaceFillStyle.Zone:
          RenderZoneFilling();
          break;
        case SurfaceFillStyle.Uniform:
          RenderUniformFilling();
          break;
      }

      if( bDisablePolygonOffset )
        scene.EnablePolygonOffsetNF();
      scene.DisableColorMaterialNF();
      scene.DisableTwoSidedRenderingNF( bTwoSidedRendering );
    }

    internal abstract void RenderUniformFilling();

    internal abstract void RenderZoneFilling();

    /// <summary>
    /// Emits the triangle's normal once, then one polygon piece for each pair of neighboring
    /// palette entries. Smooth mode blends the colors across a piece, and exact mode gives each
    /// piece one color. A palette with n entries yields n - 1 pieces.
    /// </summary>
    internal void RenderZoneFilledTriangle()
    {
      int nMaxIndex = m_Palette.Count - 1;
      this.m_ZoneTriangle.RenderNormal();
      if( this.m_bSmoothPalette )
      {
        for( int i = 0; i < nMaxIndex; i++ )
        {
          this.m_ZoneTriangle.SetIsolines( i, i + 1 );
          this.m_ZoneTriangle.RenderSmoothColorPolygon();
        }
        return;
      }
      for( int i = 0; i < nMaxIndex; i++ )
      {
        this.m_ZoneTriangle.SetIsolines( i, i + 1 );
        this.m_ZoneTriangle.RenderSingleColorPolygon();
      }
    }

    /// <summary>
    /// Draws one isoline for every palette entry, Count lines in all rather than one per zone. With
    /// PaletteFrame, each line takes its entry's color; otherwise the current color is kept.
    /// </summary>
    internal void RenderZoneFramedTriangle()
    {
      if( m_bPaletteFrame )
      {
        for( int nIndex = 0; nIndex < m_Palette.Count; nIndex++ )
        {
          GLSurfacePolygon.Color( m_Palette.ColorByIndex( nIndex ) );
          m_ZoneTriangle.RenderIsoline( nIndex );
        }
        return;
      }
      for( int nIndex = 0; nIndex < m_Palette.Count; nIndex++ )
      {
        m_ZoneTriangle.RenderIsoline( nIndex );
      }
    }

    internal abstract void SetTexturePlane( SceneGL scene );
    #endregion
  }
}
