/*
 * Keeps a bubble size for each point in its own data series, alongside the Y and X values. Before
 * each 2D or 3D render, it turns the spread of those sizes into a linear scale between the smaller
 * and larger of MinSize and MaxSize. In 3D, one axis-parallel primitive matching the bubble style
 * is cached on the scene and resized for every point. Compare orders point indices by descending
 * size, with empty sizes last. The legend and format-string hooks add the bubble style and a size
 * token. The scale fields exist only once a render pass has started, so they are rebuilt rather
 * than serialized.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime;
using System.ComponentModel;
using System.Security.Permissions;

using Xceed.Chart.Standard;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	[Serializable]
	public class BubbleSeries : XYScatterSeries, IComparer
	{
		#region Members
		internal LineProperties m_BubbleBorder = new LineProperties();
		internal FillEffect m_BubbleFillEffect = new FillEffect();
		internal PointStyle m_BubbleStyle = PointStyle.Ellipse;
		/// <summary>
		/// MaxSize and MinSize can be set in either order, because CalculateBubbleScale sorts them
		/// into the real size fields.
		/// </summary>
		internal float m_fMaxSize = 12.5f;
		internal float m_fMinSize = 2.5f;
		/// <summary>
		/// The BubbleSizes mask is what SetDataSeries and GetDataSeries use to find this series
		/// again.
		/// </summary>
		internal DataSeries m_Sizes = new DataSeries( DataSeriesType.Double, "Bubble Size", DataSeriesMask.BubbleSizes );

		/// <summary>
		/// These fields are cleared and recomputed by CalculateBubbleScale at the start of every
		/// render, so they carry no state across serialization.
		/// </summary>
		[NonSerialized()]
		internal double m_dBubbleScale;
		[NonSerialized()]
		internal double m_dVirtMaxSize;
		[NonSerialized()]
		internal double m_dVirtMinSize;
		[NonSerialized()]
		internal float m_fRealMaxSize;
		[NonSerialized()]
		internal float m_fRealMinSize;
		#endregion

		#region Construction
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public BubbleSeries()
			: base()
		{
			m_BubbleFillEffect.SetSolidColor( Color.Red );
		}
		#endregion Construction

		#region Public Fields
		[DescriptionAttribute( "Controls the line properties applied on the bubble borders." )]
		[CategoryAttribute( "Series Appearance" )]
		public LineProperties BubbleBorder
		{
			get { return m_BubbleBorder; }
			set { m_BubbleBorder = value; }
		}
		[DescriptionAttribute( "Controls the fill effects applied on the bubbles." )]
		[CategoryAttribute( "Series Appearance" )]
		public FillEffect BubbleFillEffect
		{
			get { return m_BubbleFillEffect; }
			set { m_BubbleFillEffect = value; }
		}
		[DescriptionAttribute( "Controls the bubble style." )]
		[DefaultValue( PointStyle.Ellipse )]
		[CategoryAttribute( "Options" )]
		public PointStyle BubbleStyle
		{
			get { return m_BubbleStyle; }
			set { m_BubbleStyle = value; }
		}
		[DescriptionAttribute( "Controls the maximal bubble size." )]
		[DefaultValue( 12.5f )]
		[CategoryAttribute( "Options" )]
		public float MaxSize
		{
			get { return m_fMaxSize; }
			set { m_fMaxSize = value; }
		}
		[DescriptionAttribute( "Controls the minimal bubble size." )]
		[DefaultValue( 2.5f )]
		[CategoryAttribute( "Options" )]
		public float MinSize
		{
			get { return m_fMinSize; }
			set { m_fMinSize = value; }
		}

		[DescriptionAttribute( "Gives you access to the data series containing the bubble sizes" )]
		[CategoryAttribute( "Data Series" )]
		public DataSeries Sizes
		{
			get { return m_Sizes; }
			set 
			{ 
				// SetDataSeries also assigns through this setter, so a replacement made that way
				// gets the same back-pointer update.
				DataSeries.ReplaceDataSeries( this, ref m_Sizes, value );
				
				ReflectorReplicator repl = new ReflectorReplicator();
				repl.UpdateBackpointers( this, this );
			}
		}
		#endregion Public Fields

		#region Public Methods

		/// <summary>
		/// convenience function to add a bubble
		/// </summary>
		public void AddBubble( double y, double x, double size )
		{
			// All three series are appended together so that index i of each one describes the
			// same bubble.
			m_Values.Add( y );
			m_XValues.Add( x );
			m_Sizes.Add( size );
		}

		/// <summary>
		/// convenience function to add a bubble
		/// </summary>
		public void AddBubble( double y, double x, double size, string label )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_Sizes.Add( size );
			m_Labels.Add( label );
		}

		/// <summary>
		/// convenience function to add a bubble
		/// </summary>
		public void AddBubble( 
			double y, 
			double x, 
			double size, 
			String label, 
			FillEffect bubbleFE )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_Sizes.Add( size );
			m_Labels.Add( label );

			// A null fill effect adds nothing to the per-point fill list.
			if( bubbleFE != null )
			{
				m_Appearance.FillEffects.Add( bubbleFE );
			}
		} 
		
		/// <summary>
		/// convenience function to add a bubble
		/// </summary>
		public void AddBubble( 
			double y, 
			double x, 
			double size, 
			String label, 
			FillEffect bubbleFE, 
			LineProperties bubbleBorder )
		{
			m_Values.Add( y );
			m_XValues.Add( x );
			m_Sizes.Add( size );
			m_Labels.Add( label );

			if( bubbleFE != null )
			{
				m_Appearance.FillEffects.Add( bubbleFE );
			}

			if( bubbleBorder != null )
			{
				m_Appearance.LineProperties.Add(bubbleBorder);
			}
		}

		#endregion Public Methods

		#region Internal Methods

		#region ChartElement overrides

		internal override bool BeforeRender( SceneGL scene )
		{
			if( !base.BeforeRender( scene ) )
				return false;
			#region Calculate Bubble Scale
			// The scale is computed after the base pass and before any point is drawn.
			CalculateBubbleScale();
			#endregion

			// Each call to RenderDataPoint overwrites this cached primitive's center and
			// dimensions, so only one primitive object is used for the whole series.
			scene.m_CacheAxisParallelPrim = scene.GetPrimitiveFromPointStyle( m_BubbleStyle );

			return true;
		}

		internal override bool BeforeRender2D( SceneGDI scene )
		{
			// If the base pass declines, the scale is left untouched and false is passed back.
			if( !base.BeforeRender2D( scene ) )
				return false;

			#region Calculate Bubble Scale
			CalculateBubbleScale();
			#endregion

			return true;
		}
		#endregion ChartElement overrides

		#region Series overrides

		#region DataSeriesParent implementation
		internal override string GetFormattedString( int index, string sFormatString )
		{
			// A null format yields an empty string instead of reaching the base formatter.
			if( sFormatString == null )
				return "";
            
			string formattedString = sFormatString;
			// The size token is replaced first, and any remaining tokens are left for the base
			// class.
			ReplaceFormatCommandSeries( "<size>", m_Sizes, index, ref formattedString );

			return base.GetFormattedString( index, formattedString );
		}
		#endregion

		#region IInflatable implementation
		internal override void GetInflateMinMax( Axis axis, InflateInfo info )
		{
			if( m_bInflateMargins )
			{
				info.Reset();

				// The larger of the two sizes is used, so the biggest bubble fits on every axis
				// even when MinSize exceeds MaxSize.
				float fRadius = Math.Max( m_fMaxSize, m_fMinSize );
				info.InflateWithSizeWidth( axis, fRadius );
				info.InflateWithSizeHeight( axis, fRadius );
				info.InflateWithSizeDepth( axis, fRadius );
			}
		}
		#endregion IInflatable implementation

		internal override void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
		{
			// A degenerate range is widened by one unit on each side, so 5..5 becomes 4..6.
			rMin = rMin - 1;
			rMax = rMax + 1;
		}
		internal override LegendMarkShape GetLegendMarkShape()
		{
			return GetShapeFromPointStyle( m_BubbleStyle );
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Bubble;
		}

		internal override string GetSeriesTypeStr()
		{
			return "Bubble";
		}

		internal override void PopulateLegendSeries()
		{
			// The legend gets one entry for the whole series, using the series-level border and
			// fill rather than any per-point appearance.
			LegendDataItem item = new LegendDataItem( m_sName, GetLegendMarkShape(), m_BubbleBorder, m_BubbleFillEffect );
			m_Chart.m_Legend.Data.Items.AddEx( item );
		}
		internal override void Render2D( SceneGDI scene, RenderPass rp )
		{
			RenderDataPointsSorted2D( scene, rp );
		}

		internal override void RenderDataPoint( SceneGL scene )
		{
			GLAxisParallelPrimitive prim = scene.m_CacheAxisParallelPrim;

			m_CurDataPoint.GetCenter( ref prim.Center );

			// The same value goes to all three dimensions. The cast relies on the current point
			// being the BubbleDataPoint created in CreateNonSerializedObjects.
			float fRadius = (float)( ( (BubbleDataPoint)m_CurDataPoint ).GetBubbleSize() );
			prim.Dimensions.x = fRadius;
			prim.Dimensions.y = fRadius;
			prim.Dimensions.z = fRadius;

			scene.RenderPrimitive( prim, m_CurDataPoint.m_FillEffect, m_CurDataPoint.m_LineProps );
		}

		internal override void RenderDataPoint2D( SceneGDI scene, RenderPass rp )
		{
			RenderPointShape2D( scene, rp, m_BubbleStyle, ( (BubbleDataPoint)m_CurDataPoint ).GetBubbleSize() );
		}

		#region DataSeriesParent implementation
		internal override void SetDataSeries( DataSeriesCollection col )
		{
			base.SetDataSeries( col );

			foreach( DataSeries ds in col )
			{
				// Every series carrying the BubbleSizes mask is assigned in turn, so the last one
				// found becomes Sizes.
				if( ds.m_DataSeriesMask == DataSeriesMask.BubbleSizes )
					Sizes = ds;
			}
		}

		#endregion DataSeriesParent implementation

		#endregion Series overrides

		#endregion Internal Methods

		#region Private Functions

		internal void CalculateBubbleScale()
		{
			// For example, with MinSize 2.5, MaxSize 12.5 and sizes from 10 to 50, the scale is
			// |(12.5 - 2.5) / (50 - 10)| = 0.25 per data unit.
			m_fRealMaxSize = Math.Max( m_fMaxSize, m_fMinSize );
			m_fRealMinSize = Math.Min( m_fMaxSize, m_fMinSize );

			// The fields start at zero, so when Sizes has no minimum or maximum (DBNull) the scale
			// stays 0.
			m_dVirtMinSize = 0;
			m_dVirtMaxSize = 0;
			m_dBubbleScale = 0;

			object oMin = m_Sizes.GetMinValueDbl();
			if( oMin != System.DBNull.Value )
			{
				object oMax = m_Sizes.GetMaxValueDbl();
				if( oMax != System.DBNull.Value )
				{
					m_dVirtMinSize = CommonFunctions.ToDouble( oMin );
					m_dVirtMaxSize = CommonFunctions.ToDouble( oMax );

					// When every size is equal, the scale is set to 0 and the division by a zero
					// range is skipped.
					if( m_dVirtMaxSize == m_dVirtMinSize )
					{
						m_dBubbleScale = 0.0;
						return;
					}

					m_dBubbleScale = Math.Abs( ( m_fRealMaxSize - m_fRealMinSize ) / ( m_dVirtMaxSize - m_dVirtMinSize ) );
				}
			}
		}

		#endregion Private Functions

		#region IComparer Members

		public int Compare( Object objA, Object objB )
		{
			// Both arguments are point indices boxed as int, and each is looked up in the size
			// series.
			Object pA = m_Sizes.GetValueForIndex( (int)objA );
			Object pB = m_Sizes.GetValueForIndex( (int)objB );

			// A DBNull size sorts after every real size, and two DBNull sizes compare as equal.
			if( pA == System.DBNull.Value )
			{
				if( pB == System.DBNull.Value )
					return 0;
				else
					return 1;
			}

			// null is always smaller
			if( pB == System.DBNull.Value )
				return -1;

			double dA = CommonFunctions.ToDouble( pA );
			double dB = CommonFunctions.ToDouble( pB );
			// The order is reversed, so the larger size comes first: comparing 50 with 10 returns
			// -1.
			if( dA < dB )
				return 1;
			else if( dA > dB )
				return -1;

			return 0;
		}

		#endregion

		#region ISerializable Members
		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			// The point is created only when missing, and as a BubbleDataPoint, which
			// RenderDataPoint casts to.
			if( m_CurDataPoint == null )
				m_CurDataPoint = new BubbleDataPoint();
		}

		#endregion

		#region GetDataSeries
		public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
		{
			DataSeriesCollection dsc = base.GetDataSeries( included, excluded, forceAlign );

			// Sizes joins the collection only when the masks allow it. An unaligned result is
			// aligned only when forceAlign is true; otherwise it is returned as it is.
			if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.BubbleSizes ) )
				dsc.Add( this.Sizes );

			// try to align it
			if( dsc.IsAligned() == false )
			{
				if( forceAlign )
					dsc.Align();
			}

			return dsc;
		}
		#endregion // GetDataSeries
	}
}
