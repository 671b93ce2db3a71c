using System;
using System.Drawing;									// Color
using System.ComponentModel;
using System.Security;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsGL;							// GLAxisParallelPrimitives
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.Standard;								// fill effects and line properties serialization
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	#region BarSeries Class
	/// <summary>This class encapsulates all properties and methods used for generation of one bar series in the Chart component.</summary>
	/// <remarks>To create a bar series, use the <b>AddNewSeries</b> method of the <see cref="SeriesCollection"/> class.</remarks>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class BarSeries : Series
	{
		// ATTRIBUTES ---------------------------------------------------------

		/// <summary>The <b>BarStyle</b> property stores the value of this object's bar style.</summary>
		internal BarStyle
			m_BarStyle = BarStyle.Bar;

		/// <summary>A <b>Boolean</b> value stored in the <b>HasBottomEdge</b> property.</summary>
		internal bool
			m_bHasBottomEdge = false;

		/// <summary>A <b>Boolean</b> value stored in the <b>HasTopEdge</b> property.</summary>
		internal bool
			m_bHasTopEdge = true;

		/// <summary>A <b>Boolean</b> value stored in the <b>UseOrigin</b> property.</summary>
		internal bool
			m_bUseOrigin = true;

		/// <summary>A <see cref="System.Double"/> value stored in the <b>Origin</b> property.</summary>
		internal double
			m_dOrigin = 0;

		/// <summary>The <b>MultiBarMode</b> property stores the value of this object's multi-bar mode.</summary>
		internal MultiBarMode
			m_MultiBarMode = MultiBarMode.Series;

		/// <summary>An <b>int</b> value stored in the <b>BarEdgePercent</b> property.</summary>
		internal int
			m_nBarEdgePercent = 15;

		/// <summary>An <b>int</b> value stored in the <b>DepthPercent</b> property.</summary>
		internal int
			m_nDepthPercent = 50;

		/// <summary>An <b>int</b> value stored in the <b>GapPercent</b> property.</summary>
		internal int
			m_nGapPercent = 0;

		/// <summary>An <b>int</b> value stored in the <b>WidthPercent</b> property.</summary>
		internal int
			m_nWidthPercent = 70;

		/// <summary>The <b>BarBorder</b> property stores the value of this object's bar border.</summary>
		internal LineProperties
			m_BarBorder = new LineProperties();

		/// <summary>The <b>BarFillEffect</b> property stores the value of this object's bar fill effect.</summary>
		internal FillEffect
			m_BarFillEffect = new FillEffect();

		/// <summary>A temporary variable that only exists at rendering time: it indexes this series' clustered bar group.</summary>
		[NonSerialized]
		internal int
			m_nBarCluster;

		/// <summary>A temporary variable that only exists at rendering time: it indexes this series inside its own clustered bar group.</summary>
		[NonSerialized]
		internal int
			m_nBarIndexInCluster;

		/// <summary>
		/// The <b>BarGroup</b> property stores the value of this object's bar group,
		/// only used in clustered mode.
		/// </summary>
		[NonSerialized, ChildField]
		internal BarGroup
			m_BarGroup;

		// CONSTRUCTORS -------------------------------------------------------

		/// <summary>Constructs a bar series with default graphic properties.</summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public BarSeries()
		{
			// give a default fill effect to the bars:

			m_BarFillEffect.SetSolidColor( Color.Red );
		}

		// OVERRIDDEN METHODS -------------------------------------------------

		internal override bool BeforeRender( SceneGL scene )
		{
			base.BeforeRender( scene );

			// retrieve the type of primitive that should be used if the data point is
			// to have a normal appearance:
			scene.m_CacheAxisParallelPrim = scene.GetPrimitiveFromBarStyle( m_BarStyle );

			return true;
		}

		/// <summary>Initiate a bar series which has structures with back pointers.</summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override void CreateNonSerializedObjects()
		{
			// let the base class initiate itself:
			base.CreateNonSerializedObjects();

			// supply a data point if necessary:
			if( m_CurDataPoint == null )
				m_CurDataPoint = new BarDataPoint();

			// create our bar group if we have none:
			if( m_BarGroup == null )
				m_BarGroup = new BarGroup();
		}

		/// <summary>Gets the formatted string of the element at the specified index.</summary>
		/// <param name="index">An integer value which represents the zero-based index of the element.</param>
		/// <param name="sFormatString">A <see cref="System.String"/> object containing the format string.</param>
		/// <returns>The formatted string representation of the data point.</returns>
		/// <remarks>We override this method to replace special tokens in the format string with the appropriate formatted parameters.</remarks>
		internal override string GetFormattedString( int index, string sFormatString )
		{
			// reject a null string:
			if( sFormatString == null )
				return "";

			// mutable substring
			string sFormatCopy = sFormatString;

			// stacked mode interests us
			if( StackGroup.m_arrSeries.Count > 1 )
			{
				// get the total sum of all values in the stack at that index:
				double dTotal1 = 0;
				double dTotal2 = 0;
				double dCategoryValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( index ) );
				StackGroup.GetPosNegSumForCategory( index, ref dTotal1, ref dTotal2 );
				double dTotal = ( dCategoryValue >= 0 ) ? dTotal1 : dTotal2;

				// get the percentage of this series value on the value stack at that index
				double dPercent = ( dTotal != 0 ) ? dCategoryValue / dTotal : 0;

				// get the value accumulated by all series which precede this series:
				StackGroup.GetPosNegSumForCategoryUptoIndex
				(
					index,
					m_nBarIndexInCluster,
					ref dTotal1,
					ref dTotal2
				);
				double dCumulative = ( dCategoryValue >= 0 ) ? dTotal1 : dTotal2;
				dCumulative += dCategoryValue;

				// replace the tokens in the format string with the computed values:
				this.ReplaceFormatCommandValue( "<total>", dTotal, m_TotalValueFormat, ref sFormatCopy );
				this.ReplaceFormatCommandValue( "<percent>", dPercent, m_PercentValueFormat, ref sFormatCopy );
				this.ReplaceFormatCommandValue( "<cumulative>", dCumulative, m_CumulativeValueFormat, ref sFormatCopy );
			}

			// access the base class to finish the job:
			return base.GetFormattedString( index, sFormatCopy );
		}

		/// <summary>Gets the minimum and maximum coordinates that a pivot point piece can expand.</summary>
		/// <param name="axis">The <see cref="Axis"/> object to which this series is attached.</param>
		/// <param name="info">An <see cref="InflateInfo"/> instance containing the minimum and the maximum coordinates that the pivot point piece can expand.</param>
		internal override void GetInflateMinMax( Axis axis, InflateInfo info )
		{
			if( m_bInflateMargins )
			{
				info.Reset();
				info.InflateWithPercentWidth( axis, this, m_nWidthPercent );
				info.InflateWithPercentDepth( axis, this, m_nDepthPercent );
			}
		}

		/// <summary>Gets the mark shape for the legend.</summary>
		internal override LegendMarkShape GetLegendMarkShape()
		{
			return SeriesBase.GetShapeFromBarStyle( m_BarStyle );
		}

		/// <summary>Gets the value of the maximum position element along the specified dimension.</summary>
		/// <param name="DimType">One of the <see cref="DimensionType"/> enumeration values that specifies the dimension.</param>
		/// <param name="nAxisId">One of the <see cref="int"/> values that specifies the axis group index.</param>
		/// <returns>The value of the series element with the maximum position along the specified dimension.</returns>
		internal override object GetMaxValue( DimensionType DimType, int nAxisId )
		{
			if( DimType != DimensionType.YDimension )
				return base.GetMaxValue( DimType, nAxisId );

			StackGroup sg = StackGroup;
			object oValue = sg.GetMaxValue();
			if( oValue == System.DBNull.Value )
				return System.DBNull.Value;
			else if( m_bUseOrigin && sg.m_StackMode == StackMode.None && m_dOrigin > CommonFunctions.ToDouble( oValue ) )
				oValue = m_dOrigin;
			return oValue;
		}

		/// <summary>Gets the value of the minimum position element along the specified dimension.</summary>
		/// <param name="DimType">One of the <see cref="DimensionType"/> enumeration values that specifies the dimension.</param>
		/// <param name="nAxisId">One of the <see cref="int"/> values that specifies the axis group index.</param>
		/// <returns>The value of the series element with the minimum position along the specified dimension.</returns>
		internal override object GetMinValue( DimensionType DimType, int nAxisId )
		{
			if( DimType != DimensionType.YDimension )
				return base.GetMinValue( DimType, nAxisId );

			StackGroup sg = StackGroup;
			object oValue = sg.GetMinValue();
			if( oValue == System.DBNull.Value )
				return System.DBNull.Value;
			else if( m_bUseOrigin && sg.m_StackMode == StackMode.None && m_dOrigin < CommonFunctions.ToDouble( oValue ) )
				oValue = m_dOrigin;
			return oValue;
		}

		protected GLAxisParallelPrimitive GetPrimitiveForNormalBar( SceneGL scene )
		{
			// the cache primitive may change (if it is a convex or concave primitive)
			GLAxisParallelPrimitive prim = scene.m_CacheAxisParallelPrim;

			switch( m_BarStyle )
			{
				case BarStyle.Cone:
				if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
				prim = scene.InvertedCone;
				break;

				case BarStyle.InvertedCone:
				if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
				prim = scene.Cone;
				break;

				case BarStyle.Pyramid:
				if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
				prim = scene.InvertedPyramid;
				break;

				case BarStyle.InvertedPyramid:
				if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
				prim = scene.Pyramid;
				break;
			}

			SetBarEdgeProperties( prim );

			m_CurDataPoint.GetCenter( ref prim.Center );
			m_CurDataPoint.GetDimensions( ref prim.Dimensions );

			return prim;
		}

		protected GLAxisParallelPrimitive GetPrimitiveForStackedBar( SceneGL scene )
		{
			// the primitive used to draw the bar:
			bool bInverted = false;
			GLIntersectedPrimitive prim = null;

			// only intersected primitives have a bar point property
			switch( m_BarStyle )
			{
				case BarStyle.Cone:
				prim = scene.IntersectedCone;
				break;

				case BarStyle.InvertedCone:
				prim = scene.IntersectedCone;
				bInverted = true;
				break;

				case BarStyle.Pyramid:
				prim = scene.IntersectedPyramid;
				break;

				case BarStyle.InvertedPyramid:
				prim = scene.IntersectedPyramid;
				bInverted = true;
				break;
			}

			if( prim != null )
			{
				// second production method: we just need the characteristics of the bar:

				BarDataPoint dp = ( BarDataPoint ) m_CurDataPoint;

				prim.m_fIntersectCoord1 = dp.m_fYBegin;
				prim.m_fIntersectCoord2 = dp.m_fYEnd;

				if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Down )
					bInverted = !bInverted;
				prim.m_bInverted = bInverted;

				prim.Center.x = m_CurDataPoint.GetXCenter();
				prim.Center.z = m_CurDataPoint.GetZCenter();
				prim.Center.y = dp.GetStackCenterY();

				prim.Dimensions.x = m_CurDataPoint.GetAbsXSize();
				prim.Dimensions.z = m_CurDataPoint.GetAbsZSize();
				prim.Dimensions.y = dp.GetAbsStackSizeY();

				return prim;
			}
			else
			{
				// the cache primitive will not be changed in this method:
				GLAxisParallelPrimitive cache_prim = scene.m_CacheAxisParallelPrim;

				// first method: we could potentially need all points in the stack
				m_CurDataPoint.GetCenter( ref cache_prim.Center );
				m_CurDataPoint.GetDimensions( ref cache_prim.Dimensions );
				SetBarEdgeProperties( cache_prim );

				return cache_prim;
			}
		}


		/// <summary>Gets the series index.</summary>
		/// <returns>An <see cref="System.Int32"/> value indicating the index of the series.</returns>
		internal override int GetSeriesIndex()
		{
			if( m_MultiBarMode == MultiBarMode.Series )
				return base.GetSeriesIndex();

			for( int nPrecIndex = m_SeriesCollection.GetIndexFromSeries( this ) - 1; nPrecIndex >= 0; nPrecIndex-- )
			{
				SeriesBase psb = m_SeriesCollection[nPrecIndex];

				if( psb.GetSeriesType() == SeriesType.Bar )
				{
					BarSeries bs = ( BarSeries ) psb;
					if( bs.MultiBarMode == MultiBarMode.Series )
						return bs.GetSeriesIndex();
				}
			}

			return -1;
		}

		/// <summary>Gets the series span.</summary>
		/// <returns>An <see cref="System.Int32"/> value indicating the span of the series.</returns>
		internal override int GetSeriesSpan()
		{
			if( m_MultiBarMode != MultiBarMode.Series )
				return 0;

			if( !m_BarGroup.IsGroupVisible() )
				return 0;

			return 1;
		}

		/// <summary>Gets this series' type.</summary>
		/// <returns>One of the <see cref="SeriesType"/> enumeration values.</returns>
		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Bar;
		}

		/// <summary>Gets this series' type as a string.</summary>
		/// <returns>A String describing this series type.</returns>
		internal override string GetSeriesTypeStr()
		{
			return "Bar";
		}

		protected ShapeBase GetShapeForNormalBar2D( SceneGDI scene )
		{
			switch( m_BarStyle )
			{
				case BarStyle.Bar:
					// RECTANGLE PATH.
					return scene.Rectangle;

				case BarStyle.Cylinder:
					// RECTANGLE PATH.
					return scene.Rectangle;

				case BarStyle.Cone:
					if( m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down )
						return scene.Triangle;
					return scene.InvertedTriangle;

				case BarStyle.InvertedCone:
					if( m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down )
						return scene.InvertedTriangle;
					return scene.Triangle;

				case BarStyle.Pyramid:
					if( m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down )
						return scene.Triangle;
					return scene.InvertedTriangle;

				case BarStyle.InvertedPyramid:
					if( m_CurDataPoint.GetDisplayVertOrientation() != VerticalOrientation.Down )
						return scene.InvertedTriangle;
					return scene.Triangle;

				case BarStyle.Ellipsoid:
					// ELLIPSE PATH.
					return scene.Ellipse;

				case BarStyle.SmoothEdgeBar:
					SetBarEdgeProperties2D( scene.SmoothEdgeBar );
					return scene.SmoothEdgeBar;

				case BarStyle.CutEdgeBar:
					SetBarEdgeProperties2D( scene.CutEdgeBar );
					return scene.CutEdgeBar;


				default:
					// RECTANGLE PATH.
					return scene.Rectangle;
			}
		}



		protected ShapeBase GetShapeForStackedBar2D( SceneGDI scene )
		{
			ShapeBase shape = null;

			switch( m_BarStyle )
			{
				case BarStyle.Bar:
					// RECTANGLE PATH.
					shape = scene.Rectangle;
					break;
				case BarStyle.Cylinder:
					// RECTANGLE PATH.
					shape = scene.Rectangle;
					break;

				case BarStyle.Cone:
					SetIntersectionParams2D( scene, scene.IntersectedTriangle, false );
					return scene.IntersectedTriangle;

				case BarStyle.InvertedCone:
					SetIntersectionParams2D( scene, scene.IntersectedTriangle, true );
					return scene.IntersectedTriangle;

				case BarStyle.Pyramid:
					SetIntersectionParams2D( scene, scene.IntersectedTriangle, false );
					return scene.IntersectedTriangle;

				case BarStyle.InvertedPyramid:
					SetIntersectionParams2D( scene, scene.IntersectedTriangle, true );
					return scene.IntersectedTriangle;

				case BarStyle.Ellipsoid:
					// ELLIPSE PATH.
					shape = scene.Ellipse;
					break;

				case BarStyle.SmoothEdgeBar:
					SetBarEdgeProperties2D( scene.SmoothEdgeBar );
					shape = scene.SmoothEdgeBar;
					break;

				case BarStyle.CutEdgeBar:
					SetBarEdgeProperties2D( scene.CutEdgeBar );
					shape = scene.CutEdgeBar;
					break;

				default:
					// RECTANGLE PATH.
					shape = scene.Rectangle;
					break;
			}

			shape.m_Rect = scene.MapNormRectPoints(
				m_CurDataPoint.m_fXBegin,
				m_CurDataPoint.m_fYBegin,
				m_CurDataPoint.m_fXEnd,
				m_CurDataPoint.m_fYEnd );

			return shape;
		}

		/// <summary>Generates series legend data.</summary>
		internal override void PopulateLegendSeries()
		{
			LegendDataItem item = new LegendDataItem(
				m_sName,
				GetLegendMarkShape(),
				m_BarBorder,
				m_BarFillEffect );

			m_Chart.m_Legend.Data.Items.AddEx( item );
		}

		internal override void PrepareForRender()
		{
			// let the ancestor prepare data points:

			base.PrepareForRender();

			m_BarGroup.Rebuild
			(
				this,
				m_SeriesCollection,
				ref m_nBarCluster,
				ref m_nBarIndexInCluster
			);
		}


		internal override void RenderDataPoint( SceneGL scene )
		{
			GLAxisParallelPrimitive prim;

			// which type of primitive should we use for this data point ?
			// normal bars are optimized in regard to other bars...
			if( ((BarDataPoint)m_CurDataPoint).m_StackMode == StackMode.None )
				prim = GetPrimitiveForNormalBar( scene );

			// ...thus stacked bars are much more complex !
			else
				prim = GetPrimitiveForStackedBar( scene );

			scene.RenderPrimitive( prim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps );
		}

		internal override void RenderDataPoint2D( SceneGDI scene, RenderPass rp )
		{
			// GET THE RIGHT TYPE OF PRIMITIVE FOR THE CURRENT BAR.

			ShapeBase shape = null;


			if( ((BarDataPoint)m_CurDataPoint).m_StackMode == StackMode.None )
			{
				// RENDER NORMAL BARS.

				shape = GetShapeForNormalBar2D( scene );

				shape.m_Rect = scene.MapNormRectPoints(
					m_CurDataPoint.m_fXBegin,
					m_CurDataPoint.m_fYBegin,
					m_CurDataPoint.m_fXEnd,
					m_CurDataPoint.m_fYEnd );
			}
			else
				// STACKED BARS ARE MORE COMPLEX.
				shape = GetShapeForStackedBar2D( scene );

			// RENDER THE SHAPE OR ITS SHADOW.

			if( rp == RenderPass.Shadow )
			{
				shape.RenderShadow();
			}
			else
			{
				shape.m_fElevation = 5f;

				scene.ActivateFillEffect( m_CurDataPoint.m_FillEffect );
				scene.ActivateLineProperties( m_CurDataPoint.m_LineProps, 0 );

				shape.Render();
			}
		}

		protected void SetBarEdgeProperties( GLAxisParallelPrimitive prim )
		{
			if( prim is GLEdgeBar )
			{
				GLEdgeBar edge = ( GLEdgeBar ) prim;

				edge.EdgePercent = m_nBarEdgePercent;

				if( m_CurDataPoint.GetDisplayVertOrientation() == VerticalOrientation.Up )
				{
					edge.m_bHasTopEdge = m_bHasTopEdge;
					edge.m_bHasBottomEdge = m_bHasBottomEdge;
				}
				else
				{
					edge.m_bHasTopEdge = m_bHasBottomEdge;
					edge.m_bHasBottomEdge = m_bHasTopEdge;
				}
			}
		}

		protected void SetBarEdgeProperties2D( Xceed.Chart.Graphics2D.Shapes.CutEdgeBar edgeBar )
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

		protected void SetIntersectionParams2D( SceneGDI scene, IntersectedTriangle primIntersected, bool bInverted )
		{
			BarDataPoint bdp = (BarDataPoint)m_CurDataPoint;

			// The coordinates are based on the actual value from the series values.
			primIntersected.m_fIntersectCoord1 = scene.ModelScaleY( bdp.m_fYBegin );
			primIntersected.m_fIntersectCoord2 = scene.ModelScaleY( bdp.m_fYEnd );

			if( bdp.GetDisplayVertOrientation() == VerticalOrientation.Up )
			{
				primIntersected.m_bInverted = bInverted;
			}
			else
			{
				primIntersected.m_bInverted = !bInverted;
			}

			primIntersected.m_Rect = scene.MapNormRectPoints(
				bdp.m_fXBegin,
				bdp.m_fStackBeginY,
				bdp.m_fXEnd,
				bdp.m_fStackEndY );
		}

		// PROPERTIES ---------------------------------------------------------

		internal StackGroup StackGroup
		{
			// gets the cluster in which we participate at rendering time:
			get{ return ( StackGroup ) m_BarGroup.m_arrClusters[ m_nBarCluster ]; }
		}

		/// <summary>Gets or sets the properties of the border of the bars in this series.</summary>
		/// <value>The <see cref="Xceed.Chart.Standard.LineProperties"/> object specifies the line properties for the border of the bars in this series.</value>
		[ Category("Series Appearance"), Description("Controls the appearance of the bars borders.") ]
		public LineProperties BarBorder
		{
			get{ return m_BarBorder; }
			set{ m_BarBorder = value; }
		}

		/// <summary>Gets or sets a percentage by which the edges of an edge bar are cut off.</summary>
		[ Category("Options"), Description("Controls the edge percent of smooth edge bars and cut edge bars."), DefaultValue( 15 ) ]
		public int BarEdgePercent
		{
			get{ return m_nBarEdgePercent; }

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

		/// <summary>Gets or sets the fill effect applied on the bars in this series.</summary>
		/// <value>The <see cref="Xceed.Chart.Standard.FillEffect"/> object specifying the fill effect for the bars in this series.</value>
		[ Category("Series Appearance"), Description("Controls the fill effect applied on the bars.") ]
		public FillEffect BarFillEffect
		{
			get{ return m_BarFillEffect; }
			set{ m_BarFillEffect = value; }
		}

		/// <summary>Gets or sets the bar style.</summary>
		[ Category("Options"), Description("Controls the style of the bars."), DefaultValue( BarStyle.Bar ) ]
		public BarStyle BarStyle
		{
			get{ return m_BarStyle; }
			set{ m_BarStyle = value; }
		}

		/// <summary>Gets or sets a percentage by which this series bars are inflated in the X direction.</summary>
		[ Category("Options"), Description("Controls the width of the bars in percents of the floor grid cell width."), DefaultValue( 70 ) ]
		public int WidthPercent
		{
			get{ return m_nWidthPercent; }

			set
			{ m_nWidthPercent = value; }
		}

		/// <summary>Gets or sets a percentage by which this series bars are inflated in the Z direction.</summary>
		[ Category("Options"), Description("Controls the depth of bars in percents of the floor grid cell depth."), DefaultValue( 50 ) ]
		public int DepthPercent
		{
			get{ return m_nDepthPercent; }
			set{ m_nDepthPercent = value; }
		}

		/// <summary>Gets or sets a percentage by which this series bars are separated from neighbour bars.</summary>
		[ Category("Options"), Description("Controls the gap between the bars in percents of the floor grid cell width."), DefaultValue( 0 ) ]
		public int GapPercent
		{
			get{ return m_nGapPercent; }
			set{ m_nGapPercent = value; }
		}

		/// <summary>Gets or sets the visibility of the bottom edge of the bar.</summary>
		[ Category("Options"), Description("Controls the visibility of the bottom edge of smooth edge bars and cut edge bars."), DefaultValue( false ) ]
		public bool HasBottomEdge
		{
			get{ return m_bHasBottomEdge; }
			set{ m_bHasBottomEdge = value; }
		}

		/// <summary>Gets or sets a boolean value for controlling the visibility of the top edge of the bars in this series.</summary>
		[ Category("Options"), Description("Controls the visibility of the top edge of smooth edge bars and cut edge bars."), DefaultValue( true ) ]
		public bool HasTopEdge
		{
			get{ return m_bHasTopEdge; }
			set{ m_bHasTopEdge = value; }
		}

		/// <summary>Gets or sets the mode of this bar series.</summary>
		[ Category("Options"), Description("Controls the mode of the bar series."), DefaultValue( MultiBarMode.Series ) ]
		public MultiBarMode MultiBarMode
		{
			get{ return m_MultiBarMode; }

			set
			{
				if
				(
					( value == MultiBarMode.Clustered ) ||
					( value == MultiBarMode.Stacked ) ||
					( value == MultiBarMode.StackedPercent )
				)
				{
					// ensure predecessor bar series of type "Series" exists:

					SeriesCollection sc = m_SeriesCollection;

					int nThisSeriesIndex = sc.GetIndexFromSeries( this );
					int nPrecIndex = sc.GetPrevFromType( SeriesType.Bar, nThisSeriesIndex );

					while( nPrecIndex != -1 )
					{
						BarSeries bp = ( BarSeries ) sc[nPrecIndex];

						if( bp.MultiBarMode == MultiBarMode.Series )
							break;

						nPrecIndex = sc.GetPrevFromType( SeriesType.Bar, nPrecIndex );
					}

					if( nPrecIndex == -1 )
					{
						throw new System.Exception (
							"Preceding series of type BarSeries with MultiBarMode set to Series " +
							"was not found in the series collection"
						);
					}
				}

				m_MultiBarMode = value;
			}
		}

		/// <summary>Gets or sets a value indicating whether this series uses the origin.</summary>
		[ Category("Options"), Description("Controls the usage of a bar origin value."), DefaultValue( true ) ]
		public bool UseOrigin
		{
			get{ return m_bUseOrigin; }
			set{ m_bUseOrigin = value; }
		}

		/// <summary>Gets or sets the vertical origin of this series.</summary>
		[ Category("Options"), Description("Controls the bar origin value."), DefaultValue( 0.0 ) ]
		public double Origin
		{
			get{ return m_dOrigin; }
			set{ m_dOrigin = value; }
		}
	}
	#endregion
}
