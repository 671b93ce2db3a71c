/*
 * Renders a three-dimensional surface from a grid of nodes, where each node carries its own X, Y
 * and Z value, so the grid can be irregular in X and Z. The data lives in MeshSurfaceData as a
 * list of rows, one per Z grid index, and each row holds parallel X, Y and Z value series indexed
 * by the X grid index. Range queries refresh cached minimum and maximum fields, and
 * SetTexturePlane later reads those fields. Every renderer walks the grid cells, skips any cell
 * with a DBNull corner and maps node values through the horizontal, depth and vertical axes. Each
 * quad is split along its B–D diagonal into two triangles. The selection pass tags each cell with
 * an id that uses the same row-major split as GetFormattedString.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.UIControls;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// This class represents a mesh surface series.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
  public class MeshSurfaceSeries : SurfaceSeriesBase
  {
    /// <summary>
    /// Gets or sets a <b>MeshSurfaceData</b> object, which controls the surface data storage.
    /// </summary>
    /// <value>A <b>MeshSurfaceData</b> object, which controls the surface data storage. [Default: a new MeshSurfaceData object]</value>
    [DescriptionAttribute( "Gives access to the MeshSurfaceData object controlling the surface data storage." )]
    [CategoryAttribute( "Data Series" )]
    public MeshSurfaceData Data
    {
      // No null check is made, and every range, formatting and rendering method in this class
      // dereferences m_Data, so assigning null makes them throw.
      get { return m_Data; }
      set { m_Data = value; }
    }

    /// <summary>
    /// Gives access to the ValueFormatting object controlling the formatting of the X-values.
    /// </summary>
    [CategoryAttribute( "Formatting" )]
    [DescriptionAttribute( "Gives access to the ValueFormatting object controlling the formatting of the X-values." )]
    public ValueFormatting ValueFormattingX
    {
      // Read-only; GetFormattedString uses this object to format the <xvalue> token.
      get { return m_ValueFormatX; }
    }

    /// <summary>
    /// Gives access to the ValueFormatting object controlling the formatting of the Z-values.
    /// </summary>
    [CategoryAttribute( "Formatting" )]
    [DescriptionAttribute( "Gives access to the ValueFormatting object controlling the formatting of the Z-values." )]
    public ValueFormatting ValueFormattingZ
    {
      // Read-only; GetFormattedString uses this object to format the <zvalue> token.
      get { return m_ValueFormatZ; }
    }

    #region internal methods

    /// <summary>
    /// Refreshes the cached X extents from the data before delegating to the base count.
    /// SetTexturePlane reads these cached fields instead of querying the data again.
    /// </summary>
    internal override int GetCategoriesCount()
    {
      m_dDataMinX = m_Data.GetMinX();
      m_dDataMaxX = m_Data.GetMaxX();
      
      return base.GetCategoriesCount();
    }

    /// <summary>
    /// A row of N nodes has N - 1 cells between them; for example, 5 nodes give 4 cells. A
    /// single-node row gives 0, and GetFormattedString divides by this result.
    /// </summary>
    internal override int GetCellCountX()
    {
      return m_Data.GridSizeX - 1;
    }

    /// <summary>
    /// Builds a new collection on every call, walking rows in storage order and adding, per row,
    /// the Y series, then X, then Z, each only when the mask admits it. The mask test does not
    /// depend on the row, so every row contributes the same kinds. For example, 3 rows with Values
    /// and XValues admitted give 6 series ordered Y0, X0, Y1, X1, Y2, X2. With no rows, the result
    /// is empty.
    /// </summary>
    public override DataSeriesCollection GetDataSeries(
      DataSeriesMask included,
      DataSeriesMask excluded,
      bool forceAlign )
    {
      DataSeriesCollection dataSeriesArray = new DataSeriesCollection();
      
      foreach( SurfaceDataSeries dataSeries in m_Data.m_arrSeries )
      {
        if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.Values ) )
          dataSeriesArray.Add( dataSeries.m_ValuesY );
        if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.XValues ) )
          dataSeriesArray.Add( dataSeries.m_ValuesX );
        if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.ZValues ) )
          dataSeriesArray.Add( dataSeries.m_ValuesZ );
      }
      
      return dataSeriesArray;
    }

    /// <summary>
    /// Expands value and index tokens for one cell. The index is read as row-major over cells, the
    /// same layout RenderSelectionPolygons uses when it builds ids.
    /// </summary>
    internal override string GetFormattedString(
      int index,
      string sFormatString )
    {
      // A null format string yields an empty string, not null.
      if( sFormatString == null )
        return "";

      string sResult = sFormatString;

      // Worked split with GridSizeX = 5 (4 cells): index 9 gives nIndexX = 9 % 4 = 1 and nIndexZ =
      // 9 / 4 = 2. When GridSizeX is 1, the divisor is 0 and these lines throw
      // DivideByZeroException.
      int nIndexX = index % GetCellCountX();
      int nIndexZ = index / GetCellCountX();

      // The values come from node (nIndexX, nIndexZ), which is corner A of the cell, the corner
      // nearest the grid origin.
      double dValueY = CommonFunctions.ToDouble( m_Data.GetValueY( nIndexX, nIndexZ ) );
      double dValueX = CommonFunctions.ToDouble( m_Data.GetValueX( nIndexX, nIndexZ ) );
      double dValueZ = CommonFunctions.ToDouble( m_Data.GetValueZ( nIndexX, nIndexZ ) );

      // Value tokens are replaced before the index tokens, and each uses its own axis formatting
      // object: Y with the base m_ValueFormat, X and Z with the ones declared here.
      ReplaceFormatCommandValue( "<value>", dValueY, m_ValueFormat, ref sResult );
      ReplaceFormatCommandValue( "<xvalue>", dValueX, m_ValueFormatX, ref sResult );
      ReplaceFormatCommandValue( "<zvalue>", dValueZ, m_ValueFormatZ, ref sResult );
      
      // Index tokens get plain integer text with no formatting object.
      return sResult.Replace( "<index>", index.ToString() ).Replace( "<xindex>", nIndexX.ToString() ).Replace( "<zindex>", nIndexZ.ToString() );
    }

    /// <summary>
    /// Refreshes the cached Y extents before the base count is computed.
    /// </summary>
    internal override int GetLevelsCount()
    {
      m_dDataMinY = m_Data.GetMinY();
      m_dDataMaxY = m_Data.GetMaxY();

      return base.GetLevelsCount();
    }

    /// <summary>
    /// Refreshes the cached maximum for the requested dimension and returns it boxed as a double.
    /// The axis id is not consulted.
    /// </summary>
    internal override object GetMaxValue( DimensionType DimType, int nAxisId )
    {
      switch( DimType )
      {
        case DimensionType.XDimension:
          m_dDataMaxX = m_Data.GetMaxX();

          return m_dDataMaxX;

        case DimensionType.YDimension:
          m_dDataMaxY = m_Data.GetMaxY();

          // A flat surface drawn at a custom position above the data must stay inside the axis
          // range. For example, with a data maximum of 10 and a position value of 15, this returns
          // 15.
          if( m_bDrawFlat && m_PositionMode == SurfacePositionMode.CustomValue && m_dPositionValue > m_dDataMaxY )
            return m_dPositionValue;

          return m_dDataMaxY;
          
        case DimensionType.ZDimension:
          m_dDataMaxZ = m_Data.GetMaxZ();

          return m_dDataMaxZ;
      }

      // Any other dimension yields a boxed int 0 rather than a double.
      return 0;
    }

    internal override object GetMinValue( DimensionType DimType, int nAxisId )
    {
      switch( DimType )
      {
        case DimensionType.XDimension:
          m_dDataMinX = m_Data.GetMinX();

          return m_dDataMinX;

        case DimensionType.YDimension:
          m_dDataMinY = m_Data.GetMinY();
          
          // Mirror of the maximum case. For example, with a data minimum of 2 and a flat custom
          // position of -5, this returns -5 so the plane stays in range.
          if( m_bDrawFlat && m_PositionMode == SurfacePositionMode.CustomValue && m_dPositionValue < m_dDataMinY )
            return m_dPositionValue;

          return m_dDataMinY;
          
        case DimensionType.ZDimension:
          m_dDataMinZ = m_Data.GetMinZ();

          return m_dDataMinZ;
      }

      return 0;
    }

    /// <summary>
    /// An invisible series reports a span of 0 and returns before the Z cache is refreshed, so
    /// SetTexturePlane would then see older Z extents.
    /// </summary>
    internal override int GetSeriesSpan()
    {
      if( !m_bVisible )
        return 0;

      // Caches the Z extents before delegating; SetTexturePlane reads them.
      m_dDataMinZ = m_Data.GetMinZ();
      m_dDataMaxZ = m_Data.GetMaxZ();

      return base.GetSeriesSpan();
    }

    internal override SeriesType GetSeriesType()
    {
      return SeriesType.MeshSurface;
    }

    internal override string GetSeriesTypeStr()
    {
      return "Mesh Surface";
    }

    internal override bool HasNoSegments()
    {
      return m_Data.HasNoSegments();
    }

    /// <summary>
    /// Draws one point per grid node, with the point size taken from the frame line width.
    /// </summary>
    internal override void RenderFrameDots( SceneGL scene )
    {
      SurfaceRenderOrderInfo roInfo = new SurfaceRenderOrderInfo();
      // Point ordering runs over nodes, not cells, so the start indices and each step come from
      // the full GridSizeX by GridSizeZ grid.
      roInfo.InitForPoints( m_RenderOrder, m_Data.GridSizeX, m_Data.GridSizeZ );

      int zoneI    = roInfo.nInitialX;
      int zoneJ    = roInfo.nInitialZ;
      // Every node is visited once; for example, a 5 by 4 grid gives 20 iterations.
      int zoneICnt = m_Data.GridSizeX * m_Data.GridSizeZ;
      
      Vector surfPos = new Vector();

      scene.Point.BeginPoints( (float)m_FrameLine.Width );
      
      // The index step sits in the loop's iterator clause, so a continue on a missing value still
      // advances to the next node and the count stays in step.
      for( int nCount = 0; nCount < zoneICnt; ++nCount, roInfo.GetNextQuadIndices( ref zoneI, ref zoneJ ) )
      {
        SurfaceDataSeries zone = (SurfaceDataSeries)m_Data.m_arrSeries[ zoneJ ];

        object oValueY = zone.m_ValuesY.GetValueForIndex( zoneI );
        // A node with any DBNull component (Y, X or Z) gets no point.
        if( oValueY == System.DBNull.Value )
          continue;

        object oValueX = zone.m_ValuesX.GetValueForIndex( zoneI );
        if( oValueX == System.DBNull.Value )
          continue;

        object oValueZ = zone.m_ValuesZ.GetValueForIndex( zoneI );
        if( oValueZ == System.DBNull.Value )
          continue;

        surfPos.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueX ) );
        surfPos.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueZ ) );
        // In flat mode every node shares the one elevation, and the Y value is then used only for
        // palette color.
        if( m_bDrawFlat )
          surfPos.y = m_fFlatElevation;
        else
          surfPos.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueY ) );

        // Palette colors follow the data Y value, not the screen coordinate. Smooth mode
        // interpolates, and exact mode picks the matching band. Without a palette frame, no color
        // is set here.
        if( m_bPaletteFrame )
        {
          if( m_bSmoothPalette )
            GLSurfacePolygon.Color( m_Palette.SmoothColorForValue( CommonFunctions.ToDouble( oValueY ) ) );
          else
            GLSurfacePolygon.Color( m_Palette.ExactColorForValue( CommonFunctions.ToDouble( oValueY ) ) );
        }

        GLSurfacePolygon.Vertex( surfPos.x, surfPos.y, surfPos.z );
      }

      scene.Point.EndPoints();
    }

    /// <summary>
    /// Draws frame lines for each cell. Contour styles draw the contour segments of both triangles,
    /// and mesh styles draw grid edges. Each shared edge is emitted once: every cell draws its left
    /// and near edges, and only the last column and row add right and far edges.
    /// </summary>
    internal override void RenderFrameMeshContour( SceneGL scene )
    {
      Vector Pos4Value = new Vector();
      // MeshContour turns on both this flag and bMesh.
      bool bContour = ( m_FrameStyle == SurfaceFrameStyle.Contour || m_FrameStyle == SurfaceFrameStyle.MeshContour );
      bool bMesh = ( m_FrameStyle == SurfaceFrameStyle.Mesh || m_FrameStyle == SurfaceFrameStyle.MeshContour );
      // Compute the maximum indices of the surface.
      int nMaxI = m_Data.GridSizeX - 2;
      // These hold the index of the last cell in each direction (node count minus 2), not a node
      // count.
      int nMaxJ = m_Data.GridSizeZ - 2;

      SurfaceRenderOrderInfo roInfo = new SurfaceRenderOrderInfo();
      // Segment ordering runs over cells, so the same grid sizes yield (GridSizeX - 1) by
      // (GridSizeZ - 1) positions.
      roInfo.InitForSegments( m_RenderOrder, m_Data.GridSizeX, m_Data.GridSizeZ );

      int zoneI    = roInfo.nInitialX;
      int zoneJ    = roInfo.nInitialZ;
      // For example, a 5 by 4 node grid has 4 × 3 = 12 cells.
      int zoneICnt = ( ( m_Data.GridSizeX - 1 ) * ( m_Data.GridSizeZ - 1 ) );
      
      scene.SurfacePolygon.BeginLines();
      
      for( int nCount = 0; nCount < zoneICnt; ++nCount, roInfo.GetNextQuadIndices( ref zoneI, ref zoneJ ) )
      {
        // A cell spans row zoneJ and the next row, so zoneJ must stay below GridSizeZ - 1.
        SurfaceDataSeries surfZone0 = (SurfaceDataSeries)m_Data.m_arrSeries[ zoneJ ];
        SurfaceDataSeries surfZone1 = (SurfaceDataSeries)m_Data.m_arrSeries[ zoneJ + 1 ];

        // Corners are A = (i, j), B = (i + 1, j), C = (i + 1, j + 1) and D = (i, j + 1). A DBNull
        // in any of the twelve values skips the whole cell, frame lines included.
        object oValueAY = surfZone0.m_ValuesY.GetValueForIndex( zoneI );
        if( oValueAY == System.DBNull.Value )
          continue;

        object oValueBY = surfZone0.m_ValuesY.GetValueForIndex( zoneI + 1 );
        if( oValueBY == System.DBNull.Value )
          continue;

        object oValueCY = surfZone1.m_ValuesY.GetValueForIndex( zoneI + 1 );
        if( oValueCY == System.DBNull.Value )
          continue;

        object oValueDY = surfZone1.m_ValuesY.GetValueForIndex( zoneI );
        if( oValueDY == System.DBNull.Value )
          continue;

        object oValueAX = surfZone0.m_ValuesX.GetValueForIndex( zoneI );
        if( oValueAX == System.DBNull.Value )
          continue;

        object oValueBX = surfZone0.m_ValuesX.GetValueForIndex( zoneI + 1 );
        if( oValueBX == System.DBNull.Value )
          continue;

        object oValueCX = surfZone1.m_ValuesX.GetValueForIndex( zoneI + 1 );
        if( oValueCX == System.DBNull.Value )
          continue;

        object oValueDX = surfZone1.m_ValuesX.GetValueForIndex( zoneI );
        if( oValueDX == System.DBNull.Value )
          continue;

        object oValueAZ = surfZone0.m_ValuesZ.GetValueForIndex( zoneI );
        if( oValueAZ == System.DBNull.Value )
          continue;

        object oValueBZ = surfZone0.m_ValuesZ.GetValueForIndex( zoneI + 1 );
        if( oValueBZ == System.DBNull.Value )
          continue;

        object oValueCZ = surfZone1.m_ValuesZ.GetValueForIndex( zoneI + 1 );
        if( oValueCZ == System.DBNull.Value )
          continue;

        object oValueDZ = surfZone1.m_ValuesZ.GetValueForIndex( zoneI );
        if( oValueDZ == System.DBNull.Value )
          continue;

        // The first triangle is A, B, D. Corner C is parked in Pos4Value until the second triangle
        // is formed.
        m_ZoneTriangle.pA.m_vec.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueAX ) );
        m_ZoneTriangle.pB.m_vec.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueBX ) );
        m_ZoneTriangle.pC.m_vec.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueDX ) );
        Pos4Value.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueCX ) );

        m_ZoneTriangle.pA.m_vec.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueAZ ) );
        m_ZoneTriangle.pB.m_vec.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueBZ ) );
        m_ZoneTriangle.pC.m_vec.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueDZ ) );
        Pos4Value.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueCZ ) );

        if( m_bDrawFlat )
        {
          Pos4Value.y = m_fFlatElevation;
          m_ZoneTriangle.pA.m_vec.y = m_fFlatElevation;
          m_ZoneTriangle.pB.m_vec.y = m_fFlatElevation;
          m_ZoneTriangle.pC.m_vec.y = m_fFlatElevation;
        }
        else
        {
          m_ZoneTriangle.pA.m_vec.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueAY ) );
          m_ZoneTriangle.pB.m_vec.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueBY ) );
          m_ZoneTriangle.pC.m_vec.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueDY ) );
          Pos4Value.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueCY ) );
        }

        // Contour segments are placed by data Y values, so these are set even in flat mode, where
        // the screen heights are all equal.
        m_ZoneTriangle.pA.m_dValue = CommonFunctions.ToDouble( oValueAY );
        m_ZoneTriangle.pB.m_dValue = CommonFunctions.ToDouble( oValueBY );
        m_ZoneTriangle.pC.m_dValue = CommonFunctions.ToDouble( oValueDY );

        // Contour segments for triangle A, B, D.
        if( bContour )
          RenderZoneFramedTriangle();

        // The D–A edge is the cell's left side. Without bMesh it is drawn only on the first
        // column, giving the outer border of a contour-only frame.
        if( bMesh || zoneI == 0 )
        {
          RenderMeshLine( m_ZoneTriangle.pC, m_ZoneTriangle.pA );
        }

        // The A–B edge is the cell's near side. Without bMesh it is drawn only on the first row.
        if( bMesh || zoneJ == 0 )
        {
          RenderMeshLine( m_ZoneTriangle.pA, m_ZoneTriangle.pB );
        }

        // After the swap, the point that held A is reused as pB and receives corner C's value and
        // position, so the second triangle is B, C, D and keeps the shared diagonal B–D.
        SurfacePoint surfTmp = m_ZoneTriangle.pA;
        m_ZoneTriangle.pA = m_ZoneTriangle.pB;
        m_ZoneTriangle.pB = surfTmp;
        surfTmp.m_dValue = CommonFunctions.ToDouble( oValueCY );
        surfTmp.m_vec = Pos4Value;

        // Render the contour in the second zone
        if( bContour )
          RenderZoneFramedTriangle();

        // B–C is the right edge. Drawing it only on the last cell column keeps interior edges,
        // which the next cell already draws as its left edge, from being drawn twice.
        if( zoneI == nMaxI )
          RenderMeshLine( m_ZoneTriangle.pA, m_ZoneTriangle.pB );

        // C–D is the far edge, added only on the last cell row for the same reason.
        if( zoneJ == nMaxJ )
          RenderMeshLine( m_ZoneTriangle.pB, m_ZoneTriangle.pC );
      }
      // Closes the line batch opened before the loop.
      GLSurfacePolygon.End();
	}

    /// <summary>
    /// Draws every complete cell as two filled triangles, each tagged with the cell's id, so a hit
    /// in the color buffer can be mapped back to a cell.
    /// </summary>
    internal override void RenderSelectionPolygons( SceneGL scene )
    {
      Vector vecNormal = new Vector();

      // Compute the maximum indices of the surface.
      int nMaxI = m_Data.GridSizeX - 1;
      // Unlike the frame method, nMaxI here is the cell count per row (GridSizeX - 1), which is
      // also the stride in the id formula.
      int nMaxJ = m_Data.GridSizeZ - 1;

      // Cells are visited in plain row-major order, not through SurfaceRenderOrderInfo.
      for( int nJ = 0; nJ < nMaxJ; ++nJ )
      {
        SurfaceDataSeries surfZone0 = (SurfaceDataSeries)m_Data.m_arrSeries[ nJ ];
        SurfaceDataSeries surfZone1 = (SurfaceDataSeries)m_Data.m_arrSeries[ nJ + 1 ];

        for( int nI = 0; nI < nMaxI; ++nI )
	    {
          // A cell with any DBNull value draws nothing and sets no id, so it cannot be hit.
          object oValueAY = surfZone0.m_ValuesY.GetValueForIndex( nI );
          if( oValueAY == System.DBNull.Value )
            continue;

          object oValueBY = surfZone0.m_ValuesY.GetValueForIndex( nI + 1 );
          if( oValueBY == System.DBNull.Value )
            continue;

          object oValueCY = surfZone1.m_ValuesY.GetValueForIndex( nI + 1 );
          if( oValueCY == System.DBNull.Value )
            continue;

          object oValueDY = surfZone1.m_ValuesY.GetValueForIndex( nI );
          if( oValueDY == System.DBNull.Value )
            continue;

          object oValueAX = surfZone0.m_ValuesX.GetValueForIndex( nI );
          if( oValueAX == System.DBNull.Value )
            continue;

          object oValueBX = surfZone0.m_ValuesX.GetValueForIndex( nI + 1 );
          if( oValueBX == System.DBNull.Value )
            continue;

          object oValueCX = surfZone1.m_ValuesX.GetValueForIndex( nI + 1 );
          if( oValueCX == System.DBNull.Value )
            continue;

          object oValueDX = surfZone1.m_ValuesX.GetValueForIndex( nI );
          if( oValueDX == System.DBNull.Value )
            continue;

          object oValueAZ = surfZone0.m_ValuesZ.GetValueForIndex( nI );
          if( oValueAZ == System.DBNull.Value )
            continue;

          object oValueBZ = surfZone0.m_ValuesZ.GetValueForIndex( nI + 1 );
          if( oValueBZ == System.DBNull.Value )
            continue;

          object oValueCZ = surfZone1.m_ValuesZ.GetValueForIndex( nI + 1 );
          if( oValueCZ == System.DBNull.Value )
            continue;

          object oValueDZ = surfZone1.m_ValuesZ.GetValueForIndex( nI );
          if( oValueDZ == System.DBNull.Value )
            continue;

          // vecNormal is used only to hold corner C's position for the second triangle.
          m_ZoneTriangle.pA.m_vec.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueAX ) );
          m_ZoneTriangle.pB.m_vec.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueBX ) );
          m_ZoneTriangle.pC.m_vec.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueDX ) );
          vecNormal.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueCX ) );

          m_ZoneTriangle.pA.m_vec.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueAZ ) );
          m_ZoneTriangle.pB.m_vec.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueBZ ) );
          m_ZoneTriangle.pC.m_vec.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueDZ ) );
          vecNormal.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueCZ ) );

          if( m_bDrawFlat )
          {
            vecNormal.y = m_fFlatElevation;
            m_ZoneTriangle.pA.m_vec.y = m_fFlatElevation;
            m_ZoneTriangle.pB.m_vec.y = m_fFlatElevation;
            m_ZoneTriangle.pC.m_vec.y = m_fFlatElevation;
          }
          else
          {
            m_ZoneTriangle.pA.m_vec.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueAY ) );
            m_ZoneTriangle.pB.m_vec.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueBY ) );
            m_ZoneTriangle.pC.m_vec.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueDY ) );
            vecNormal.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueCY ) );
          }

          // set the object id in the color buffer
          int nId = nJ * nMaxI + nI;
          // For example, with 4 cells per row, cell (nI = 1, nJ = 2) gets id 2 × 4 + 1 = 9, and
          // GetFormattedString splits 9 back into 1 and 2.
          scene.SetEventSink( m_Interactivity, nId );

          m_ZoneTriangle.pA.m_dValue = CommonFunctions.ToDouble( oValueAY );
          m_ZoneTriangle.pB.m_dValue = CommonFunctions.ToDouble( oValueBY );
          m_ZoneTriangle.pC.m_dValue = CommonFunctions.ToDouble( oValueDY );

          // Each triangle is its own three-vertex fan: first A, B, D, and then, after the swap, B,
          // C, D.
          GLSurfacePolygon.BeginFan();
          GLSurfacePolygon.Vertex( m_ZoneTriangle.pA.m_vec.x, m_ZoneTriangle.pA.m_vec.y, m_ZoneTriangle.pA.m_vec.z );
          GLSurfacePolygon.Vertex( m_ZoneTriangle.pB.m_vec.x, m_ZoneTriangle.pB.m_vec.y, m_ZoneTriangle.pB.m_vec.z );
          GLSurfacePolygon.Vertex( m_ZoneTriangle.pC.m_vec.x, m_ZoneTriangle.pC.m_vec.y, m_ZoneTriangle.pC.m_vec.z );
          GLSurfacePolygon.End();

          // The swap reuses A's point as corner C, as in the frame pass.
          SurfacePoint surfTmp = m_ZoneTriangle.pA;
          m_ZoneTriangle.pA = m_ZoneTriangle.pB;
          m_ZoneTriangle.pB = surfTmp;
          surfTmp.m_dValue = CommonFunctions.ToDouble( oValueCY );
          surfTmp.m_vec = vecNormal;

          GLSurfacePolygon.BeginFan();
          GLSurfacePolygon.Vertex( m_ZoneTriangle.pA.m_vec.x, m_ZoneTriangle.pA.m_vec.y, m_ZoneTriangle.pA.m_vec.z );
          GLSurfacePolygon.Vertex( m_ZoneTriangle.pB.m_vec.x, m_ZoneTriangle.pB.m_vec.y, m_ZoneTriangle.pB.m_vec.z );
          GLSurfacePolygon.Vertex( m_ZoneTriangle.pC.m_vec.x, m_ZoneTriangle.pC.m_vec.y, m_ZoneTriangle.pC.m_vec.z );
          GLSurfacePolygon.End();
	    }
	  }
    }

    /// <summary>
    /// Fills every complete cell with two triangles inside one triangle batch. No data values are
    /// assigned to the points, only positions.
    /// </summary>
    internal override void RenderUniformFilling()
    {
      Vector Pos4Value = new Vector();

      SurfaceRenderOrderInfo roInfo = new SurfaceRenderOrderInfo();
      roInfo.InitForSegments( m_RenderOrder, m_Data.GridSizeX, m_Data.GridSizeZ );

      int zoneI    = roInfo.nInitialX;
      int zoneJ    = roInfo.nInitialZ;
      int zoneICnt = ( ( m_Data.GridSizeX - 1 ) * ( m_Data.GridSizeZ - 1 ) );
      
      // One batch covers all cells and is closed after the loop.
      GLSurfacePolygon.BeginTriangles();
      
      for( int nCount = 0; nCount < zoneICnt; ++nCount, roInfo.GetNextQuadIndices( ref zoneI, ref zoneJ ) )
      {
        SurfaceDataSeries surfZone0 = (SurfaceDataSeries)m_Data.m_arrSeries[ zoneJ ];
        SurfaceDataSeries surfZone1 = (SurfaceDataSeries)m_Data.m_arrSeries[ zoneJ + 1 ];

        object oValueAY = surfZone0.m_ValuesY.GetValueForIndex( zoneI );
        if( oValueAY == System.DBNull.Value )
          continue;

        object oValueBY = surfZone0.m_ValuesY.GetValueForIndex( zoneI + 1 );
        if( oValueBY == System.DBNull.Value )
          continue;

        object oValueCY = surfZone1.m_ValuesY.GetValueForIndex( zoneI + 1 );
        if( oValueCY == System.DBNull.Value )
          continue;

        object oValueDY = surfZone1.m_ValuesY.GetValueForIndex( zoneI );
        if( oValueDY == System.DBNull.Value )
          continue;

        object oValueAX = surfZone0.m_ValuesX.GetValueForIndex( zoneI );
        if( oValueAX == System.DBNull.Value )
          continue;

        object oValueBX = surfZone0.m_ValuesX.GetValueForIndex( zoneI + 1 );
        if( oValueBX == System.DBNull.Value )
          continue;

        object oValueCX = surfZone1.m_ValuesX.GetValueForIndex( zoneI + 1 );
        if( oValueCX == System.DBNull.Value )
          continue;

        object oValueDX = surfZone1.m_ValuesX.GetValueForIndex( zoneI );
        if( oValueDX == System.DBNull.Value )
          continue;

        object oValueAZ = surfZone0.m_ValuesZ.GetValueForIndex( zoneI );
        if( oValueAZ == System.DBNull.Value )
          continue;

        object oValueBZ = surfZone0.m_ValuesZ.GetValueForIndex( zoneI + 1 );
        if( oValueBZ == System.DBNull.Value )
          continue;

        object oValueCZ = surfZone1.m_ValuesZ.GetValueForIndex( zoneI + 1 );
        if( oValueCZ == System.DBNull.Value )
          continue;

        object oValueDZ = surfZone1.m_ValuesZ.GetValueForIndex( zoneI );
        if( oValueDZ == System.DBNull.Value )
          continue;

        // The layout matches the frame pass: triangle A, B, D, with corner C in Pos4Value.
        m_ZoneTriangle.pA.m_vec.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueAX ) );
        m_ZoneTriangle.pB.m_vec.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueBX ) );
        m_ZoneTriangle.pC.m_vec.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueDX ) );
        Pos4Value.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueCX ) );

        m_ZoneTriangle.pA.m_vec.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueAZ ) );
        m_ZoneTriangle.pB.m_vec.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueBZ ) );
        m_ZoneTriangle.pC.m_vec.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueDZ ) );
        Pos4Value.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueCZ ) );

        if( m_bDrawFlat )
        {
          Pos4Value.y = m_fFlatElevation;
          m_ZoneTriangle.pA.m_vec.y = m_fFlatElevation;
          m_ZoneTriangle.pB.m_vec.y = m_fFlatElevation;
          m_ZoneTriangle.pC.m_vec.y = m_fFlatElevation;
        }
        else
        {
          m_ZoneTriangle.pA.m_vec.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueAY ) );
          m_ZoneTriangle.pB.m_vec.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueBY ) );
          m_ZoneTriangle.pC.m_vec.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueDY ) );
          Pos4Value.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueCY ) );
        }

        // Render the surface in the first zone
        m_ZoneTriangle.RenderUniformFilledTriangle();

        // Only the position is moved into the reused point, because this pass does not assign data
        // values to the points.
        SurfacePoint surfTmp = m_ZoneTriangle.pA;
        m_ZoneTriangle.pA = m_ZoneTriangle.pB;
        m_ZoneTriangle.pB = surfTmp;
        surfTmp.m_vec = Pos4Value;

        // Render the surface in the second zone
        m_ZoneTriangle.RenderUniformFilledTriangle();
      }
      
      GLSurfacePolygon.End();
	}

    /// <summary>
    /// Fills each complete cell with two triangles whose fill depends on the data Y values carried
    /// by the points.
    /// </summary>
    internal override void RenderZoneFilling()
    {
      Vector Pos4Value = new Vector();

      SurfaceRenderOrderInfo roInfo = new SurfaceRenderOrderInfo();
      roInfo.InitForSegments( m_RenderOrder, m_Data.GridSizeX, m_Data.GridSizeZ );

      int zoneI    = roInfo.nInitialX;
      int zoneJ    = roInfo.nInitialZ;
      int zoneICnt = ( ( m_Data.GridSizeX - 1 ) * ( m_Data.GridSizeZ - 1 ) );
      
      for( int nCount = 0; nCount < zoneICnt; ++nCount, roInfo.GetNextQuadIndices( ref zoneI, ref zoneJ ) )
      {
        SurfaceDataSeries surfZone0 = (SurfaceDataSeries)m_Data.m_arrSeries[ zoneJ ];
        SurfaceDataSeries surfZone1 = (SurfaceDataSeries)m_Data.m_arrSeries[ zoneJ + 1 ];

        object oValueAY = surfZone0.m_ValuesY.GetValueForIndex( zoneI );
        if( oValueAY == System.DBNull.Value )
          continue;

        object oValueBY = surfZone0.m_ValuesY.GetValueForIndex( zoneI + 1 );
        if( oValueBY == System.DBNull.Value )
          continue;

        object oValueCY = surfZone1.m_ValuesY.GetValueForIndex( zoneI + 1 );
        if( oValueCY == System.DBNull.Value )
          continue;

        object oValueDY = surfZone1.m_ValuesY.GetValueForIndex( zoneI );
        if( oValueDY == System.DBNull.Value )
          continue;

        object oValueAX = surfZone0.m_ValuesX.GetValueForIndex( zoneI );
        if( oValueAX == System.DBNull.Value )
          continue;

        object oValueBX = surfZone0.m_ValuesX.GetValueForIndex( zoneI + 1 );
        if( oValueBX == System.DBNull.Value )
          continue;

        object oValueCX = surfZone1.m_ValuesX.GetValueForIndex( zoneI + 1 );
        if( oValueCX == System.DBNull.Value )
          continue;

        object oValueDX = surfZone1.m_ValuesX.GetValueForIndex( zoneI );
        if( oValueDX == System.DBNull.Value )
          continue;

        object oValueAZ = surfZone0.m_ValuesZ.GetValueForIndex( zoneI );
        if( oValueAZ == System.DBNull.Value )
          continue;

        object oValueBZ = surfZone0.m_ValuesZ.GetValueForIndex( zoneI + 1 );
        if( oValueBZ == System.DBNull.Value )
          continue;

        object oValueCZ = surfZone1.m_ValuesZ.GetValueForIndex( zoneI + 1 );
        if( oValueCZ == System.DBNull.Value )
          continue;

        object oValueDZ = surfZone1.m_ValuesZ.GetValueForIndex( zoneI );
        if( oValueDZ == System.DBNull.Value )
          continue;

        m_ZoneTriangle.pA.m_vec.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueAX ) );
        m_ZoneTriangle.pB.m_vec.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueBX ) );
        m_ZoneTriangle.pC.m_vec.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueDX ) );
        Pos4Value.x = m_HorizontalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueCX ) );

        m_ZoneTriangle.pA.m_vec.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueAZ ) );
        m_ZoneTriangle.pB.m_vec.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueBZ ) );
        m_ZoneTriangle.pC.m_vec.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueDZ ) );
        Pos4Value.z = m_DepthAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueCZ ) );

        if( m_bDrawFlat )
        {
          Pos4Value.y = m_fFlatElevation;
          m_ZoneTriangle.pA.m_vec.y = m_fFlatElevation;
          m_ZoneTriangle.pB.m_vec.y = m_fFlatElevation;
          m_ZoneTriangle.pC.m_vec.y = m_fFlatElevation;
        }
        else
        {
          m_ZoneTriangle.pA.m_vec.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueAY ) );
          m_ZoneTriangle.pB.m_vec.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueBY ) );
          m_ZoneTriangle.pC.m_vec.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueDY ) );
          Pos4Value.y = m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( oValueCY ) );
        }
        // These data values, not screen heights, drive the zone fill of the first triangle.
        m_ZoneTriangle.pA.m_dValue = CommonFunctions.ToDouble( oValueAY );
        m_ZoneTriangle.pB.m_dValue = CommonFunctions.ToDouble( oValueBY );
        m_ZoneTriangle.pC.m_dValue = CommonFunctions.ToDouble( oValueDY );

        // Render the surface in the first zone
        RenderZoneFilledTriangle();

        // The reused point takes C's data value and position, so the second triangle B, C, D is
        // filled from its own corner values.
        SurfacePoint surfTmp = m_ZoneTriangle.pA;
        m_ZoneTriangle.pA = m_ZoneTriangle.pB;
        m_ZoneTriangle.pB = surfTmp;
        surfTmp.m_dValue = CommonFunctions.ToDouble( oValueCY );
        surfTmp.m_vec = Pos4Value;

        // Render the surface in the second zone
        RenderZoneFilledTriangle();
      }
    }

    /// <summary>
    /// Hands the collection straight to the data object; this is the write-side counterpart of
    /// GetDataSeries.
    /// </summary>
    internal override void SetDataSeries(
      DataSeriesCollection dataSeriesCollection )
    {
      m_Data.SetDataSeries( dataSeriesCollection );
    }

    /// <summary>
    /// Uses the cached X and Z extents. These reflect the most recent call to GetCategoriesCount,
    /// GetSeriesSpan or the X/Z GetMinValue and GetMaxValue, so those calls must run first to match
    /// the current data.
    /// </summary>
    internal override void SetTexturePlane( SceneGL scene )
    {
      // compute texture plane (samples indicate texture coordinates relative to the vectors defining the sampling rectangle)
      float fStartX = m_HorizontalAxis.GetValueCoordinate( m_dDataMinX );
      float fEndX = m_HorizontalAxis.GetValueCoordinate( m_dDataMaxX );
      float fStartZ = m_DepthAxis.GetValueCoordinate( m_dDataMinZ );
      float fEndZ = m_DepthAxis.GetValueCoordinate( m_dDataMaxZ );

      Vector vecStart = new Vector( fStartX, 0, fStartZ ); // sample {0,0}
      Vector vecX = new Vector( fStartX, 0, fEndZ ); // sample {0,1}
      Vector vecY = new Vector( fEndX, 0, fStartZ ); // sample {1,0}
    }

    #endregion internal methods

    #region private members

    /// <summary>
    /// Row storage read by every range, formatting and rendering method in this class.
    /// </summary>
    internal MeshSurfaceData m_Data = new MeshSurfaceData();

    /// <summary>
    /// Cached X and Z extents, refreshed by the range and count overrides. They are not serialized,
    /// so after deserialization they stay at zero until one of those overrides runs.
    /// </summary>
    [NonSerialized]
    private double m_dDataMaxX;
    [NonSerialized]
    private double m_dDataMaxZ;
    [NonSerialized]
    private double m_dDataMinX;
    [NonSerialized]
    private double m_dDataMinZ;
    /// <summary>
    /// Formatting for the &lt;xvalue&gt; and &lt;zvalue&gt; tokens, exposed read-only through
    /// ValueFormattingX and ValueFormattingZ.
    /// </summary>
    internal ValueFormatting m_ValueFormatX = new ValueFormatting();
    internal ValueFormatting m_ValueFormatZ = new ValueFormatting();

    #endregion
  }
}
