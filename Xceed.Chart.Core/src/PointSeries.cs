/*
 * Draws each data point of a scatter series as a fixed-size marker and stores an optional Z value
 * for each point next to the inherited Y and X values. AddPoint appends to the value, X and Z
 * series together, and the longer overloads also add a label and, when given, a fill effect and a
 * border. Before 3D drawing, BeforeRender puts the chosen primitive in the scene's cache, and
 * RenderDataPoint then reuses that one primitive for every point. When UseZValues is on, the Z
 * values set the Z dimension range and cap the category count. When it is off, the Z range reports
 * 0.
 */
using System.ComponentModel;

using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
    /// <summary>
    /// Class PointSeries
    /// </summary>
	[System.Serializable] [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class PointSeries : XYScatterSeries
	{
		#region Members

		/// <summary>
		/// Edge length of the marker. It is used for all three dimensions of the 3D primitive, for
		/// the 2D shape and for margin inflation.
		/// </summary>
		internal float m_fSize;

		/// <summary>
		/// Z values per point. They affect axis ranges and category count only while m_bUseZValues
		/// is true.
		/// </summary>
		internal DataSeries m_ZValues;

		internal bool m_bUseZValues;

		internal LineProperties m_PointBorder;

		internal FillEffect m_PointFillEffect;

		internal PointStyle m_PointStyle;

		/// <summary>
		/// Consulted only when the point style is Sphere, to pick the sphere primitive.
		/// </summary>
		internal LevelOfDetail m_SphereDetail;
		
		#endregion

		[EditorBrowsable( EditorBrowsableState.Never )]
		public PointSeries() : base()
		{
			// These defaults match the DefaultValue attributes on PointStyle, Size and
			// SphereDetail.
			PointStyle = PointStyle.Bar;
			m_fSize = 4f;
			m_SphereDetail = LevelOfDetail.Highest;
			// The ZValues mask lets SetDataSeries and GetDataSeries recognise this series among
			// others.
			m_ZValues = new DataSeries(DataSeriesType.Double, "Z Value", DataSeriesMask.ZValues);

			m_PointBorder = new LineProperties();
			m_PointFillEffect = new FillEffect();
			// The default solid red fill is also what the legend entry shows.
			m_PointFillEffect.SetSolidColor( System.Drawing.Color.Red );
		}

		#region Public Interface

		/// <summary>
		/// Adds a point with XYZ data.
		/// </summary>
		public void AddPoint( double y, double x, double z )
		{
			// This overload adds no label, so only the value, X and Z series grow.
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );			
		}

		/// <summary>
		/// Adds a point with XYZ data and a label.
		/// </summary>
        public void AddPoint( double y, double x, double z, string label )
        {
            m_Values.Add( y );
            m_XValues.Add( x );
            m_ZValues.Add( z );
            m_Labels.Add( label );
        }

		/// <summary>
		/// Adds a point with XYZ data, a label and a custom fill effect.
		/// </summary>
		public void AddPoint( double y, double x, double z, string label, FillEffect pointFE )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
			m_Labels.Add( label );

			// A null fill effect leaves the appearance collection unchanged, while the point data
			// is still added.
			if(  pointFE != null )
			{
				m_Appearance.FillEffects.Add( pointFE );
			}
		}
		/// <summary>
		/// Adds a point with XYZ data, a label, a custom fill effect and a custom border.
		/// </summary>
		public void AddPoint( double y, double x, double z, string label, FillEffect pointFE, LineProperties pointBorder )
		{

            m_Values.Add(y);
            m_XValues.Add(x);
            m_ZValues.Add(z);
			m_Labels.Add( label );

			if(  pointFE != null )
			{
				m_Appearance.FillEffects.Add( pointFE );
			}

			// Each optional argument is checked on its own, so a border can be added without a
			// fill effect and the reverse.
			if(  pointBorder != null )
			{
				m_Appearance.LineProperties.Add( pointBorder );
			}
		}

		#endregion

		#region Override
		
		internal override bool BeforeRender( SceneGL scene )
		{
			base.BeforeRender( scene );

			// retrieve the current gl primitive to use and set the cache

			scene.m_CacheAxisParallelPrim = scene.GetPrimitiveFromPointStyle( m_PointStyle );
			// Low, Medium and High map to Sphere1, Sphere2 and Sphere3. Highest, or any other
			// value, keeps the primitive returned by GetPrimitiveFromPointStyle.
			if( m_PointStyle == PointStyle.Sphere )
			{
				switch( m_SphereDetail )
				{
					case LevelOfDetail.Low:
						scene.m_CacheAxisParallelPrim = scene.Sphere1;
						break;
					case LevelOfDetail.Medium:
						scene.m_CacheAxisParallelPrim = scene.Sphere2;
						break;
					case LevelOfDetail.High:
						scene.m_CacheAxisParallelPrim = scene.Sphere3;
						break;
				}
			}

			// Returns true whatever the base call returned.
			return true;
		}
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();

			// The data point object is created only when absent, so one already set by the base
			// class is kept.
			if(  m_CurDataPoint == null )
			{
				m_CurDataPoint = new PointDataPoint();
			}
		}

		internal override int GetCategoriesCount()
		{
			int iCount = base.GetCategoriesCount();

			// For example, a base count of 10 with 7 Z values and UseZValues on gives 7, so
			// categories past the last Z value are not counted.
			if( m_bUseZValues == true )
			{
				iCount = System.Math.Min( iCount, ZValues.Count );
			}

			return iCount;
		}

		/// <summary>
		/// Extracts all the data series kept in this series.
		/// </summary>
		public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
		{
			DataSeriesCollection dsCollection = base.GetDataSeries( included, excluded, forceAlign );

            // The Z series joins the collection only when the mask test admits ZValues.
            if (IsDataSeriesIncluded(included, excluded, DataSeriesMask.ZValues))
                dsCollection.Add(m_ZValues);

			// Alignment is done only when the collection is not already aligned and the caller
			// forces it. Otherwise the collection is returned as built.
			if( dsCollection.IsAligned() == false )
			{
				if( forceAlign == true )
					dsCollection.Align();
			}

			return dsCollection;
		}

		internal override void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
		{
			// Widens the range by one unit on each side. For example, 5..5 becomes 4..6, giving
			// the axis a nonzero span.
			rMin -= 1;
			rMax += 1;
		}

		internal override string GetFormattedString( int index, string sFormatString )
		{
			// A null format returns an empty string before any token replacement.
			if( sFormatString == null )
			{
				return "";
			}

			string sResult = sFormatString;
			// Replaces the <zvalue> token with this point's Z value first. The base call then
			// handles the remaining tokens in the same string.
			ReplaceFormatCommandSeries( "<zvalue>", m_ZValues, index, ref sResult );

			return base.GetFormattedString( index, sResult );
		}

		internal  override void GetInflateMinMax( Axis axis, InflateInfo info )
		{
			// With margin inflation off, info is neither reset nor changed.
			if( m_bInflateMargins == false )
			{
				return;
			}

			// Reset clears earlier inflation before Size is applied on width, height and depth.
			info.Reset();
			info.InflateWithSizeWidth( axis, m_fSize );
			info.InflateWithSizeHeight( axis, m_fSize );
			info.InflateWithSizeDepth( axis, m_fSize );
		}
		
		internal override LegendMarkShape GetLegendMarkShape()
		{
			return GetShapeFromPointStyle( m_PointStyle );
		}
		
		internal override object GetMaxValue( DimensionType DimType, int nAxisId  )
		{
			if( DimType == DimensionType.ZDimension )
			{
				// With UseZValues off, the Z dimension reports an integer 0 rather than the Z
				// series maximum.
				if( m_bUseZValues == true )
				{
					return m_ZValues.GetMaxValueDbl();
				}

				return 0;
			}
			return base.GetMaxValue( DimType, nAxisId );
		}
		
		internal override object GetMinValue( DimensionType DimType, int nAxisId )
		{
			if( DimType == DimensionType.ZDimension )
			{
				if( m_bUseZValues == true )
				{
					return m_ZValues.GetMinValueDbl();
				}

				return 0;
			}
			return base.GetMinValue( DimType, nAxisId );
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Point;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Point";
		}

		internal override void PopulateLegendSeries()
		{
			// The legend shows the series-wide border and fill, not any per-point ones.
			LegendDataItem l = new LegendDataItem( m_sName, GetLegendMarkShape(), m_PointBorder, m_PointFillEffect );
			m_Chart.m_Legend.Data.Items.AddEx( l );
		}

		internal override void RenderDataPoint( SceneGL scene )
		{
			// Relies on BeforeRender having filled the cache. The center and dimensions of this
			// shared primitive are overwritten for each point.
			GLAxisParallelPrimitive pPrim = scene.m_CacheAxisParallelPrim;

			m_CurDataPoint.GetCenter( ref pPrim.Center );

			pPrim.Dimensions.x = m_fSize;
			pPrim.Dimensions.y = m_fSize;
			pPrim.Dimensions.z = m_fSize;

			// The current data point supplies the fill and border, so per-point appearance applies
			// here rather than the series defaults.
			scene.RenderPrimitive( pPrim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps ); 
		}

		internal override void RenderDataPoint2D( SceneGDI scene, RenderPass rp )
		{
			RenderPointShape2D( scene, rp, m_PointStyle, m_fSize );
		}
		
		internal override void SetDataSeries( DataSeriesCollection col )
		{
			base.SetDataSeries( col );

			foreach( DataSeries ds in col )
			{
				// Every series with the ZValues mask is assigned in turn, so if several match, the
				// last one wins.
				if( ds.m_DataSeriesMask == DataSeriesMask.ZValues )
				{
					ZValues = ds;
				}
			}
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// Controls the line properties applied on the point borders
		/// </summary>
		[Category("Series Appearance")]
		[Description("Controls the line properties applied on the point borders")]
		public LineProperties PointBorder 
		{
			get { return m_PointBorder; }
			set { m_PointBorder = value; }
		}

		/// <summary>
		/// Controls the fill effects applied on the points
		/// </summary>
		[Category("Series Appearance")]
		[Description("Controls the fill effects applied on the points")]
		public FillEffect PointFillEffect 
		{
			get { return m_PointFillEffect; }
			set { m_PointFillEffect = value; }
		}

		/// <summary>
		/// Controls the point style.
		/// <b>by default, PointStyle is PointStyle.Bar</b>
		/// </summary>
		[Category("Options")]
		[Description("Controls the point style.")]
		[DefaultValue( PointStyle.Bar )]
		public PointStyle PointStyle
		{
			get{	return m_PointStyle; }
			set{	m_PointStyle = value; }
		}

		/// <summary>
		/// Controls the size of the value point marks.
		/// </summary>
		[Category("Options")]
		[Description("Controls the size of the value point marks.")]
		[DefaultValue( 4f )]
		public float Size
		{
			get{	return m_fSize; }
			// Changing Size affects the 3D marker, the 2D shape and margin inflation together.
			set{	m_fSize = value; }
		}

		/// <summary>
		/// Controls the level of detail of spheres.
		/// </summary>
		[Category("Options")]
		[Description("Controls the level of detail of spheres.")]
		[DefaultValue( LevelOfDetail.Highest )]
		public LevelOfDetail SphereDetail
		{
			get{	return m_SphereDetail; }
			set{	m_SphereDetail = value; }
		}

		/// <summary>
		/// Specifies whether custom Z positions should be used.
		/// </summary>
		[Category("Options")]
		[Description("Specifies whether custom Z positions should be used.")]
		[DefaultValue( false )]
		public bool UseZValues
		{
			get{	return m_bUseZValues; }
			// Turns on the Z series' role in the Z range and in the category count.
			set{	m_bUseZValues = value; }
		}

		/// <summary>
		/// The data series relative to the z values.
		/// </summary>
		[Category("Data Series")]
		[Description("z values data series.")]
		public DataSeries ZValues
		{
			get{ return m_ZValues;}
			set
			{ 
				// Goes through ReplaceDataSeries rather than assigning the field directly, and
				// then updates backpointers on this series.
				DataSeries.ReplaceDataSeries( this, ref m_ZValues, value );
				// Add synchronizer reflector to sync properties.
				ReflectorReplicator replicator = new ReflectorReplicator();
				replicator.UpdateBackpointers( this, this );
			}

		}

		#endregion
	}
}
