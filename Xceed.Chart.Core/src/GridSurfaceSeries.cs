/*
 * Renders a surface chart from a rectangular grid of values, in which m_Data holds one DataSeries
 * per depth row and each row is indexed along the horizontal axis. Each cell-based render mode
 * walks the grid cell by cell and skips any cell with an empty (DBNull) corner. It loads each
 * complete cell into the shared m_ZoneTriangle as two triangles, which then go to mesh/contour
 * lines, uniform or zone fills, or pick polygons; the dot mode instead emits one vertex per
 * non-empty node. The min/max overrides report the grid's extent on each axis and cache the data's
 * Y range. InitRenderCache must run before rendering, because the depth coordinate of every row is
 * offset by the series index it caches.
 */
namespace Xceed.Chart.Core
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using Xceed.Chart.Utilities;
  using Xceed.Chart.Standard;
  using Xceed.Chart.Graphics2D;
  using Xceed.Chart.GraphicsCore;
  using System.Windows.Forms;
  using Xceed.Chart.UIControls;
  using Xceed.Chart.GraphicsGL;
  using System.Runtime.InteropServices;
  using Xceed.Chart;

  #region GridSurfaceSeries class
  /// <summary>
  /// Grid-based surface series; members used here without a declaration (m_ZoneTriangle, m_Palette,
  /// m_bDrawFlat, the axes and others) are inherited from SurfaceSeriesBase.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Serializable()]
  public class GridSurfaceSeries :
    SurfaceSeriesBase
  {
    #region Constructors / Destructor
    public GridSurfaceSeries()
      : base()
    {
    }
    #endregion

    #region Public properties

    #region Data Property
    /// <summary>
    /// Read-only: callers change the grid through the returned object but cannot replace it.
    /// </summary>
    [Category("Data Series")]
    [Description("Gives access to the GridSurfaceData object controlling the surface data storage.")]
    public GridSurfaceData Data
    {
      get { return m_Data; }
    }
    #endregion
    ////////////////////////////////////////////////////////////////////////////////
    #endregion

    #region Internal/protected member variables
    internal GridSurfaceData m_Data = new GridSurfaceData();
    #endregion

    #region Rendering variables (not serialized or stored)
    /// <summary>
    /// Depth-axis offset of this series, copied from GetSeriesIndex() in InitRenderCache; since it
    /// is not serialized, it is 0 after deserialization until InitRenderCache runs again.
    /// </summary>
    [NonSerialized]
    private int m_nSeriesIndex;
    #endregion
    ////////////////////////////////////////////////////////////////////////////////

    #region Override of methods in SurfaceSeriesBase

    #region GetCategoriesCount method
    internal override int GetCategoriesCount()
    {
      // One category per grid column, so a 5-column grid reports 5 categories and the X range
      // becomes 0..4 in GetMaxValue.
      return m_Data.GridSizeX;
    }
    #endregion

    #region GetCellCountX method
    internal override int GetCellCountX()
    {
      // Cells lie between neighbouring columns, so 5 columns give 4 cells per row;
      // GetFormattedString divides by this to split a cell index.
      return m_Data.GridSizeX - 1;
    }
    #endregion

    #region GetSeriesSpan method
    internal override int GetSeriesSpan()
    {
      // A hidden series occupies no depth slots; a visible one occupies one slot per grid row.
      if (!m_bVisible)
        return 0;

      return m_Data.GridSizeZ;
    }
    #endregion

    #region RenderFrameModeDots method
    internal override void RenderFrameDots(SceneGL scene)
    {
      // Nodes are visited in the order that InitForPoints derives from m_RenderOrder; the loop
      // runs GridSizeX*GridSizeZ times, e.g. a 4x3 grid gives 12 nodes.
      SurfaceRenderOrderInfo inf = new SurfaceRenderOrderInfo();
      inf.InitForPoints(m_RenderOrder, m_Data.GridSizeX, m_Data.GridSizeZ);

      int nXIndex = inf.nInitialX;
      int nZIndex = inf.nInitialZ;

      int nPointCount = m_Data.GridSizeX * m_Data.GridSizeZ;

      Vector p = new Vector();

      // The frame line width is passed to BeginPoints, and the batch is closed by EndPoints after
      // the loop.
      scene.Point.BeginPoints((float)m_FrameLine.Width);

      for (int i = 0; i < nPointCount; i++)
      {
        DataSeries ds = (DataSeries)m_Data.m_arrSeries[nZIndex];
        object v = ds.GetValueForIndex(nXIndex);

        // An empty node emits no vertex, but the indices still advance at the end of the
        // iteration.
        if (v != DBNull.Value)
        {
          p.x = m_HorizontalAxis.GetValueCoordinate(nXIndex);
          // Adding m_nSeriesIndex places row 0 at this series' own depth slot, e.g. series index 2
          // and row 1 map to depth value 3.
          p.z = m_DepthAxis.GetValueCoordinate(m_nSeriesIndex + nZIndex);

          if (m_bDrawFlat)
          {
            // No need for chopping since the fElevation value
            // came from the GetMinMaxValue methods, and so it is within bounds.
            p.y = m_fFlatElevation;
          }
          else
          {
            p.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble(v) );
          }

          // With a palette frame each vertex is colored by its own value, smoothly or by exact
          // zone depending on m_bSmoothPalette; otherwise no color is set here.
          if (m_bPaletteFrame)
          {
            if (m_bSmoothPalette)
              GLSurfacePolygon.Color(m_Palette.SmoothColorForValue(CommonFunctions.ToDouble(v)));
            else
              GLSurfacePolygon.Color(m_Palette.ExactColorForValue(CommonFunctions.ToDouble(v)));
          }

          GLSurfacePolygon.Vertex(p.x, p.y, p.z);
        }

        inf.GetNextQuadIndices(ref nXIndex, ref nZIndex);
      }

      scene.Point.EndPoints();
    }
    #endregion

    #region RenderFrameModeMesh method
    internal override void RenderFrameMeshContour( SceneGL scene)
    {
      Vector p = new Vector();

      // MeshContour sets both flags; with Contour alone the outer border lines below are still
      // drawn, because the border tests do not depend on bMesh alone.
      bool bContour = (m_FrameStyle == SurfaceFrameStyle.Contour) ||
        (m_FrameStyle == SurfaceFrameStyle.MeshContour);

      bool bMesh = (m_FrameStyle == SurfaceFrameStyle.Mesh) ||
        (m_FrameStyle == SurfaceFrameStyle.MeshContour);

      SurfaceRenderOrderInfo inf = new SurfaceRenderOrderInfo();
      inf.InitForSegments(m_RenderOrder, m_Data.GridSizeX, m_Data.GridSizeZ);

      int nXIndex = inf.nInitialX;
      int nZIndex = inf.nInitialZ;

      // A 4x3 grid has 3*2 = 6 cells; nQuadColCount and nQuadRowCount are the last cell column and
      // row indices (2 and 1 here), used to decide when the far border lines are drawn.
      int nCellCount = (m_Data.GridSizeX-1) * (m_Data.GridSizeZ-1);
      int nQuadColCount = m_Data.GridSizeX - 2;
      int nQuadRowCount = m_Data.GridSizeZ - 2;

      scene.SurfacePolygon.BeginLines();

      for (int i = 0; i < nCellCount; i++)
      {
        // Row nZIndex is the cell's front side and row nZIndex+1 its back side, so nZIndex must
        // stay below GridSizeZ-1.
        DataSeries dsFirst = (DataSeries)m_Data.m_arrSeries[nZIndex];
        DataSeries dsSecond = (DataSeries)m_Data.m_arrSeries[nZIndex+1];

        // Corners are read as A (x, front), B (x+1, front), C (x+1, back) and D (x, back); the
        // first empty one ends the cell, so a cell is drawn only when all four have values.
        object oValueA = dsFirst.GetValueForIndex(nXIndex);

        if (oValueA != DBNull.Value)
        {
          object oValueB = dsFirst.GetValueForIndex(nXIndex+1);

          if (oValueB != DBNull.Value)
          {
            object oValueC = dsSecond.GetValueForIndex(nXIndex+1);

            if (oValueC != DBNull.Value)
            {
              object oValueD = dsSecond.GetValueForIndex(nXIndex);

              if (oValueD != DBNull.Value)
              {

                // Setup coordinates of known values
                float nWest = m_HorizontalAxis.GetValueCoordinate(nXIndex);
                // p collects corner C's position for the second triangle; the first triangle is A,
                // B and D, with D stored in pC.
                p.x = m_HorizontalAxis.GetValueCoordinate(nXIndex+1);
                m_ZoneTriangle.pA.m_vec.x = nWest;
                m_ZoneTriangle.pB.m_vec.x = p.x;
                m_ZoneTriangle.pC.m_vec.x = nWest;

                float nFront = m_DepthAxis.GetValueCoordinate(m_nSeriesIndex + nZIndex);
                p.z = m_DepthAxis.GetValueCoordinate(m_nSeriesIndex + nZIndex+1);
                m_ZoneTriangle.pA.m_vec.z = nFront;
                m_ZoneTriangle.pB.m_vec.z = nFront;
                m_ZoneTriangle.pC.m_vec.z = p.z;

                if (m_bDrawFlat)
                {
                  // Sinc the fFlatElevation has been tested by GetMinMaxValue methods.
                  // It is guaranted to be within bounds.
                  p.y = m_fFlatElevation;
                  m_ZoneTriangle.pA.m_vec.y = m_fFlatElevation;
                  m_ZoneTriangle.pB.m_vec.y = m_fFlatElevation;
                  m_ZoneTriangle.pC.m_vec.y = m_fFlatElevation;
                }
                else
                {
                  m_ZoneTriangle.pA.m_vec.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueA));
                  m_ZoneTriangle.pB.m_vec.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueB));
                  m_ZoneTriangle.pC.m_vec.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueD));

                  p.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueC));
                }

                // The raw data values are stored beside the positions even when the surface is
                // drawn flat.
                m_ZoneTriangle.pA.m_dValue = CommonFunctions.ToDouble(oValueA);
                m_ZoneTriangle.pB.m_dValue = CommonFunctions.ToDouble(oValueB);
                m_ZoneTriangle.pC.m_dValue = CommonFunctions.ToDouble(oValueD);

                // Fill first triangle.
                if (bContour)
                {
                  RenderZoneFramedTriangle();
                }

                // Draw first triangle mesh lines.
                if ((bMesh) || (nXIndex == 0))
                {
                  // West side, between D and A: drawn for every cell in mesh mode, otherwise only
                  // for the first column so the left border is outlined.
                  RenderMeshLine(m_ZoneTriangle.pC, m_ZoneTriangle.pA);
                }

                if ((bMesh) || (nZIndex == 0))
                {
                  // Front side, between A and B: every cell in mesh mode, otherwise only the first
                  // row.
                  RenderMeshLine(m_ZoneTriangle.pA, m_ZoneTriangle.pB);
                }

                // The second triangle reuses the three slots: the former pB moves into pA, and
                // tmp, the point swapped out of pA, receives corner C's value and position p.
                SurfacePoint tmp = m_ZoneTriangle.pA;
                m_ZoneTriangle.pA = m_ZoneTriangle.pB;
                m_ZoneTriangle.pB = tmp;

                tmp.m_dValue = CommonFunctions.ToDouble(oValueC);
                tmp.m_vec = p;

                // Fill second triangle.
                if (bContour)
                {
                  RenderZoneFramedTriangle();
                }

                // Draw second triangle mesh line.
                if (nXIndex == nQuadColCount)
                {
                  // The side starting at the former pB (x+1) is the east border; it is drawn only
                  // for the last cell column, since inside the grid that side is the west side of
                  // the next cell.
                  RenderMeshLine(m_ZoneTriangle.pA, m_ZoneTriangle.pB);
                }

                if (nZIndex == nQuadRowCount)
                {
                  // The side ending at pC, corner D, is the back border, drawn only for the last
                  // cell row; the diagonal shared by the two triangles is never drawn.
                  RenderMeshLine(m_ZoneTriangle.pB, m_ZoneTriangle.pC);
                }

              }
            }
          }
        }

        // Advances for skipped cells too, keeping the walk in step with the loop counter.
        inf.GetNextQuadIndices(ref nXIndex, ref nZIndex);
      }

      GLSurfacePolygon.End();
    }
    #endregion

    #region RenderSelectionPolygons method
    /// <summary>
    /// Emits the two triangles of each complete cell as separate fans, tagging them through
    /// SetEventSink with the cell's index.
    /// </summary>
    internal override void RenderSelectionPolygons(SceneGL scene)
    {
      int nXCount = m_Data.GridSizeX - 1;
      int nZCount = m_Data.GridSizeZ - 1;

      Vector p = new Vector();

      // Unlike the renderers, this walk ignores m_RenderOrder and visits rows by increasing iZ and
      // columns by increasing iX.
      for (int iZ = 0; iZ < nZCount; iZ++)
      {
        DataSeries dsFirst = (DataSeries)m_Data.m_arrSeries[iZ];
        DataSeries dsSecond = (DataSeries)m_Data.m_arrSeries[iZ + 1];

        for (int iX = 0; iX < nXCount; iX++)
        {
          object oValueA = dsFirst.GetValueForIndex(iX);

          if (oValueA != DBNull.Value)
          {
            object oValueB = dsFirst.GetValueForIndex(iX + 1);

            if (oValueB != DBNull.Value)
            {
              object oValueC = dsSecond.GetValueForIndex(iX + 1);

              if (oValueC != DBNull.Value)
              {
                object oValueD = dsSecond.GetValueForIndex(iX);

                if (oValueD != DBNull.Value)
                {

                  // Setup coordinates of known values
                  float nWest = m_HorizontalAxis.GetValueCoordinate(iX);
                  p.x = m_HorizontalAxis.GetValueCoordinate(iX + 1);
                  m_ZoneTriangle.pA.m_vec.x = nWest;
                  m_ZoneTriangle.pB.m_vec.x = p.x;
                  m_ZoneTriangle.pC.m_vec.x = nWest;

                  float nFront = m_DepthAxis.GetValueCoordinate(m_nSeriesIndex + iZ);
                  p.z = m_DepthAxis.GetValueCoordinate(m_nSeriesIndex + iZ + 1);
                  m_ZoneTriangle.pA.m_vec.z = nFront;
                  m_ZoneTriangle.pB.m_vec.z = nFront;
                  m_ZoneTriangle.pC.m_vec.z = p.z;

                  if (m_bDrawFlat)
                  {
                    p.y = m_fFlatElevation;

                    m_ZoneTriangle.pA.m_vec.y = m_fFlatElevation;
                    m_ZoneTriangle.pB.m_vec.y = m_fFlatElevation;
                    m_ZoneTriangle.pC.m_vec.y = m_fFlatElevation;
                  }
                  else
                  {
                    m_ZoneTriangle.pA.m_vec.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueA));
                    m_ZoneTriangle.pB.m_vec.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueB));
                    m_ZoneTriangle.pC.m_vec.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueD));

                    p.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueC));
                  }

                  // Row-major cell index: with GridSizeX 5 (4 cells per row), iX 1 in row iZ 2
                  // gives 2*4+1 = 9, which GetFormattedString splits back into 1 and 2.
                  int nCellIndex = iZ * nXCount + iX;

                  // Set once before both fans, so both triangles of a cell carry the same index.
                  scene.SetEventSink( m_Interactivity, nCellIndex );

                  m_ZoneTriangle.pA.m_dValue = CommonFunctions.ToDouble(oValueA);
                  m_ZoneTriangle.pB.m_dValue = CommonFunctions.ToDouble(oValueB);
                  m_ZoneTriangle.pC.m_dValue = CommonFunctions.ToDouble(oValueD);

                  // PickFirstTriangle.
                  GLSurfacePolygon.BeginFan();
                  // Each triangle is its own three-vertex fan, closed with End before the next one
                  // begins.
                  GLSurfacePolygon.Vertex(m_ZoneTriangle.pA.m_vec.x, m_ZoneTriangle.pA.m_vec.y, m_ZoneTriangle.pA.m_vec.z);
                  GLSurfacePolygon.Vertex(m_ZoneTriangle.pB.m_vec.x, m_ZoneTriangle.pB.m_vec.y, m_ZoneTriangle.pB.m_vec.z);
                  GLSurfacePolygon.Vertex(m_ZoneTriangle.pC.m_vec.x, m_ZoneTriangle.pC.m_vec.y, m_ZoneTriangle.pC.m_vec.z);
                  GLSurfacePolygon.End();

                  // Same slot swap as in RenderFrameMeshContour.
                  SurfacePoint tmp = m_ZoneTriangle.pA;
                  m_ZoneTriangle.pA = m_ZoneTriangle.pB;
                  m_ZoneTriangle.pB = tmp;

                  tmp.m_dValue = CommonFunctions.ToDouble(oValueC);
                  tmp.m_vec = p;

                  // PickSecondTriangle.
                  GLSurfacePolygon.BeginFan();
                  GLSurfacePolygon.Vertex(m_ZoneTriangle.pA.m_vec.x, m_ZoneTriangle.pA.m_vec.y, m_ZoneTriangle.pA.m_vec.z);
                  GLSurfacePolygon.Vertex(m_ZoneTriangle.pB.m_vec.x, m_ZoneTriangle.pB.m_vec.y, m_ZoneTriangle.pB.m_vec.z);
                  GLSurfacePolygon.Vertex(m_ZoneTriangle.pC.m_vec.x, m_ZoneTriangle.pC.m_vec.y, m_ZoneTriangle.pC.m_vec.z);
                  GLSurfacePolygon.End();
                }
              }
            }
          }
        }
      }
    }
    #endregion

    #region RenderUniformFilling method
    /// <summary>
    /// Draws every complete cell as two triangles in one batch; no per-vertex values are written in
    /// this method.
    /// </summary>
    internal override void RenderUniformFilling()
    {
      Vector p = new Vector();

      SurfaceRenderOrderInfo inf = new SurfaceRenderOrderInfo();
      inf.InitForSegments(m_RenderOrder, m_Data.GridSizeX, m_Data.GridSizeZ);

      int nXIndex = inf.nInitialX;
      int nZIndex = inf.nInitialZ;

      int nCellCount = (m_Data.GridSizeX - 1) * (m_Data.GridSizeZ - 1);

      // One BeginTriangles batch spans all cells and is closed by End after the loop.
      GLSurfacePolygon.BeginTriangles();

      for (int i = 0; i < nCellCount; i++)
      {
        DataSeries dsFirst = (DataSeries)m_Data.m_arrSeries[nZIndex];
        DataSeries dsSecond = (DataSeries)m_Data.m_arrSeries[nZIndex+1];

        object oValueA = dsFirst.GetValueForIndex(nXIndex);

        if (oValueA != DBNull.Value)
        {
          object oValueB = dsFirst.GetValueForIndex(nXIndex+1);

          if (oValueB != DBNull.Value)
          {
            object oValueC = dsSecond.GetValueForIndex(nXIndex+1);

            if (oValueC != DBNull.Value)
            {
              object oValueD = dsSecond.GetValueForIndex(nXIndex);

              if (oValueD != DBNull.Value)
              {

                // Setup coordinates of known values
                float nWest = m_HorizontalAxis.GetValueCoordinate(nXIndex);
                p.x = m_HorizontalAxis.GetValueCoordinate(nXIndex+1);
                m_ZoneTriangle.pA.m_vec.x = nWest;
                m_ZoneTriangle.pB.m_vec.x = p.x;
                m_ZoneTriangle.pC.m_vec.x = nWest;

                float nFront = m_DepthAxis.GetValueCoordinate(m_nSeriesIndex + nZIndex);
                p.z = m_DepthAxis.GetValueCoordinate(m_nSeriesIndex + nZIndex+1);
                m_ZoneTriangle.pA.m_vec.z = nFront;
                m_ZoneTriangle.pB.m_vec.z = nFront;
                m_ZoneTriangle.pC.m_vec.z = p.z;

                if (m_bDrawFlat)
                {
                  // Sinc the fFlatElevation has been tested by GetMinMaxValue methods.
                  // It is guaranted to be within bounds.
                  p.y = m_fFlatElevation;
                  m_ZoneTriangle.pA.m_vec.y = m_fFlatElevation;
                  m_ZoneTriangle.pB.m_vec.y = m_fFlatElevation;
                  m_ZoneTriangle.pC.m_vec.y = m_fFlatElevation;
                }
                else
                {
                  m_ZoneTriangle.pA.m_vec.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueA));
                  m_ZoneTriangle.pB.m_vec.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueB));
                  m_ZoneTriangle.pC.m_vec.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueD));

                  p.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueC));
                }

                // Only positions have been set before this call; m_dValue is not touched here.
                m_ZoneTriangle.RenderUniformFilledTriangle();

                SurfacePoint tmp = m_ZoneTriangle.pA;
                m_ZoneTriangle.pA = m_ZoneTriangle.pB;
                m_ZoneTriangle.pB = tmp;
                tmp.m_vec = p;

                m_ZoneTriangle.RenderUniformFilledTriangle();
              }
            }
          }
        }

        inf.GetNextQuadIndices(ref nXIndex, ref nZIndex);
      }

      GLSurfacePolygon.End();
    }
    #endregion

    #region RenderZoneFilling method
    /// <summary>
    /// Like RenderUniformFilling, but each triangle also carries its corner values and goes through
    /// RenderZoneFilledTriangle, and no batch is opened around the loop.
    /// </summary>
    internal override void RenderZoneFilling()
    {
      Vector p = new Vector();

      SurfaceRenderOrderInfo inf = new SurfaceRenderOrderInfo();
      inf.InitForSegments(m_RenderOrder, m_Data.GridSizeX, m_Data.GridSizeZ);

      int nXIndex = inf.nInitialX;
      int nZIndex = inf.nInitialZ;

      int nCellCount = (m_Data.GridSizeX - 1) * (m_Data.GridSizeZ - 1);

      for (int i = 0; i < nCellCount; i++)
      {
        DataSeries dsFirst = (DataSeries)m_Data.m_arrSeries[nZIndex];
        DataSeries dsSecond = (DataSeries)m_Data.m_arrSeries[nZIndex+1];

        object oValueA = dsFirst.GetValueForIndex(nXIndex);

        if (oValueA != DBNull.Value)
        {
          object oValueB = dsFirst.GetValueForIndex(nXIndex+1);

          if (oValueB != DBNull.Value)
          {
            object oValueC = dsSecond.GetValueForIndex(nXIndex+1);

            if (oValueC != DBNull.Value)
            {
              object oValueD = dsSecond.GetValueForIndex(nXIndex);

              if (oValueD != DBNull.Value)
              {

                // Setup coordinates of known values
                float nWest = m_HorizontalAxis.GetValueCoordinate(nXIndex);
                p.x = m_HorizontalAxis.GetValueCoordinate(nXIndex+1);
                m_ZoneTriangle.pA.m_vec.x = nWest;
                m_ZoneTriangle.pB.m_vec.x = p.x;
                m_ZoneTriangle.pC.m_vec.x = nWest;

                float nFront = m_DepthAxis.GetValueCoordinate(m_nSeriesIndex + nZIndex);
                p.z = m_DepthAxis.GetValueCoordinate(m_nSeriesIndex + nZIndex+1);
                m_ZoneTriangle.pA.m_vec.z = nFront;
                m_ZoneTriangle.pB.m_vec.z = nFront;
                m_ZoneTriangle.pC.m_vec.z = p.z;

                if (m_bDrawFlat)
                {
                  // Sinc the fFlatElevation has been tested by GetMinMaxValue methods.
                  // It is guaranted to be within bounds.
                  p.y = m_fFlatElevation;
                  m_ZoneTriangle.pA.m_vec.y = m_fFlatElevation;
                  m_ZoneTriangle.pB.m_vec.y = m_fFlatElevation;
                  m_ZoneTriangle.pC.m_vec.y = m_fFlatElevation;
                }
                else
                {
                  m_ZoneTriangle.pA.m_vec.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueA));
                  m_ZoneTriangle.pB.m_vec.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueB));
                  m_ZoneTriangle.pC.m_vec.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueD));

                  p.y = m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(oValueC));
                }

                m_ZoneTriangle.pA.m_dValue = CommonFunctions.ToDouble(oValueA);
                m_ZoneTriangle.pB.m_dValue = CommonFunctions.ToDouble(oValueB);
                m_ZoneTriangle.pC.m_dValue = CommonFunctions.ToDouble(oValueD);

                // First triangle of the cell: A, B and D.
                RenderZoneFilledTriangle();

                SurfacePoint tmp = m_ZoneTriangle.pA;
                m_ZoneTriangle.pA = m_ZoneTriangle.pB;
                m_ZoneTriangle.pB = tmp;

                tmp.m_dValue = CommonFunctions.ToDouble(oValueC);
                tmp.m_vec = p;

                RenderZoneFilledTriangle();
              }
            }
          }
        }

        inf.GetNextQuadIndices(ref nXIndex, ref nZIndex);
      }
    }
    #endregion

    #region GetSeriesType method
    internal override SeriesType GetSeriesType()
    {
      return SeriesType.GridSurface;
    }
    #endregion

    #region GetSeriesTypeStr method
    internal override string GetSeriesTypeStr()
    {
      return "Grid Surface";
    }
    #endregion

    #region GetMinValue method
    /// <summary>
    /// X starts at column 0 and Z at this series' depth slot; any other dimension gets 0.
    /// </summary>
    internal override object GetMinValue(DimensionType DimType, int nAxisId)
    {
      switch (DimType)
      {
        case DimensionType.XDimension:
        {
          return 0;
        }
        case DimensionType.YDimension:
        {
          // Side effect: m_dDataMinY is refreshed from the data on each call.
          m_dDataMinY = m_Data.GetMinY();

          // The check is here so that the axis Min/Max are calculated
          // only if DrawFlat is true. This allows for optimized
          // grid surface rendering

          if ((m_bDrawFlat) && (m_PositionMode == SurfacePositionMode.CustomValue) && (m_dPositionValue < m_dDataMinY))
            return m_dPositionValue;

          // DataMinY is used because for uniform coloring mode,
          // fElevation needs to be the point where frame and/or mesh is 
          // rendered.

          return m_dDataMinY;
        }
        case DimensionType.ZDimension:
        {
          // Matches the m_nSeriesIndex offset used for every row during rendering.
          return GetSeriesIndex();
        }
      }

      return 0;
    }
    #endregion

    #region GetMaxValue method
    /// <summary>
    /// Upper bounds, mirroring GetMinValue.
    /// </summary>
    internal override object GetMaxValue(DimensionType DimType, int nAxisId)
    {
      switch (DimType)
      {
        case DimensionType.XDimension:
        {
          double nCatCount = GetCategoriesCount();
          // Column indices run 0..GridSizeX-1, e.g. 5 columns give 4; an empty grid gives 0 rather
          // than -1.
          return (nCatCount != 0) ? (nCatCount - 1) : 0;
        }
        case DimensionType.YDimension:
        {
          // Side effect: m_dDataMaxY is refreshed from the data on each call.
          m_dDataMaxY = m_Data.GetMaxY();

          // The check is here so that the axis Min/Max are calculated
          // only if DrawFlat is true. This allows for optimized
          // grid surface rendering

          if ((!m_bDrawFlat) || (m_PositionMode != SurfacePositionMode.CustomValue) || (m_dPositionValue <= m_dDataMaxY))
            return m_dDataMaxY;

          // Reached only for a flat surface at a custom position above the data maximum, e.g. data
          // up to 8 and position 10 return 10, so the axis reaches the flat plane.
          return m_dPositionValue;
        }
        case DimensionType.ZDimension:
        {
          // Last depth slot used: series index 2 with 5 rows gives 2+5-1 = 6. A hidden series has
          // span 0, so the result is GetSeriesIndex()-1, or 0 when that sum is 0.
          double valuesCount = GetSeriesIndex() + GetSeriesSpan();
          return (valuesCount != 0) ? (valuesCount - 1) : 0;
        }
      }
      return 0;
    }
    #endregion

    #region GetDataSeries method
    public override DataSeriesCollection GetDataSeries(DataSeriesMask included, DataSeriesMask excluded, bool forceAlign)
    {
      // Every row series is returned when Values passes the mask test; otherwise the collection
      // stays empty.
      DataSeriesCollection dsCollection = new DataSeriesCollection();

      // Only values are added since this type of series does not have Categories
      if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.Values))
      {
        foreach(DataSeries ds in m_Data.m_arrSeries )
        {
          dsCollection.Add(ds);
        }
      }

      return dsCollection;
    }
    #endregion

    #region SetDataSeries method
    internal override void SetDataSeries(DataSeriesCollection dataSeriesCollection)
    {
      // Rows are replaced through m_Data.
      m_Data.SetDataSeries(dataSeriesCollection);
    }
    #endregion

    #region GetLevelsCount method
    internal override int GetLevelsCount()
    {
      // Refreshes the cached Y range from the data before the base computes the level count.
      m_dDataMinY = m_Data.GetMinY();
      m_dDataMaxY = m_Data.GetMaxY();

      return base.GetLevelsCount();
    }
    #endregion

    #region InitRenderCache method
    internal override void InitRenderCache(SceneGL scene)
    {
      // The base cache is set up first, then the series index is captured for the depth
      // coordinates computed while rendering.
      base.InitRenderCache(scene);

      m_nSeriesIndex = GetSeriesIndex();
    }
    #endregion

    #region GetFormattedString method
    internal override string GetFormattedString(int index,string sFormatString)
    {
      string sNewString;

      // A null format yields an empty string.
      if (sFormatString == null)
        return "";

      sNewString = sFormatString;

      // Reverses the row-major index from RenderSelectionPolygons: with 4 cells per row, index 9
      // gives nX 1 and nZ 2.
      int nX = index % GetCellCountX();
      int nZ = index / GetCellCountX();

      // Gets the value and formats it.        
      double nValue = CommonFunctions.ToDouble(m_Data.GetValue(nX,nZ));
      // The value is formatted with m_ValueFormat; the index tags below are replaced with plain
      // integers.
      ReplaceFormatCommandValue("<value>", nValue, m_ValueFormat, ref sNewString);

      // Finish replace category and index
      sNewString = sNewString.Replace("<index>", index.ToString());
      sNewString = sNewString.Replace("<xindex>", nX.ToString());
      sNewString = sNewString.Replace("<zindex>", nZ.ToString());

      return sNewString;
    }
    #endregion

    #region HasNoSegments method
    internal override bool HasNoSegments()
    {
      // Delegates to the grid data.
      return m_Data.HasNoSegments();
    }
    #endregion

    #region SetTexturePlane method
    internal override void SetTexturePlane(SceneGL scene)
    {
      double nMinValueX = 0;   
      double nMaxValueX = 0;
      if(GetMinMaxValueDbl(DimensionType.XDimension, m_HorizontalAxis.AxisId, ref nMinValueX, ref nMaxValueX))
      {       
        double nMinValueZ = 0;
        double nMaxValueZ = 0;
        if(GetMinMaxValueDbl(DimensionType.ZDimension, m_HorizontalAxis.AxisId, ref nMinValueZ, ref nMaxValueZ))
        {        
          float nMinXCoord = m_HorizontalAxis.GetValueCoordinate(CommonFunctions.ToDouble(nMinValueX));
          float nMaxXCoord = m_HorizontalAxis.GetValueCoordinate(CommonFunctions.ToDouble(nMaxValueX));

          float nMinZCoord = m_DepthAxis.GetValueCoordinate(CommonFunctions.ToDouble(nMinValueZ));
          float nMaxZCoord = m_DepthAxis.GetValueCoordinate(CommonFunctions.ToDouble(nMaxValueZ));

          Vector BackLeft = new Vector(nMinXCoord,0,nMinZCoord);
          Vector BackRight = new Vector(nMinXCoord,0,nMaxZCoord);
          Vector FrontLeft = new Vector(nMaxXCoord,0,nMinZCoord);
        }
      }      
    }
    #endregion

    #endregion
  }
  #endregion
  #region EOF
}
  #endregion
