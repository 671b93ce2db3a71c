/*
 * Draws each data point as a shape of the chosen bar style, placed at its X, Y and optional Z
 * value and sized by per-point X, Y and Z sizes, building on the XY scatter series. The AddShape
 * overloads append to the value, X, Z and three size series together. GetCategoriesCount takes the
 * shortest relevant series, so rendering and range code only visit indices present in all of them.
 * GetMinValue and GetMaxValue widen the axis range by half a size for Scale units, while
 * Model-unit sizes enlarge the margins in GetInflateMinMax instead. BeforeRender caches a
 * primitive for the shape style on the scene, which RenderDataPoint refills for each point; 2D
 * output goes through sorted rendering, and Compare orders point indices by their Z extent.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.Graphics2D;
using ShapeBase = Xceed.Chart.Graphics2D.Shapes.ShapeBase;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// 	<para>A ShapeSeries creates XYZ Plot that can also show custom sizes for the datapoints.</para>
	/// </summary>
	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ Serializable() ]
	public class ShapeSeries : XYScatterSeries, IComparer
	{

		/// <summary>
		/// ShapeSeries constructor.
		/// 
		/// Client applications should not use this constructor directly in order to instantiate ShapeSeries programmatically
		/// </summary>
		[ EditorBrowsableAttribute( EditorBrowsableState.Never ) ]
		public ShapeSeries()
			: base()
		{
			// m_ShapeFillEffect is created by its field initializer, which runs before this body,
			// so it can be recolored here; the four extra series start empty and all units start
			// as Scale, matching the DefaultValue attributes.
			m_ShapeFillEffect.SetSolidColor( Color.Red );
			m_ShapeBorder = new LineProperties();
			m_ZValues = new DataSeries( DataSeriesType.Double, "Z Value", DataSeriesMask.ZValues );
			m_XSizes = new DataSeries( DataSeriesType.Double, "X Size", DataSeriesMask.XSizes );
			m_YSizes = new DataSeries( DataSeriesType.Double, "Y Size", DataSeriesMask.YSizes );
			m_ZSizes = new DataSeries( DataSeriesType.Double, "Z Size", DataSeriesMask.ZSizes );
			m_XSizesUnits = MeasurementUnits.Scale;
			m_YSizesUnits = MeasurementUnits.Scale;
			m_ZSizesUnits = MeasurementUnits.Scale;
		}

		/// <summary>
		/// should custom Z positions be used
		/// </summary>
		[ DefaultValue( false ) ]
		[ Category( "Options" ) ]
		[ Description( "Specifies whether custom Z positions should be used" ) ]
		public bool UseZValues
		{
			get
			{
				return m_bUseZValues;
			}
			set
			{
				m_bUseZValues = value;
			}
		}

		/// <summary>
		/// z values
		/// </summary>
		[ Category( "Data Series" ) ]
		[ Description( "z values data series" ) ]
		public DataSeries ZValues
		{
			get
			{
				return m_ZValues;
			}
			set
			{
				// Each data series setter takes the same two steps: ReplaceDataSeries swaps the
				// field by reference against m_Parent, then backpointers are refreshed for this
				// series, because the assigned object is new to it.
				DataSeries.ReplaceDataSeries( m_Parent, ref m_ZValues, value );
				new ReflectorReplicator().UpdateBackpointers( this, this );
			}
		}

		/// <summary>
		/// x size data series
		/// </summary>
		[ Category( "Data Series" ) ]
		[ Description( "x size data series" ) ]
		public DataSeries XSizes
		{
			get
			{
				return m_XSizes;
			}
			set
			{
				DataSeries.ReplaceDataSeries( m_Parent, ref m_XSizes, value );
				new ReflectorReplicator().UpdateBackpointers( this, this );
			}
		}

		/// <summary>
		/// y size data series
		/// </summary>
		[ Category( "Data Series" ) ]
		[ Description( "y size data series" ) ]
		public DataSeries YSizes
		{
			get
			{
				return m_YSizes;
			}
			set
			{
				DataSeries.ReplaceDataSeries( m_Parent, ref m_YSizes, value );
				new ReflectorReplicator().UpdateBackpointers( this, this );
			}
		}

		/// <summary>
		/// z size data series
		/// </summary>
		[ Category( "Data Series" ) ]
		[ Description( "z size data series" ) ]
		public DataSeries ZSizes
		{
			get
			{
				return m_ZSizes;
			}
			set
			{
				DataSeries.ReplaceDataSeries( m_Parent, ref m_ZSizes, value );
				new ReflectorReplicator().UpdateBackpointers( this, this );
			}
		}

		/// <summary>
		/// defines shape of points
		/// </summary>
		[ DefaultValue( BarStyle.Bar ) ]
		[ Category( "Options" ) ]
		[ Description( "Controls the style of the shapes." ) ]
		public BarStyle ShapeStyle
		{
			get
			{
				return m_ShapeStyle;
			}
			set
			{
				m_ShapeStyle = value;
			}
		}

		/// <summary>
		/// controls the border of shapes
		/// </summary>
		[ Category( "Series Appearance" ) ]
		[ Description( "Controls the line properties applied on the point borders" ) ]
		public LineProperties ShapeBorder
		{
			get
			{
				return m_ShapeBorder;
			}
			set
			{
				m_ShapeBorder = value;
			}
		}

		/// <summary>
		/// controls the fill effects
		/// </summary>
		[ Category( "Series Appearance" ) ]
		[ Description( "Controls the fill effects applied on the points" ) ]
		public FillEffect ShapeFillEffect
		{
			get
			{
				return m_ShapeFillEffect;
			}
			set
			{
				m_ShapeFillEffect = value;
			}
		}

		/// <summary>
		/// defines measurment units
		/// </summary>
		[ DefaultValue( MeasurementUnits.Scale ) ]
		[ Category( "Options" ) ]
		[ Description( "Defines the measurement units of the X sizes" ) ]
		public MeasurementUnits XSizesUnits
		{
			get
			{
				return m_XSizesUnits;
			}
			set
			{
				// Only Scale and Model are accepted; any other unit throws and the previous unit
				// stays in place. The Y and Z setters below keep the same rule.
				switch( value )
				{
					case MeasurementUnits.Scale:
					case MeasurementUnits.Model:
							m_XSizesUnits = value;
							break;
					default:
						throw( new Exception( "Accepted are only Scale and Model measurement units" ) );
				}
			}
		}

		/// <summary>
		/// defines measurment units
		/// </summary>
		[ DefaultValue( MeasurementUnits.Scale ) ]
		[ Category( "Options" ) ]
		[ Description( "Defines the measurement units of the Y sizes" ) ]
		public MeasurementUnits YSizesUnits
		{
			get
			{
				return m_YSizesUnits;
			}
			set
			{
				switch( value )
				{
					case MeasurementUnits.Scale:
					case MeasurementUnits.Model:
						m_YSizesUnits = value;
						break;
					default:
						throw( new Exception( "Accepted are only Scale and Model measurement units" ) );
				}
			}
		}
		/// <summary>
		/// defines measurment units
		/// </summary>
		[ DefaultValue( MeasurementUnits.Scale ) ]
		[ Category( "Options" ) ]
		[ Description( "Defines the measurement units of the Z sizes" ) ]
		public MeasurementUnits ZSizesUnits
		{
			get
			{
				return m_ZSizesUnits;
			}
			set
			{
				switch( value )
				{
					case MeasurementUnits.Scale:
					case MeasurementUnits.Model:
						m_ZSizesUnits = value;
						break;
					default:
						throw( new Exception( "Accepted are only Scale and Model measurement units" ) );
				}
			}
		}

		/// <summary>
		/// Appends one point by adding to all six parallel series, so the new point has the same
		/// index in each and GetCategoriesCount grows by one. Y comes first in the argument list,
		/// then X and Z, then the three sizes.
		/// </summary>
		public void AddShape( double y, double x, double z, double xsize, double ysize, double zsize )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
			m_YSizes.Add( ysize );
			m_XSizes.Add( xsize );
			m_ZSizes.Add( zsize );
		}

		/// <summary>
		/// Same as the six-value overload, plus a label stored at the same index.
		/// </summary>
		public void AddShape( double y, double x, double z, double xsize, double ysize, double zsize, String label )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
			m_YSizes.Add( ysize );
			m_XSizes.Add( xsize );
			m_ZSizes.Add( zsize );
			m_Labels.Add( label );
		}

		public void AddShape( double y, double x, double z, double xsize, double ysize, double zsize, String label, FillEffect pointFE )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
			m_YSizes.Add( ysize );
			m_XSizes.Add( xsize );
			m_ZSizes.Add( zsize );
			m_Labels.Add( label );
			// A null fill effect is skipped rather than added, so the per-point fill effect list
			// grows only for points that are given one.
			if( pointFE != null )
				m_Appearance.FillEffects.Add( pointFE );
		}

		public void AddShape( double y, double x, double z, double xsize, double ysize, double zsize, String label, FillEffect pointFE, LineProperties pointBorder )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_ZValues.Add( z );
			m_YSizes.Add( ysize );
			m_XSizes.Add( xsize );
			m_ZSizes.Add( zsize );
			m_Labels.Add( label );
			if( pointFE != null )
				m_Appearance.FillEffects.Add( pointFE );
			// The per-point border follows the same rule: null adds nothing.
			if( pointBorder != null )
				m_Appearance.LineProperties.Add( pointBorder );
		}

		[ EditorBrowsableAttribute( EditorBrowsableState.Never ) ]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();

			// The current data point is created only when missing, as a ShapeDataPoint, which both
			// render methods read for center, dimensions, bounds, fill and border.
			if( m_CurDataPoint == null )
				m_CurDataPoint = new ShapeDataPoint();
		}

		internal override int GetCategoriesCount()
		{
			//
			//	Z values can be used also
			//
			int nRes = base.GetCategoriesCount();
			// Z values limit the count only when UseZValues is set, but the three size series
			// always do. For example, a base count of 10, unused Z values, and X, Y and Z sizes of
			// 8, 10 and 9 give 8.
			if( UseZValues )
				nRes = Math.Min( nRes, ZValues.Count );
			return Math.Min( Math.Min( Math.Min( nRes, XSizes.Count ), YSizes.Count ), ZSizes.Count );
		}

		internal override bool BeforeRender( SceneGL scene )
		{
			base.BeforeRender(scene);

			// Stores the primitive for the current shape style on the scene; RenderDataPoint
			// reuses it for every point, so this has to run before points are drawn. The base
			// result is ignored and true is always returned.
			scene.m_CacheAxisParallelPrim = scene.GetPrimitiveFromBarStyle( m_ShapeStyle );

			return true;
		}

		//
		// back-end virtual method overrides
		//
		internal override void SetDataSeries( DataSeriesCollection col )
		{
			base.SetDataSeries( col );

			// Picks the extra series out of the collection by mask and assigns them through the
			// properties, so each one goes through ReplaceDataSeries and the backpointer update;
			// series with other masks are ignored here.
			foreach( DataSeries ds in col )
			{
				if( ds.m_DataSeriesMask == DataSeriesMask.ZValues )
					ZValues = ds;
				else if( ds.m_DataSeriesMask == DataSeriesMask.XSizes )
					XSizes = ds;
				else if( ds.m_DataSeriesMask == DataSeriesMask.YSizes )
					YSizes = ds;
				else if( ds.m_DataSeriesMask == DataSeriesMask.ZSizes )
					ZSizes = ds;
			}
		}

		public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
		{
			DataSeriesCollection col = base.GetDataSeries( included, excluded, forceAlign );

			// Each extra series is appended after the base series, and only if its mask passes the
			// included and excluded filters.
			if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.ZValues ) )
				col.Add( ZValues );
			if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.XSizes ) )
				col.Add( XSizes );
			if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.YSizes ) )
				col.Add( YSizes );
			if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.ZSizes ) )
				col.Add( ZSizes );

			// A misaligned collection is returned as it is unless forceAlign is set, in which case
			// Align is called.
			if( !col.IsAligned() )
			{
				if( forceAlign )
					col.Align();
			}

			return col;
		}

		internal override void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
		{
			// Widens the range by one unit on each side, so a min and max of 5 and 5 become 4 and
			// 6.
			rMin -= (double)1;
			rMax += (double)1;
		}

		internal override void GetInflateMinMax( Axis axis, InflateInfo info )
		{
			// Only Model-unit sizes add margins here, each using the largest size on its
			// dimension; Scale-unit sizes are already in the min and max from GetDimensionMin and
			// GetDimensionMax. With m_bInflateMargins false, info is not even reset.
			if( m_bInflateMargins )
			{
				info.Reset();

				double dtmp = (double)0;

				if( m_XSizesUnits == MeasurementUnits.Model )
				{
					dtmp = CommonFunctions.ToDouble( m_XSizes.GetMaxValueDbl() );
					info.InflateWithSizeWidth( axis, (float)dtmp );
				}

				if( m_YSizesUnits == MeasurementUnits.Model )
				{
					dtmp = CommonFunctions.ToDouble( m_YSizes.GetMaxValueDbl() );
					info.InflateWithSizeHeight( axis, (float)dtmp );
				}

				if( m_ZSizesUnits == MeasurementUnits.Model )
				{
					dtmp = CommonFunctions.ToDouble( m_ZSizes.GetMaxValueDbl() );
					info.InflateWithSizeDepth( axis, (float)dtmp );
				}
			}
		}

		internal override void RenderDataPoint( SceneGL scene )
		{
			// Uses the primitive cached by BeforeRender and overwrites its center and dimensions
			// for this point, so one object serves every point.
			GLAxisParallelPrimitive prim = scene.m_CacheAxisParallelPrim;

			m_CurDataPoint.GetCenter( ref prim.Center );

			m_CurDataPoint.GetDimensions( ref prim.Dimensions );

			scene.RenderPrimitive( prim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps );
		}

		internal override void Render2D( SceneGDI scene, RenderPass rp )
		{
			RenderDataPointsSorted2D( scene, rp );
		}

		internal override void RenderDataPoint2D( SceneGDI scene, RenderPass rp )
		{
			ShapeBase shape = scene.GetShapeFromBarStyle( m_ShapeStyle );

			//
			//	Points are already in form topleft = begin, bottomright = end
			//
			shape.m_Rect = scene.MapNormRectPoints( m_CurDataPoint.m_fXBegin, m_CurDataPoint.m_fYBegin,
													m_CurDataPoint.m_fXEnd, m_CurDataPoint.m_fYEnd );

			// The rectangle is mapped before the pass check, so shadow and shape share the same
			// bounds; the shadow pass draws only the shadow, without activating this point's fill
			// and line properties.
			if( rp == RenderPass.Shadow )
			{
				shape.RenderShadow();
				return;
			}
			else
			{
				scene.ActivateFillEffect( m_CurDataPoint.m_FillEffect );
				scene.ActivateLineProperties( m_CurDataPoint.m_LineProps, 0 );
			}
			shape.Render();
		}

		internal override void PopulateLegendSeries()
		{
			// The legend gets a single entry for the whole series, built from the series-level
			// border and fill effect rather than any per-point appearance.
			LegendDataItem legItem = new LegendDataItem(
				m_sName,
				GetLegendMarkShape(),
				m_ShapeBorder,
				m_ShapeFillEffect );

			m_Chart.m_Legend.Data.Items.AddEx( legItem );
		}

		/// <summary>
		/// Returns the lowest edge of the shapes on one dimension. With Model units the size is
		/// left out and the plain minimum of the values is returned. With Scale units each point
		/// gives its value minus half its absolute size; points whose value or size is DBNull are
		/// skipped, and 0 is returned when none qualifies. For example, values 3 and 10 with sizes
		/// 4 and -2 give edges 1 and 9, so 1.
		/// </summary>
		protected object GetDimensionMin( DimensionType dt )
		{
			DataSeries pdsValue = null;
			DataSeries pdsSizes = null;

			switch(dt)
			{
				case DimensionType.XDimension:
					if( m_XSizesUnits != MeasurementUnits.Model )
					{
						pdsValue = m_XValues;
						pdsSizes = m_XSizes;
					}
					else
						return m_XValues.GetMinValueDbl();
					break;

				case DimensionType.YDimension:
					if( m_YSizesUnits != MeasurementUnits.Model )
					{
						pdsValue = m_Values;
						pdsSizes = m_YSizes;
					}
					else
						return m_Values.GetMinValueDbl();
					break;

				case DimensionType.ZDimension:
					if( m_ZSizesUnits != MeasurementUnits.Model )
					{
						pdsValue = m_ZValues;
						pdsSizes = m_ZSizes;
					}
					else
						return m_ZValues.GetMinValueDbl();
					break;
			}

			double dMin = (double)0;
			double dCurValue = (double)0;
			double dCurSize = (double)0;
			bool bFirst = true;

			//
			//	compute min
			//
			int nCategCount = GetCategoriesCount();
			// Only indices below GetCategoriesCount are visited, so entries beyond the shortest
			// series are ignored.
			for( int i = 0; i < nCategCount; i++ )
			{
				object oCurValue = pdsValue.GetValueForIndex( i );
				object oCurSize = pdsSizes.GetValueForIndex( i );

				if( ( oCurValue != DBNull.Value ) && ( oCurSize != DBNull.Value ) )
				{
					dCurValue = (double)CommonFunctions.ToDouble( oCurValue );
					dCurSize = Math.Abs( (double)CommonFunctions.ToDouble( oCurSize ) );

					if( bFirst )
					{
						dMin = dCurValue - (double)( dCurSize / (double)2 );
						bFirst = false;
					}
					else if( dMin > dCurValue - (double)( dCurSize / (double)2 ) )
						dMin = dCurValue - (double)( dCurSize / (double)2 );
				}
			}

			return dMin;
		}

		/// <summary>
		/// Mirrors GetDimensionMin but uses value plus half the absolute size: values 3 and 10 with
		/// sizes 4 and -2 give edges 5 and 11, so 11.
		/// </summary>
		protected object GetDimensionMax( DimensionType dt )
		{
			DataSeries pdsValue = null;
			DataSeries pdsSizes = null;

			switch(dt)
			{
				case DimensionType.XDimension:
					if( m_XSizesUnits != MeasurementUnits.Model )
					{
						pdsValue = m_XValues;
						pdsSizes = m_XSizes;
					}
					else
						return m_XValues.GetMaxValueDbl();
					break;

				case DimensionType.YDimension:
					if( m_YSizesUnits != MeasurementUnits.Model )
					{
						pdsValue = m_Values;
						pdsSizes = m_YSizes;
					}
					else
						return m_Values.GetMaxValueDbl();
					break;

				case DimensionType.ZDimension:
					if( m_ZSizesUnits != MeasurementUnits.Model )
					{
						pdsValue = m_ZValues;
						pdsSizes = m_ZSizes;
					}
					else
						return m_ZValues.GetMaxValueDbl();
					break;
			}

			double dMax = (double)0;
			double dCurValue = (double)0;
			double dCurSize = (double)0;
			bool bFirst = true;

			//
			//	compute max
			//
			int nCategCount = GetCategoriesCount();
			for( int i = 0; i < nCategCount; i++ )
			{
				object oCurValue = pdsValue.GetValueForIndex( i );
				object oCurSize = pdsSizes.GetValueForIndex( i );

				if( ( oCurValue != DBNull.Value ) && ( oCurSize != DBNull.Value ) )
				{
					dCurValue = (double)CommonFunctions.ToDouble( oCurValue );
					dCurSize = Math.Abs( (double)CommonFunctions.ToDouble( oCurSize ) );

					if( bFirst )
					{
						dMax = dCurValue + (double)( dCurSize / (double)2 );
						bFirst = false;
					}
					else if( dMax < dCurValue + (double)( dCurSize / (double)2 ) )
						dMax = dCurValue + (double)( dCurSize / (double)2 );
				}
			}

			return dMax;
		}

		internal override object GetMaxValue( DimensionType DimType, int nAxisId )
		{
			switch( DimType )
			{
				case DimensionType.XDimension:
					// Without custom X values the X range runs over category positions up to the
					// category count, and GetMinValue then gives 0.
					if( m_bUseXValues )
						return GetDimensionMax( DimensionType.XDimension );
					else
						return GetCategoriesCount();

				case DimensionType.YDimension:
					return GetDimensionMax( DimensionType.YDimension );

				case DimensionType.ZDimension:
					// Without custom Z values each series gets a unit depth slot from its series
					// index to that index plus one; series index 2 spans 2 to 3.
					if( m_bUseZValues )
						return GetDimensionMax( DimensionType.ZDimension );
					else
						return GetSeriesIndex() + 1;

				default:
					return 0;
			}
		}

		internal override object GetMinValue( DimensionType DimType, int nAxisId )
		{
			// Starts at 0, which is what X returns when X values are not used and what any other
			// dimension returns.
			object oRes = 0;
			switch( DimType )
			{
				case DimensionType.XDimension:
					if( m_bUseXValues)
						oRes = GetDimensionMin(DimensionType.XDimension);
					break;

				case DimensionType.YDimension:
					oRes = GetDimensionMin(DimensionType.YDimension);
					break;

				case DimensionType.ZDimension:
					if( m_bUseZValues )
						oRes = GetDimensionMin(DimensionType.ZDimension);
					else
						oRes = GetSeriesIndex();
					break;
			}
			return oRes;
		}

		internal override LegendMarkShape GetLegendMarkShape()
		{
			return GetShapeFromBarStyle( (BarStyle)m_ShapeStyle );
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Shape;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Shape";
		}

		internal override string GetFormattedString( int index, string sFormatString )
		{
			// A null format gives an empty string and never reaches the base formatter.
			if( sFormatString == null )
				return "";

			string sRetval = sFormatString;

			// The shape tokens are replaced first with the entries at index, then the partly
			// filled string goes to the base class for its remaining tokens.
			ReplaceFormatCommandSeries( "<zvalue>", m_ZValues, index, ref sRetval );
			ReplaceFormatCommandSeries( "<xsize>", m_XSizes, index, ref sRetval );
			ReplaceFormatCommandSeries( "<ysize>", m_YSizes, index, ref sRetval );
			ReplaceFormatCommandSeries( "<zsize>", m_ZSizes, index, ref sRetval );

			return base.GetFormattedString( index, sRetval );
		}

		#region IComparer Members

		/// <summary>
		/// Orders two point indices, passed boxed as int, with a negative result meaning A comes
		/// first. With Z values, a point whose Z value or Z size is DBNull sorts after every valid
		/// point, and valid points sort by descending Z value minus half Z size. For example, A
		/// with Z 5 and size 2 (key 4) comes before B with Z 3 and size 4 (key 1). Without Z values
		/// the key is the negated Z size, so smaller sizes come first and DBNull sizes go last.
		/// </summary>
		public int Compare( object objA, object objB )
		{
			object oCurSizeA = m_ZSizes.GetValueForIndex((int)objA);
			object oCurSizeB = m_ZSizes.GetValueForIndex((int)objB);
			double curA;
			double curB;
			if(m_bUseZValues) {
				object oCurValueA = m_ZValues.GetValueForIndex((int)objA);
				object oCurValueB = m_ZValues.GetValueForIndex((int)objB);
				if((oCurValueA == DBNull.Value) || (oCurSizeA == DBNull.Value))
					return (oCurValueB != DBNull.Value) && (oCurSizeB != DBNull.Value) ? 1 : 0;
				if((oCurValueB == DBNull.Value) || (oCurSizeB == DBNull.Value))
					return -1;

				curA = CommonFunctions.ToDouble(oCurValueA) - (double)0.5 * CommonFunctions.ToDouble(oCurSizeA);
				curB = CommonFunctions.ToDouble(oCurValueB) - (double)0.5 * CommonFunctions.ToDouble(oCurSizeB);
			}else{
				if(oCurSizeA == System.DBNull.Value)
				{
					if(oCurSizeB == System.DBNull.Value)
						return 0;
					else
						return 1;
				}
				if(oCurSizeB == System.DBNull.Value)
					return -1;
				curA = -(double)CommonFunctions.ToDouble(oCurSizeA);
				curB = -(double)CommonFunctions.ToDouble(oCurSizeB);
			}

			if( curA < curB )
				return 1;
			if( curA > curB )
				return -1;

			return 0;
		}

		#endregion

		/// <summary>
		/// Read by GetCategoriesCount, GetMinValue, GetMaxValue and Compare to decide whether Z
		/// values apply.
		/// </summary>
		internal bool					m_bUseZValues;
		internal LineProperties			m_ShapeBorder;
		internal BarStyle				m_ShapeStyle;
		internal DataSeries				m_XSizes;
		/// <summary>
		/// Each units field holds only Scale or Model, as the setters enforce; Model moves the size
		/// into margin inflation, Scale into the min and max.
		/// </summary>
		internal MeasurementUnits		m_XSizesUnits;
		internal DataSeries				m_YSizes;
		internal MeasurementUnits		m_YSizesUnits;
		internal DataSeries				m_ZSizes;
		internal MeasurementUnits		m_ZSizesUnits;
		internal DataSeries				m_ZValues;
		internal FillEffect				m_ShapeFillEffect = new FillEffect();
	}
}
