using System;
using System.Drawing;
using System.ComponentModel;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// This is a FloatBar chart series. Float bars are floating bars, defined by two values: begin and end.
	/// </summary>
	[ Serializable()]
	[ System.Runtime.InteropServices.ClassInterfaceAttribute( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]
	public class FloatBarSeries : Series
	{
		internal DataSeries					m_EndValues;
		internal BarStyle					m_BarStyle = BarStyle.Bar;
		internal LineProperties				m_FloatBarBorder;
		internal FillEffect					m_FloatBarFillEffect;
		internal bool						m_bHasBottomEdge = true;
		internal bool						m_bHasTopEdge = true;
		internal int						m_nBarEdgePercent = 15;
		internal int						m_nDepthPercent = 50;
		internal int						m_nWidthPercent = 50;
		
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public							FloatBarSeries()
		{
			m_Values.Name = "Begin Value";
			m_EndValues = new DataSeries(DataSeriesType.Double, "End Value", DataSeriesMask.EndValues);
			m_FloatBarBorder = new LineProperties();
			m_FloatBarFillEffect = new FillEffect();
			m_FloatBarFillEffect.SetSolidColor( Color.Red );
		}

		public void						AddFloatBar( double begin, double end )
		{
			m_Values.Add( begin );
			m_EndValues.Add( end );
		}
		public void						AddFloatBar( double begin, double end, string label )
		{
			m_Values.Add( begin );
			m_EndValues.Add( end );
			m_Labels.Add( label );
		}
		public void						AddFloatBar( double begin, double end, string label , FillEffect barFE)
		{
			m_Values.Add( begin );
			m_EndValues.Add( end );

			m_Labels.Add( label );

			//Bar FillEffect
			if( barFE != null )
				m_Appearance.m_FillEffects.Add( barFE );
		}
		public void						AddFloatBar( double begin, double end, string label , FillEffect barFE, LineProperties barBorder)
		{
			m_Values.Add( begin );
			m_EndValues.Add( end );

			m_Labels.Add( label );
			//Bar FillEffect
			if( barFE != null )
				m_Appearance.m_FillEffects.Add( barFE );


			//Bar LineProperties
			if( barBorder != null )
				m_Appearance.m_LineProperties.Add( barBorder );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void			CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			if( m_CurDataPoint == null )
				m_CurDataPoint = new FloatBarDataPoint();
		}

		/// <summary>
		/// The number of categories in this series is the minimum between the number of begin values and the number of end values in this series.
		/// </summary>
		/// <returns>unsigned integer representing the number of categories in this series.</returns>
		internal override int			GetCategoriesCount()
		{
			return Math.Min( base.GetCategoriesCount(), m_EndValues.Count );
		}

		/// <summary>
		/// This method returns a collection of data series, where included data series have their mask or'ed 
		/// with the parameter included, and have none of excluded's bits set in their mask.
		/// </summary>
		/// <param name="included">A data series mask specifying which bits must be set.</param>
		/// <param name="excluded">A data series mask specifying which bits must not be set.</param>
		/// <param name="forceAlign">A boolean, if true, the datasources are forced to align before the method
		/// returns if necessary, otherwise the datasources are not altered in any ways.</param>
		/// <returns>A DataSeriesCollection filled with a reference to all the data series of the Series matching the
		/// specified criterias.</returns>
		public override DataSeriesCollection GetDataSeries(DataSeriesMask included, DataSeriesMask excluded, bool forceAlign)
		{
			DataSeriesCollection result = base.GetDataSeries( included, excluded, forceAlign );

			if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.EndValues ) )
				result.Add( EndValues );

			if( !result.IsAligned() )
			{
				if( forceAlign )
					result.Align();
			}

			return result;
		}

		internal override string		GetFormattedString(int index, string sFormatString)
		{
			if (sFormatString == null)
				return "";

			string formatString = sFormatString;

			ReplaceFormatCommandSeries("<begin>", m_Values, index, ref formatString);
			ReplaceFormatCommandSeries("<end>", m_EndValues, index, ref formatString);

			return base.GetFormattedString( index, formatString );
		}

		/// <summary>
		/// This method is used internaly by the chart, it returns the inflate values used for margins, with the
		/// FloatBarFX specific inflate values.
		/// </summary>
		/// <param name="axis">An axis, for which we must compute the inflate values.</param>
		/// <param name="info">The resulting inflate minimum and maximum values are put in this class structure.</param>
		internal override void			GetInflateMinMax(Axis axis, InflateInfo info)
		{
			if (m_bInflateMargins)
			{
				info.Reset();
				info.InflateWithPercentWidth(axis, this, m_nWidthPercent);
				info.InflateWithPercentDepth(axis, this, m_nDepthPercent);
			}
		}

		/// <summary>
		/// The method returns the shape using which the series will be drawn in legends.
		/// </summary>
		/// <returns>A legend mark shape.</returns>
		internal override LegendMarkShape	GetLegendMarkShape()
		{
			return SeriesBase.GetShapeFromBarStyle( m_BarStyle );
		}

		internal override object		GetMaxValue(DimensionType DimType, int nAxisId)
		{
			if( DimType != DimensionType.YDimension )
				return base.GetMaxValue( DimType, nAxisId );

			object maxBegin = m_Values.GetMaxValueDbl();

			if( maxBegin == DBNull.Value )
				return DBNull.Value;

			object maxEnd = m_EndValues.GetMaxValueDbl();

			if( maxEnd == DBNull.Value )
				return DBNull.Value;

			if( CommonFunctions.ToDouble( maxBegin ) <= CommonFunctions.ToDouble( maxEnd ) )
				return maxEnd;
			else
				return maxBegin;
		}
		internal override object		GetMinValue(DimensionType DimType, int nAxisId)
		{
			if( DimType != DimensionType.YDimension )
				return base.GetMinValue( DimType, nAxisId );

			object minBegin = m_Values.GetMinValueDbl();

			if( minBegin == DBNull.Value )
				return DBNull.Value;

			object minEnd = m_EndValues.GetMinValueDbl();

			if( minEnd == DBNull.Value )
				return DBNull.Value;

			if( CommonFunctions.ToDouble( minBegin ) >= CommonFunctions.ToDouble( minEnd ) )
				return minEnd;
			else
				return minBegin;
		}

		/// <summary>
		/// This method returns the series type of this serie.
		/// </summary>
		/// <returns>A SeriesType matching this series type.</returns>
		internal override SeriesType	GetSeriesType()
		{
			return SeriesType.FloatBar;
		}

		/// <summary>
		/// This method returns the series type as a string of this serie.
		/// </summary>
		/// <returns> String containing the series type.</returns>
		internal override string		GetSeriesTypeStr()
		{
			return "Float Bar";
		}

		protected ShapeBase				GetShapeForBar2D( SceneGDI scene )
		{
			switch( m_BarStyle )
			{
				case BarStyle.Bar:
				case BarStyle.Cylinder:
					return scene.Rectangle;
				case BarStyle.Cone:
					return (  m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down ) ? scene.Triangle : scene.InvertedTriangle;
				case BarStyle.InvertedCone:
					return ( m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down ) ? scene.InvertedTriangle : scene.Triangle;
				case BarStyle.Pyramid:
					return (  m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down ) ? scene.Triangle : scene.InvertedTriangle;
				case BarStyle.InvertedPyramid:
					return ( m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down ) ? scene.InvertedTriangle : scene.Triangle;
				case BarStyle.Ellipsoid:
					return scene.Ellipse;
				case BarStyle.SmoothEdgeBar:
					SetBarEdgeProperties2D( scene.SmoothEdgeBar );
					return scene.SmoothEdgeBar;
				case BarStyle.CutEdgeBar:
					SetBarEdgeProperties2D( scene.CutEdgeBar );
					return scene.CutEdgeBar;
				default:
					return scene.Rectangle;
			}
		}

		/// <summary>
		/// This method adds to the legend's datasotire data item corresponding to this serie.
		/// </summary>
		internal override void		    PopulateLegendSeries()
		{
			LegendDataItem itemToAdd = new LegendDataItem( m_sName, GetLegendMarkShape(),m_FloatBarBorder,m_FloatBarFillEffect );

			m_Chart.m_Legend.Data.Items.AddEx( itemToAdd );
		}

		internal override void			RenderDataPoint(SceneGL scene)
		{
			Xceed.Chart.GraphicsGL.GLAxisParallelPrimitive prim = scene.GetPrimitiveFromBarStyle( m_BarStyle );
			GLAxisParallelPrimitive primToUse = prim;

			switch( m_BarStyle )
			{
				case BarStyle.Cone:
					if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
						primToUse = scene.InvertedCone;
					break;
				case BarStyle.InvertedCone:
					if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
						primToUse = scene.Cone;
					break;
				case BarStyle.Pyramid:
					if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
						primToUse = scene.InvertedPyramid;
					break;
				case BarStyle.InvertedPyramid:
					if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
						primToUse = scene.Pyramid;
					break;
			}

			SetBarEdgeProperties( primToUse );

			m_CurDataPoint.GetCenter( ref primToUse.Center );
			m_CurDataPoint.GetDimensions( ref primToUse.Dimensions );
			scene.RenderPrimitive( primToUse, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps );
		}

		internal override void			RenderDataPoint2D(SceneGDI scene, RenderPass rp)
		{
			ShapeBase shape = GetShapeForBar2D( scene );
			shape.m_Rect = scene.MapNormRectPoints( m_CurDataPoint.m_fXBegin, m_CurDataPoint.m_fYBegin, m_CurDataPoint.m_fXEnd, m_CurDataPoint.m_fYEnd );

			if( rp == RenderPass.Pass2 )
				shape.RenderShadow();
			else
			{
				scene.ActivateFillEffect(m_CurDataPoint.m_FillEffect);
				scene.ActivateLineProperties(m_CurDataPoint.m_LineProps, 0);
				shape.Render();
			}
		}

		internal void					SetBarEdgeProperties(GLAxisParallelPrimitive prim)
		{
			GLEdgeBar edgeBar = prim as GLEdgeBar;
			if( edgeBar != null )
			{
				edgeBar.EdgePercent = m_nBarEdgePercent;
				edgeBar.m_bHasTopEdge = m_bHasTopEdge;
				edgeBar.m_bHasBottomEdge = m_bHasBottomEdge;
			}
		}

		protected void SetBarEdgeProperties2D( CutEdgeBar edgeBar )
		{
			edgeBar.m_fEdgePercent = m_nBarEdgePercent;

			if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Up )
			{
				edgeBar.m_bHasTopEdge = m_bHasTopEdge;
				edgeBar.m_bHasBottomEdge = m_bHasBottomEdge;
			}
			else
			{
				edgeBar.m_bHasTopEdge = m_bHasBottomEdge;
				edgeBar.m_bHasBottomEdge = m_bHasTopEdge;
			}
		}

		internal override void			SetDataSeries(DataSeriesCollection col)
		{
			base.SetDataSeries( col );

			foreach( DataSeries ds in col )
			{
				if( ds.m_DataSeriesMask == DataSeriesMask.EndValues )
					EndValues = ds;
			}
		}

		#region COM exposed properties

		[
		Category( "Options" ),
		Description( "Controls the edge percent of smooth edge bars and cut edge bars." ),
		DefaultValue( 15 )
		]
		public int						BarEdgePercent
		{
			get
			{
				return m_nBarEdgePercent;
			}
			set
			{
				if( value > 50 )
					m_nBarEdgePercent = 50;
				else if( value < 0 )
					m_nBarEdgePercent = 0;
				else
					m_nBarEdgePercent = value;
			}
		}

		[
		Category( "Options" ),
		Description( "Controls the style of the bars." ),
		DefaultValue( BarStyle.Bar )
		]
		public BarStyle					BarStyle
		{
			get{return m_BarStyle;}
			set{m_BarStyle = value;}
		}

		[
		Category( "Data Series" ),
		Description( "data series holding the float bar begin values." )
		]
		public DataSeries				BeginValues
		{
			get
			{
				return m_Values;
			}
			set
			{
				DataSeries.ReplaceDataSeries( this, ref m_Values, value );

				ReflectorReplicator reflectorReplicator = new ReflectorReplicator();
				reflectorReplicator.UpdateBackpointers( this, this );
			}
		}

		[
		Category( "Options" ),
		Description( "Controls the depth of bars in percents of the floor grid cell depth." ),
		DefaultValue( 50 )
		]
		public int						DepthPercent
		{
			get
			{
				return m_nDepthPercent;
			}
			set
			{
				m_nDepthPercent = value;
			}
		}

		[
		Category( "Data Series" ),
		Description( "data series holding the float bar end values." )
		]
		public DataSeries				EndValues
		{
			get
			{
				return m_EndValues;
			}
			set
			{
				DataSeries.ReplaceDataSeries( this, ref m_EndValues, value );

				ReflectorReplicator reflectorReplicator = new ReflectorReplicator();
				reflectorReplicator.UpdateBackpointers( this, this );
			}
		}

		[
		Category( "Series Appearance" ),
		Description( "line properties of the floating bars borders." )
		]
		public LineProperties			FloatBarBorder
		{
			get
			{
				return m_FloatBarBorder;
			}
			set
			{
				m_FloatBarBorder = value;
			}
		}

		[
		Category( "Series Appearance" ),
		Description( "The fill effect applied on the floating bars." )
		]
		public FillEffect				FloatBarFillEffect
		{
			get
			{
				return m_FloatBarFillEffect;
			}
			set
			{
				m_FloatBarFillEffect = value;
			}
		}

		[
		Category( "Options" ),
		Description( "Controls the visibility of the bottom edge of smooth edge bars and cut edge bars." ),
		DefaultValue( true )
		]
		public bool						HasBottomEdge
		{
			get
			{
				return m_bHasBottomEdge;
			}
			set
			{
				m_bHasBottomEdge = value;
			}
		}

		[
		Category( "Options" ),
		Description( "Controls the visibility of the top edge of smooth edge bars and cut edge bars." ),
		DefaultValue( true )
		]
		public bool						HasTopEdge
		{
			get
			{
				return m_bHasTopEdge;
			}
			set
			{
				m_bHasTopEdge = value;
			}
		}

		[
		Category( "Options" ),
		Description( "Controls the width of bars in percents of the floor grid cell width." ),
		DefaultValue( 50 )
		]
		public int						WidthPercent
		{
			get
			{
				return m_nWidthPercent;
			}
			set
			{
				m_nWidthPercent = value;
			}
		}

		#endregion
	}
}
