/*
 * Supplies the pieces used to draw a surface series through OpenGL. SurfaceRenderOrderInfo steps
 * through grid cells or points in one of four corner-to-corner orders, and ZOrderComparer sorts
 * cell indices farthest-first from the camera. ZoneTriangle clips a triangle of SurfacePoint
 * corners to a band between two palette levels, emits fan vertices in flat or smooth colour, and
 * finds isoline crossings. The corners' rendered flags are reset before each fan so that a shared
 * corner is emitted once. WallLine edges draw at most once, and SurfaceSeriesInteractivity maps a
 * picked cell number back to chart, series and cell indices.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Xceed.Chart.Core
{
	/// <summary>
	/// Contains needed information for one point on the surface.
	/// </summary>
	internal class SurfacePoint
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public SurfacePoint()
		{
		}

		/// <summary>
		/// Indicates whether this point is already rendered or not.
		/// </summary>
		internal bool m_bRendered;

		/// <summary>
		/// Value of this point.
		/// </summary>
		internal double m_dValue;

		/// <summary>
		/// Actual (Chart) position of this point.
		/// </summary>
		/// 
		internal GraphicsCore.Vector m_vec;

		/// <summary>
		/// Renders this point if it has not been already rendered.
		/// </summary>
		internal void AddVertex()
		{
			// ZoneTriangle clears m_bRendered before each fan, so a corner that ends one clipped
			// edge and starts the next is sent only once per polygon.
			if (m_bRendered == false)
			{
				GraphicsGL.GLSurfacePolygon.Vertex ( ref m_vec);
				m_bRendered = true;
			}
		}
	}


	/// <summary>
	/// Holds the state for stepping through a grid one row at a time: x moves by nIncrementX within
	/// a row, and on reaching nBoundX it jumps back to nInitialX while z advances by
	/// nExternalIncrementZ. Every order set here leaves nIncrementZ and nExternalIncrementX at
	/// zero.
	/// </summary>
	internal struct SurfaceRenderOrderInfo
	{
		internal int nInitialX;
		internal int nInitialZ;
		internal int nBoundX;
		internal int nBoundZ;
		internal int nIncrementX;
		internal int nIncrementZ;
		internal int nExternalIncrementX;
		internal int nExternalIncrementZ;


		/// <summary>
		/// Cells lie between neighbouring points, so for nSizeX points the x cell index runs from 0
		/// to nSizeX-2, and each bound sits one step past its range. Example: FrontRight2BackLeft
		/// with 4 by 3 points starts at cell (2,0), walks x through 2, 1, 0, wraps at -1 to the
		/// next z row, and ends when z reaches 2. An unknown order leaves the fields as they were.
		/// </summary>
		internal void InitForSegments( RenderOrder order, int nSizeX, int nSizeZ )
		{
			switch( order )
			{
				case RenderOrder.FrontRight2BackLeft:
					nInitialX = nSizeX-2;
					nInitialZ = 0;
					nBoundX = -1;
					nBoundZ = nSizeZ-1;
					nIncrementX = -1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = 1;
					break;
				case RenderOrder.BackLeft2FrontRight:
					nInitialX = 0;
					nInitialZ = nSizeZ-2;
					nBoundX = nSizeX-1;
					nBoundZ = -1;
					nIncrementX = 1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = -1;
					break;
				case RenderOrder.FrontLeft2BackRight:
					nInitialX = 0;
					nInitialZ = 0;
					nBoundX = nSizeX-1;
					nBoundZ = nSizeZ-1;
					nIncrementX = 1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = 1;
					break;
				case RenderOrder.BackRight2FrontLeft:
					nInitialX = nSizeX-2;
					nInitialZ = nSizeZ-2;
					nBoundX = -1;
					nBoundZ = -1;
					nIncrementX = -1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = -1;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Uses the same four orders as InitForSegments, but over the points themselves, so each
		/// range is one longer: for nSizeX points x runs from 0 to nSizeX-1 and the bounds are
		/// nSizeX or -1.
		/// </summary>
		internal void InitForPoints( RenderOrder order, int nSizeX, int nSizeZ )
		{
			switch( order )
			{
				case RenderOrder.FrontRight2BackLeft:
					nInitialX = nSizeX-1;
					nInitialZ = 0;
					nBoundX = -1;
					nBoundZ = nSizeZ;
					nIncrementX = -1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = 1;
					break;
				case RenderOrder.BackLeft2FrontRight:
					nInitialX = 0;
					nInitialZ = nSizeZ-1;
					nBoundX = nSizeX;
					nBoundZ = -1;
					nIncrementX = 1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = -1;
					break;
				case RenderOrder.FrontLeft2BackRight:
					nInitialX = 0;
					nInitialZ = 0;
					nBoundX = nSizeX;
					nBoundZ = nSizeZ;
					nIncrementX = 1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = 1;
					break;
				case RenderOrder.BackRight2FrontLeft:
					nInitialX = nSizeX-1;
					nInitialZ = nSizeZ-1;
					nBoundX = -1;
					nBoundZ = -1;
					nIncrementX = -1;
					nIncrementZ = 0;
					nExternalIncrementX = 0;
					nExternalIncrementZ = -1;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Advances (x, z) to the next position. Example with InitForSegments(FrontLeft2BackRight,
		/// 3, 3): (0,0), (1,0), then x hits 2 and wraps to (0,1), then (1,1), then (0,2). Reaching
		/// z == nBoundZ marks the end of the walk; one more call finds z at its bound, resets it to
		/// nInitialZ and lands on (1,0).
		/// </summary>
		internal void GetNextQuadIndices( ref int x, ref int z )
		{
			x += nIncrementX;
			z += nIncrementZ;
			// The x wrap is tested first, so the z reset below only happens on a later call, never
			// in the same step that moved z onto its bound.
			if( x == nBoundX )
			{
				x = nInitialX;
				z += nExternalIncrementZ;
			}
			else if( z == nBoundZ )
			{
				z = nInitialZ;
				x += nExternalIncrementX;
			}
		}
	}


	/// <summary>
	/// Holds the interactivity settings of a surface series.
	/// </summary>
	[ Serializable()]
	[ System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class SurfaceSeriesInteractivity : SeriesInteractivity
	{
		/// <summary>
		/// Creates a new instance of the SurfaceSeriesInteractivity class.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		public SurfaceSeriesInteractivity() : base()
		{
			m_nUniqueNumber = Utilities.UniqueNumberCounter.GetNextUniqueNumber();
			
			// Each interactivity setting has a per-data-point series plus a mode and a default
			// value that applies under that mode.
			m_Tooltips = new DataSeries( DataSeriesType.String, "Tooltip", DataSeriesMask.Tooltips );
			m_Cursors = new DataSeries( DataSeriesType.CursorType, "Cursor", DataSeriesMask.Cursors );
			m_URLs = new DataSeries( DataSeriesType.String, "URL", DataSeriesMask.URLs );
			m_OpenInNewWindow = new DataSeries( DataSeriesType.Bool, "Open In New Window", DataSeriesMask.OpenInNewWindow );

			m_TooltipMode = SeriesTooltipMode.Formatted;
			m_CursorMode = SeriesCursorMode.Default;
			m_DefaultCursor = GraphicsCore.CursorType.Default;
			m_URLMode = SeriesURLMode.Default;
			m_sDefaultURL = "";
			m_OpenInNewWindowMode = SeriesOpenInNewWindowMode.Default;
			m_bDefaultOpenInNewWindow = true;
		}

		#region Overridden Methods

		/// <summary>
		/// Get an ObjectDescription describing the current point.
		/// </summary>
		/// <param name="nID">
		/// The ID of the point for the current mouse position.
		/// </param>
		/// <param name="objectDescription">
		/// Objects to set members of that should not be derived.
		/// </param>
		public override void GetObjectDescription(int nID, ref GraphicsCore.ObjectDescription objectDescription)
		{
			// Fills four indices: the chart's position in its collection, the series' position in
			// its collection, then the cell's x index (nID modulo the cell count along x) and z
			// index (nID divided by it). Example: with GetCellCountX() of 4, nID 10 gives x 2 and
			// z 2. A cell count of zero makes the modulo throw DivideByZeroException.
			objectDescription.m_Object = this.m_Series;
			objectDescription.m_nChartElement = GraphicsCore.ChartElement.SurfaceSeries;
			objectDescription.m_arrIndices = new int[4];
			objectDescription.m_arrIndices[0] = m_Series.m_Chart.m_ChartCollection.IndexOf(m_Series.m_Chart);
			objectDescription.m_arrIndices[1] = m_Series.m_SeriesCollection.IndexOf(m_Series);				

			int surfaceGridX = ((SurfaceSeriesBase)m_Series).GetCellCountX();
			objectDescription.m_arrIndices[2] = nID % surfaceGridX;
			objectDescription.m_arrIndices[3] = nID / surfaceGridX;
		}

		#endregion // Overridden Methods
	}


	public enum AppearanceFillMode
	{
		Series,
		DataPoints,
		Predefined,
	}

	public enum AppearanceLineMode
	{
		Series,
		DataPoints,
		Predefined
	}

	public enum AxisOrientation
	{
		Vertical,
		Horizontal,
		Depth,
	}


	/// <summary>
	/// One wall edge between (x1,y1,z1) and (x2,y2,z2) that draws at most once. The constructor
	/// arms it; a default WallLine has bMustRender false and never draws.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Advanced )]
	public struct WallLine
	{
		public bool bMustRender;
		public float x1;
		public float x2;
		public float y1;
		public float y2;
		public float z1;
		public float z2;

		public WallLine( float x1, float x2, float y1, float y2, float z1, float z2 )
		{
			this.bMustRender = true;
			this.x1 = x1;
			this.x2 = x2;
			this.y1 = y1;
			this.y2 = y2;
			this.z1 = z1;
			this.z2 = z2;
		}

		/// <summary>
		/// Adds the edge to the line array and disarms it, so a second call, or a flag cleared
		/// beforehand, draws nothing. WallLine is a struct, so the call must be made on the stored
		/// field and not on a copy, or the flag change is lost.
		/// </summary>
		public void Draw( GraphicsGL.GLLineArray line )
		{
			if( bMustRender )
			{
				line.AddLine( x1, y1, z1, x2, y2, z2 );
				bMustRender = false;
			}
		}
	}


	/// <summary>
	/// Holds the wall box coordinates (four x, four z and three y values) and one WallLine per
	/// edge. An edge is armed only when it is assigned from the WallLine constructor, and clearing
	/// its bMustRender suppresses it.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Advanced )]
	public struct WallsRenderInfo
	{
		public float x1;
		public float x2;
		public float x3;
		public float x4;
		public float z1;
		public float z2;
		public float z3;
		public float z4;
		public float y1;
		public float y2;
		public float y3;

		
		// Bottom Edges
		public WallLine z23x2y1;
		public WallLine z23x2y2;
		public WallLine z23x2y3;

		public WallLine z23x3y1;
		public WallLine z23x3y2;
		public WallLine z23x3y3;

		public WallLine z23x1y1;
		public WallLine z23x1y3;

		public WallLine z23x4y1;
		public WallLine z23x4y3;

		public WallLine z12x1y1;
		public WallLine z12x1y3;

		public WallLine z12x4y1;
		public WallLine z12x4y3;

		// Front Edges
		public WallLine x12y1z2;
		public WallLine x12y1z3;

		public WallLine x12y3z2;
		public WallLine x12y3z3;

		public WallLine x23y1z2;
		public WallLine x23y1z3;

		public WallLine x23y2z2;
		public WallLine x23y2z3;

		public WallLine x34y3z2;
		public WallLine x23y3z2;
		public WallLine x23y3z3;
		public WallLine x34y3z3;

		public WallLine x34y1z2;
		public WallLine x34y1z3;

		public WallLine x14y3z1;
		
		// Right Edges
		public WallLine y12x2z2;
		public WallLine y12x2z3;

		public WallLine y12x3z2;
		public WallLine y12x3z3;

		public WallLine y13x1z2;
		public WallLine y13x1z3;

		public WallLine y23x2z2;
		public WallLine y23x2z3;

		public WallLine y23x3z2;
		public WallLine y23x3z3;

		public WallLine y13x4z2;
		public WallLine y13x4z3;

		public WallLine y13x1z1;

		public WallLine y13x4z1;

		/// <summary>
		/// Takes the box coordinates from the chart, arms every edge, then disarms the edges on which
		/// a normally positioned axis lies: the axis draws that edge itself.
		/// </summary>
		public void CalcRenderInfo( Chart chart )
		{
			x1 = chart.m_fOuterBeginX;
			x2 = chart.m_fBeginX;
			x3 = chart.m_fEndX;
			x4 = chart.m_fOuterEndX;
			y1 = chart.m_fOuterBeginY;
			y2 = chart.m_fBeginY;
			y3 = chart.m_fEndY;
			z1 = chart.m_fOuterEndZ;
			z2 = chart.m_fEndZ;
			z3 = chart.m_fBeginZ;
			z4 = chart.m_fOuterBeginZ;

			// Bottom Edges
			z23x2y1 = new WallLine( x2, x2, y1, y1, z2, z3 );
			z23x2y2 = new WallLine( x2, x2, y2, y2, z2, z3 );
			z23x2y3 = new WallLine( x2, x2, y3, y3, z2, z3 );

			z23x3y1 = new WallLine( x3, x3, y1, y1, z2, z3 );
			z23x3y2 = new WallLine( x3, x3, y2, y2, z2, z3 );
			z23x3y3 = new WallLine( x3, x3, y3, y3, z2, z3 );

			z23x1y1 = new WallLine( x1, x1, y1, y1, z2, z3 );
			z23x1y3 = new WallLine( x1, x1, y3, y3, z2, z3 );

			z23x4y1 = new WallLine( x4, x4, y1, y1, z2, z3 );
			z23x4y3 = new WallLine( x4, x4, y3, y3, z2, z3 );

			z12x1y1 = new WallLine( x1, x1, y1, y1, z1, z2 );
			z12x1y3 = new WallLine( x1, x1, y3, y3, z1, z2 );

			z12x4y1 = new WallLine( x4, x4, y1, y1, z1, z2 );
			z12x4y3 = new WallLine( x4, x4, y3, y3, z1, z2 );

			// Front Edges
			x12y1z2 = new WallLine( x1, x2, y1, y1, z2, z2 );
			x12y1z3 = new WallLine( x1, x2, y1, y1, z3, z3 );

			x12y3z2 = new WallLine( x1, x2, y3, y3, z2, z2 );
			x12y3z3 = new WallLine( x1, x2, y3, y3, z3, z3 );

			x23y1z2 = new WallLine( x2, x3, y1, y1, z2, z2 );
			x23y1z3 = new WallLine( x2, x3, y1, y1, z3, z3 );

			x23y2z2 = new WallLine( x2, x3, y2, y2, z2, z2 );
			x23y2z3 = new WallLine( x2, x3, y2, y2, z3, z3 );

			x34y3z2 = new WallLine( x3, x4, y3, y3, z2, z2 );
			x23y3z2 = new WallLine( x2, x3, y3, y3, z2, z2 );
			x23y3z3 = new WallLine( x2, x3, y3, y3, z3, z3 );
			x34y3z3 = new WallLine( x3, x4, y3, y3, z3, z3 );

			x34y1z2 = new WallLine( x3, x4, y1, y1, z2, z2 );
			x34y1z3 = new WallLine( x3, x4, y1, y1, z3, z3 );

			x14y3z1 = new WallLine( x1, x4, y3, y3, z1, z1 );

			// Right Edges
			y12x2z2 = new WallLine( x2, x2, y1, y2, z2, z2 );
			y12x2z3 = new WallLine( x2, x2, y1, y2, z3, z3 );

			y12x3z2 = new WallLine( x3, x3, y1, y2, z2, z2 );
			y12x3z3 = new WallLine( x3, x3, y1, y2, z3, z3 );

			y13x1z2 = new WallLine( x1, x1, y1, y3, z2, z2 );
			y13x1z3 = new WallLine( x1, x1, y1, y3, z3, z3 );

			y23x2z2 = new WallLine( x2, x2, y2, y3, z2, z2 );
			y23x2z3 = new WallLine( x2, x2, y2, y3, z3, z3 );

			y23x3z2 = new WallLine( x3, x3, y2, y3, z2, z2 );
			y23x3z3 = new WallLine( x3, x3, y2, y3, z3, z3 );

			y13x4z2 = new WallLine( x4, x4, y1, y3, z2, z2 );
			y13x4z3 = new WallLine( x4, x4, y1, y3, z3, z3 );

			y13x1z1 = new WallLine( x1, x1, y1, y3, z1, z1 );

			y13x4z1 = new WallLine( x4, x4, y1, y3, z1, z1 );

			foreach( Axis axis in chart.m_Axes )
			{
				if( !IsAxisNormallyPositioned( axis ) )
					continue;

				switch( axis.m_PredefinedPos )
				{
					case AxisPredefinedPosition.FrontLeft:
						DisableFrontLeftLines( chart );
						break;
					case AxisPredefinedPosition.FrontRight:
						DisableFrontRightLines( chart );
						break;
					case AxisPredefinedPosition.BackRight:
						DisableBackRightLines( chart );
						break;
					case AxisPredefinedPosition.FrontBottom:
						DisableFrontBottomLines( chart );
						break;
					case AxisPredefinedPosition.FrontTop:
						DisableFrontTopLines( chart );
						break;
					case AxisPredefinedPosition.BackTop:
						DisableBackTopLines( chart );
						break;
					case AxisPredefinedPosition.BottomRight:
						DisableBottomRightLines( chart );
						break;
					case AxisPredefinedPosition.TopRight:
						DisableTopRightLines( chart );
						break;
					case AxisPredefinedPosition.TopLeft:
						DisableTopLeftLines( chart );
						break;
				}
			}
		}


		void DisableFrontLeftLines( Chart chart )
		{
			// Left Xceed.Chart.Standard.Data.Wall rendering
			if( chart.Wall( ChartWallType.Left ).GetVisibleWidth() > 0.0f )
				y13x1z3.bMustRender = false;
			else
			{
				y12x2z3.bMustRender = false;
				y23x2z3.bMustRender = false;
			}
		}

		void DisableFrontRightLines( Chart chart )
		{
			// Right Xceed.Chart.Standard.Data.Wall rendering
			if( chart.Wall( ChartWallType.Right ).GetVisibleWidth() > 0.0f )
				y13x4z3.bMustRender = false;
			else
			{
				y12x3z3.bMustRender = false;
				y23x3z3.bMustRender = false;
			}
		}

		void DisableBackRightLines( Chart chart )
		{
			// Right Xceed.Chart.Standard.Data.Wall rendering
			float backWallWidth = chart.Wall( ChartWallType.Back ).GetVisibleWidth();
			float rightWallWidth = chart.Wall( ChartWallType.Right ).GetVisibleWidth();

			if( backWallWidth > 0.0f )
				y13x4z1.bMustRender = false;
			else if( rightWallWidth > 0.0f )
				y13x4z2.bMustRender = false;
			else
			{
				y12x3z2.bMustRender = false;
				y23x3z2.bMustRender = false;
			}
		}

		void DisableFrontBottomLines( Chart chart )
		{
			// Bottom Xceed.Chart.Standard.Data.Wall rendering		
			float floorWallWidth = chart.Wall( ChartWallType.Floor ).GetVisibleWidth();

			x12y1z3.bMustRender = false;
			x34y1z3.bMustRender = false;

			if( floorWallWidth > 0.0f )
				x23y1z3.bMustRender = false;
			else
				x23y2z3.bMustRender = false;
		}

		void DisableFrontTopLines( Chart chart )
		{
			// front Xceed.Chart.Standard.Data.Wall rendering		
			float frontWallWidth = chart.Wall( ChartWallType.Front ).GetVisibleWidth();

			if( frontWallWidth == 0.0f )
			{
				x12y3z3.bMustRender = false;
				x23y3z3.bMustRender = false;
				x34y3z3.bMustRender = false;
			}
		}

		void DisableBackTopLines( Chart chart )
		{
			// Back Xceed.Chart.Standard.Data.Wall rendering		
			float backWallWidth = chart.Wall( ChartWallType.Back ).GetVisibleWidth();

			if( backWallWidth > 0.0f )
				x14y3z1.bMustRender = false;
			else
			{
				x23y3z2.bMustRender = false;
				x12y3z2.bMustRender = false;
				x34y3z2.bMustRender = false;
			}
		}

		void DisableBottomRightLines( Chart chart )
		{
			float floorWallWidth = chart.Wall( ChartWallType.Floor ).GetVisibleWidth();
			float rightWallWidth = chart.Wall( ChartWallType.Right ).GetVisibleWidth();

			z12x4y1.bMustRender = false;
			if( rightWallWidth > 0.0f )
				z23x4y1.bMustRender = false;
			else if( floorWallWidth > 0.0f )
				z23x3y1.bMustRender = false;
			else
				z23x3y2.bMustRender = false;
		}

		void DisableTopLeftLines( Chart chart )
		{
			// Top Left Edge
			// Left Xceed.Chart.Standard.Data.Wall rendering		
			float leftWallWidth = chart.Wall( ChartWallType.Left ).GetVisibleWidth();

			z12x1y3.bMustRender = false;
			if( leftWallWidth > 0.0f )
				z23x1y3.bMustRender = false;
			else
				z23x2y3.bMustRender = false;
		}

		void DisableTopRightLines( Chart chart )
		{
			// Top Right Edge
			// Right Xceed.Chart.Standard.Data.Wall rendering		
			float rightWallWidth = chart.Wall( ChartWallType.Right ).GetVisibleWidth();
			
			z12x4y3.bMustRender = false;
			if( rightWallWidth > 0.0f )
				z23x4y3.bMustRender = false;
			else
				z23x3y3.bMustRender = false;
		}

		private bool IsAxisNormallyPositioned( Axis axis )
		{
			return( axis.m_bVisible == true &&
				axis.m_fPositionOffset == 0.0f &&
				axis.m_AxisRuler.m_nPositionStartPercent == 0 &&
				axis.m_AxisRuler.m_nPositionEndPercent == 100 &&
				axis.m_arrAxisPositions.GetActiveXAxis() == null &&
				axis.m_arrAxisPositions.GetActiveYAxis() == null &&
				axis.m_arrAxisPositions.GetActiveZAxis() == null );
		}
	}


	/// <summary>
	/// Renders one surface triangle against a band of palette values from m_dValueLo to m_dValueHi.
	/// SetIsolines must run first, with m_Palette set, so that the band limits and the colour index
	/// m_nIndexLo are known; the caller fills pA, pB and pC.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Advanced )]
	internal class ZoneTriangle
	{
		internal SurfacePoint pA = new SurfacePoint();
		internal SurfacePoint pB = new SurfacePoint();
		internal SurfacePoint pC = new SurfacePoint();

		private double m_dValueHi;
		private double m_dValueLo;
		private int m_nIndexLo;
		internal Palette m_Palette;
		internal float m_fAlpha;

		internal ZoneTriangle()
		{
		}

		/// <summary>
		/// Emits the corner with the smooth colour of its own value, once per fan. The colour call
		/// comes before the vertex because OpenGL applies the current colour to the next vertex.
		/// </summary>
		private void AddColorVertex( SurfacePoint p )
		{
			if( !p.m_bRendered )
			{
				p.m_bRendered = true;
				GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( p.m_dValue, m_nIndexLo ), m_fAlpha );
				GraphicsGL.GLSurfacePolygon.Vertex ( ref p.m_vec);
			}
		}
		/// <summary>
		/// Emits the point on segment p1-&gt;p2 where the value reaches dValue, found by linear
		/// interpolation. Example: end values 2 and 6 with dValue 3 give quot 0.25, a quarter of
		/// the way from p1. Equal end values give quot 0, so p1's position is used. Callers always
		/// pass the lower-valued end as p1.
		/// </summary>
		private void AddIntersectVertex( SurfacePoint p1, SurfacePoint p2, double dValue )
		{
			float run = (float)(dValue - p1.m_dValue);
			float dif = (float)(p2.m_dValue - p1.m_dValue);
			float quot = dif == 0.0f?0.0f:run/dif;

			GraphicsCore.Vector p = new GraphicsCore.Vector( p1.m_vec.x + (p2.m_vec.x - p1.m_vec.x)*quot,
				p1.m_vec.y + (p2.m_vec.y - p1.m_vec.y)*quot,
				p1.m_vec.z + (p2.m_vec.z - p1.m_vec.z)*quot );

			GraphicsGL.GLSurfacePolygon.Vertex( ref p );
		}
		/// <summary>
		/// Emits the part of edge p1-&gt;p2 that lies inside the band, in the edge's direction, so
		/// walking A-&gt;B, B-&gt;C, C-&gt;A traces the clipped polygon's outline for a fan.
		/// Example: with band 3..5, an edge from 2 to 6 emits the crossings at 3 and 5, while an
		/// edge from 4 to 6 emits p1 and the crossing at 5.
		/// </summary>
		private void IntersectEdgeExact( SurfacePoint p1, SurfacePoint p2 )
		{
			if( p1.m_dValue < p2.m_dValue )
			{
				if( m_dValueLo < p2.m_dValue && m_dValueHi > p1.m_dValue )
				{
					if( m_dValueLo <= p1.m_dValue )
						p1.AddVertex();
					else
						AddIntersectVertex( p1, p2, m_dValueLo );
					if( m_dValueHi >= p2.m_dValue )
						p2.AddVertex();
					else
						AddIntersectVertex( p1, p2, m_dValueHi );
				}
			}
			else if( p1.m_dValue > p2.m_dValue )
			{
				if( m_dValueLo < p1.m_dValue && m_dValueHi > p2.m_dValue )
				{
					if( m_dValueHi >= p1.m_dValue )
						p1.AddVertex();
					else
						AddIntersectVertex( p2, p1, m_dValueHi );
					if( m_dValueLo <= p2.m_dValue )
						p2.AddVertex();
					else
						AddIntersectVertex( p2, p1, m_dValueLo );
				}
			}
			else
			{
				if( m_dValueLo <= p1.m_dValue && m_dValueHi > p1.m_dValue )
				{
					p1.AddVertex();
					p2.AddVertex();
				}
			}
		}
		/// <summary>
		/// Clips the same way as IntersectEdgeExact, but gives each vertex a colour: corners get
		/// the colour of their own value, and crossing points get the colour of the band limit they
		/// lie on.
		/// </summary>
		private void IntersectEdgeSmooth( SurfacePoint p1, SurfacePoint p2 )
		{
			if( p1.m_dValue < p2.m_dValue )
			{
				if( m_dValueLo < p2.m_dValue && m_dValueHi > p1.m_dValue )
				{
					if( m_dValueLo <= p1.m_dValue )
						AddColorVertex( p1 );
					else
					{
						// The crossing takes the colour of the low limit, so neighbouring bands
						// match in colour along the isoline they share.
						GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( m_dValueLo, m_nIndexLo ), m_fAlpha );
						AddIntersectVertex( p1, p2, m_dValueLo );
					}
					if( m_dValueHi >= p2.m_dValue )
						AddColorVertex( p2 );
					else
					{
						GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( m_dValueHi, m_nIndexLo ), m_fAlpha );
						AddIntersectVertex( p1, p2, m_dValueHi );
					}
				}
			}
			else if( p1.m_dValue > p2.m_dValue )
			{
				if( m_dValueLo < p1.m_dValue && m_dValueHi > p2.m_dValue )
				{
					if( m_dValueHi >= p1.m_dValue )
						AddColorVertex( p1 );
					else
					{
						GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( m_dValueHi, m_nIndexLo ), m_fAlpha );
						AddIntersectVertex( p2, p1, m_dValueHi );
					}
					if( m_dValueLo <= p2.m_dValue )
						AddColorVertex( p2 );
					else
					{
						GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( m_dValueLo, m_nIndexLo ), m_fAlpha );
						AddIntersectVertex( p2, p1, m_dValueLo );
					}
				}
			}
			else
			{
				if( m_dValueLo <= p1.m_dValue && m_dValueHi > p1.m_dValue )
				{
					AddColorVertex( p1 );
					AddColorVertex( p2 );
				}
			}
		}
		/// <summary>
		/// Emits the crossing of level m_dValueLo with the edge, if there is one. The level must
		/// lie in (low end, high end], so a corner exactly at the level counts only on the edge
		/// where it is the higher end, and a flat edge never crosses.
		/// </summary>
		private void IntersectLine( SurfacePoint p1, SurfacePoint p2 )
		{
			if( p1.m_dValue < p2.m_dValue )
			{
				if( m_dValueLo > p1.m_dValue && m_dValueLo <= p2.m_dValue )
					AddIntersectVertex( p1, p2, m_dValueLo );
			}
			else if( m_dValueLo > p2.m_dValue && m_dValueLo <= p1.m_dValue )
				AddIntersectVertex( p2, p1, m_dValueLo );
		}
		/// <summary>
		/// Sets m_dValueLo to the level of palette index nLine1 and emits that level's crossings
		/// with the triangle, normally two points. Example: A=1, B=2, C=3 at level 2 gives B itself
		/// from A-&gt;B, nothing from B-&gt;C, and the midpoint of C-&gt;A. This overwrites the
		/// band's low limit, so SetIsolines must be called again before drawing bands.
		/// </summary>
		internal void RenderIsoline( int nLine1 )
		{
			m_dValueLo = m_Palette.ValueByIndex( nLine1 );
			// When two corners share a value, the edge between them cannot cross the level, so
			// only the two edges to the third corner are tested; if all three values are equal,
			// nothing is emitted.
			if( pA.m_dValue == pB.m_dValue )
			{
				if( pA.m_dValue != pC.m_dValue )
				{
					IntersectLine( pA, pC );
					IntersectLine( pB, pC );
				}
			}
			else if( pA.m_dValue == pC.m_dValue )
			{
				IntersectLine( pA, pB );
				IntersectLine( pC, pB );
			}
			else if( pB.m_dValue == pC.m_dValue )
			{
				IntersectLine( pB, pA );
				IntersectLine( pC, pA );
			}
			else
			{
				IntersectLine( pA, pB );
				IntersectLine( pB, pC );
				IntersectLine( pC, pA );
			}
		}
		/// <summary>
		/// Computes the face normal from the three corners and sends it before the vertices, so
		/// lighting uses it for the vertices that follow.
		/// </summary>
		internal void RenderNormal()
		{
			GraphicsCore.Vector normal = new GraphicsCore.Vector();
			normal.CalculateNormal( ref pA.m_vec, ref pB.m_vec, ref pC.m_vec );
			GraphicsGL.GLSurfacePolygon.Normal( normal.x, normal.y, normal.z );
		}
		/// <summary>
		/// Draws the in-band part of the triangle as one fan in the flat colour of palette index
		/// m_nIndexLo. The rendered flags are cleared first because an earlier fan may already have
		/// emitted these corners.
		/// </summary>
		internal void RenderSingleColorPolygon()
		{
			GraphicsGL.GLSurfacePolygon.Color ( m_Palette.ColorByIndex( m_nIndexLo ), m_fAlpha );
			pA.m_bRendered = false;
			pB.m_bRendered = false;
			pC.m_bRendered = false;
			GraphicsGL.GLSurfacePolygon.BeginFan();
			IntersectEdgeExact( pA, pB );
			IntersectEdgeExact( pB, pC );
			IntersectEdgeExact( pC, pA );
			GraphicsGL.GLSurfacePolygon.End();
		}
		/// <summary>
		/// Works like RenderSingleColorPolygon, but sets the colour per vertex, so the fill shades
		/// smoothly across the band.
		/// </summary>
		internal void RenderSmoothColorPolygon()
		{
			pA.m_bRendered = false;
			pB.m_bRendered = false;
			pC.m_bRendered = false;
			GraphicsGL.GLSurfacePolygon.BeginFan();
			IntersectEdgeSmooth( pA, pB );
			IntersectEdgeSmooth( pB, pC );
			IntersectEdgeSmooth( pC, pA );
			GraphicsGL.GLSurfacePolygon.End();
		}
		/// <summary>
		/// Emits the in-band part of segment p1-&gt;p2 as a pair of vertices, or nothing if the
		/// segment misses the band. Unlike the fan methods it ignores the rendered flags, since
		/// each segment stands on its own.
		/// </summary>
		internal void RenderSplitLineExact( SurfacePoint p1, SurfacePoint p2 )
		{
			if( p1.m_dValue < p2.m_dValue )
			{
				if( m_dValueLo < p2.m_dValue && m_dValueHi > p1.m_dValue )
				{
					if( m_dValueLo <= p1.m_dValue )
						GraphicsGL.GLSurfacePolygon.Vertex ( ref p1.m_vec);
					else
						AddIntersectVertex( p1, p2, m_dValueLo );
					if( m_dValueHi >= p2.m_dValue )
						GraphicsGL.GLSurfacePolygon.Vertex ( ref p2.m_vec);
					else
						AddIntersectVertex( p1, p2, m_dValueHi );
				}
			}
			else if( p1.m_dValue > p2.m_dValue )
			{
				if( m_dValueLo < p1.m_dValue && m_dValueHi > p2.m_dValue )
				{
					if( m_dValueHi >= p1.m_dValue )
						GraphicsGL.GLSurfacePolygon.Vertex ( ref p1.m_vec);
					else
						AddIntersectVertex( p2, p1, m_dValueHi );
					if( m_dValueLo <= p2.m_dValue )
						GraphicsGL.GLSurfacePolygon.Vertex ( ref p2.m_vec);
					else
						AddIntersectVertex( p2, p1, m_dValueLo );
				}
			}
			else
				if( m_dValueLo <= p1.m_dValue && m_dValueHi > p1.m_dValue )
			{
				GraphicsGL.GLSurfacePolygon.Vertex ( ref p1.m_vec);
				GraphicsGL.GLSurfacePolygon.Vertex ( ref p2.m_vec);
			}
		}
		/// <summary>
		/// Clips segments the same way as RenderSplitLineExact, with a colour set before each
		/// vertex; a flat in-band segment uses p1's colour for both ends.
		/// </summary>
		internal void RenderSplitLineSmooth( SurfacePoint p1, SurfacePoint p2 )
		{
			if( p1.m_dValue < p2.m_dValue )
			{
				if( m_dValueLo < p2.m_dValue && m_dValueHi > p1.m_dValue )
				{
					if( m_dValueLo <= p1.m_dValue )
					{
						GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( p1.m_dValue, m_nIndexLo ) );
						GraphicsGL.GLSurfacePolygon.Vertex ( ref p1.m_vec);
					}
					else
					{
						GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( m_dValueLo, m_nIndexLo ) );
						AddIntersectVertex( p1, p2, m_dValueLo );
					}
					if( m_dValueHi >= p2.m_dValue )
					{
						GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( p2.m_dValue, m_nIndexLo ) );
						GraphicsGL.GLSurfacePolygon.Vertex ( ref p2.m_vec);
					}
					else
					{
						GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( m_dValueHi, m_nIndexLo ) );
						AddIntersectVertex( p1, p2, m_dValueHi );
					}
				}
			}
			else if( p1.m_dValue > p2.m_dValue )
			{
				if( m_dValueLo < p1.m_dValue && m_dValueHi > p2.m_dValue )
				{
					if( m_dValueHi >= p1.m_dValue )
					{
						GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( p1.m_dValue, m_nIndexLo ) );
						GraphicsGL.GLSurfacePolygon.Vertex ( ref p1.m_vec);
					}
					else
					{
						GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( m_dValueHi, m_nIndexLo ) );
						AddIntersectVertex( p2, p1, m_dValueHi );
					}
					if( m_dValueLo <= p2.m_dValue )
					{
						GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( p2.m_dValue, m_nIndexLo ) );
						GraphicsGL.GLSurfacePolygon.Vertex ( ref p2.m_vec);
					}
					else
					{
						GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( m_dValueLo, m_nIndexLo ) );
						AddIntersectVertex( p2, p1, m_dValueLo );
					}
				}
			}
			else
			{
				if( m_dValueLo <= p1.m_dValue && m_dValueHi > p1.m_dValue )
				{
					GraphicsGL.GLSurfacePolygon.Color ( m_Palette.SmoothColorForValue( p1.m_dValue, m_nIndexLo ) );
					GraphicsGL.GLSurfacePolygon.Vertex ( ref p1.m_vec);
					GraphicsGL.GLSurfacePolygon.Vertex ( ref p2.m_vec);
				}
			}
		}
		/// <summary>
		/// Sends the normal and the three corners with no begin or end call and no colour, so it
		/// relies on a primitive already being open and on whatever colour is current.
		/// </summary>
		internal void RenderUniformFilledTriangle()
		{
			RenderNormal(); 
			GraphicsGL.GLSurfacePolygon.Vertex ( ref pA.m_vec);
			GraphicsGL.GLSurfacePolygon.Vertex ( ref pB.m_vec);
			GraphicsGL.GLSurfacePolygon.Vertex ( ref pC.m_vec);
		}
		/// <summary>
		/// nLine1 supplies both the band's low limit and its colour index, and nLine2 supplies the
		/// high limit; the clipping treats m_dValueLo as the lower limit and m_dValueHi as the
		/// upper.
		/// </summary>
		internal void SetIsolines( int nLine1, int nLine2 )
		{
			m_nIndexLo = nLine1;
			m_dValueLo = m_Palette.ValueByIndex( nLine1 );
			m_dValueHi = m_Palette.ValueByIndex( nLine2 );
		}
	}


	/// <summary>
	/// Sorts the z order.
	/// </summary>
	internal class ZOrderComparer : System.Collections.IComparer
	{
		/// <summary>
		/// Must be set before sorting, because every comparison reads it.
		/// </summary>
		internal GraphicsCore.Vector m_CameraPos;
		private GraphicsCore.Vector[] m_centers;

		public ZOrderComparer( GraphicsCore.Vector[] centers )
		{
			m_centers = centers;
		}

		/// <summary>
		/// Compares two boxed int indices into the centres array by their squared distance from the
		/// camera and returns -1 for the farther one, so a sort puts the farthest cell first.
		/// Squared lengths keep the same order as real distances without a square root. Example:
		/// squared distances 9 and 4 give -1, so the cell at 9 comes first. Equal distances return
		/// 0, and their order is left to the sort.
		/// </summary>
		public int Compare( Object A, Object B )
		{
			int nA = (int)A;
			int nB = (int)B;

			GraphicsCore.Vector a = new GraphicsCore.Vector();
			GraphicsCore.Vector b = new GraphicsCore.Vector();
			a.Subtract( ref m_CameraPos, ref m_centers[nA] );
			b.Subtract( ref m_CameraPos, ref m_centers[nB] );

			float fLengthA = a.GetLengthSquare();
			float fLengthB = b.GetLengthSquare();
			if( fLengthA > fLengthB )
				return( -1 );
			else if( fLengthA < fLengthB )
				return( 1 );
			return( 0 );
		}
	}
}
