using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Display markers to visualize data point values (bar, pyramid, sphere, etc.) for every data point.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable()]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Markers : ICloneable , IRebindable
	{
		//________________________________________________
		#region Private members

		[NonSerialized] internal Chart m_Chart;
		internal bool m_bAutoDepth = true;
		internal LineProperties m_Border = new LineProperties();
		internal bool m_bVisible = false;
		internal float m_fDepth = 2.5F;
		internal float m_fHeight = 2.5F;
		internal FillEffect m_FillEffect = new FillEffect();
		internal float m_fWidth = 2.5F;
		internal PointStyle m_Style = PointStyle.Bar;
		internal VertAlign m_VertAlign = VertAlign.Center;

		[NonSerialized] internal IRebindableParent m_Parent;

        #endregion

		//________________________________________________
		#region Constructors

		/// <summary>
		/// Markers constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public Markers()
		{
			this.m_FillEffect.SetSolidColor( Color.FromArgb( 128, 128, 255 ) );

			CreateNonSerializedObjects();
		}

        #endregion

        //________________________________________________
        #region IRebindable implementation

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual void ClearBackpointers()
        {
            m_Parent = null;
            m_Chart  = null;

            ReflectorReplicator rrep = new ReflectorReplicator();
            rrep.ClearBackpointers( this );
        }

        /// <summary>
        /// Returns a deep copy of this object
        /// </summary>
        public object Clone()
        {
            ReflectorReplicator rrep  = new ReflectorReplicator();
            Markers clonedMarkers     = (Markers)rrep.Replicate( this );
            if( this.m_Parent != null )
                clonedMarkers.UpdateBackpointers( this.m_Parent );
            return clonedMarkers;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual void CreateNonSerializedObjects()
        {
            ReflectorReplicator rrep = new ReflectorReplicator();
            rrep.CreateNonSerializedObjects( this );
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual IRebindableParent GetParent()
        {
            return m_Parent;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual void SetParent( IRebindableParent parent )
        {
            m_Parent = parent;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual void UpdateBackpointers( IRebindableParent parent )
        {
            m_Parent = parent;

            m_Chart = (Chart)m_Parent.ConvertTo( typeof( Chart ) );

            ReflectorReplicator rrep = new ReflectorReplicator();
            rrep.UpdateBackpointers( this, parent );
        }

        #endregion

		//________________________________________________
		#region Internal Methods

		internal GLPrimitive GetMarkerPrimitive( SceneGL scene , Vector vecCenter , float fAutoDepth )
		{
			GLAxisParallelPrimitive axisPrimitive = null;

			switch( this.m_Style )
			{
			case PointStyle.Bar :
				axisPrimitive = scene.Bar;
				break;
			case PointStyle.Cylinder :
				axisPrimitive = scene.Cylinder;
				axisPrimitive.Dimensions.x = this.m_fWidth;
				axisPrimitive.Dimensions.y = this.m_bAutoDepth ? fAutoDepth : this.m_fDepth;
				axisPrimitive.Dimensions.z = this.m_fHeight;
				axisPrimitive.Center.SetXYZ( 0 , 0 , 0 );

				return axisPrimitive;
			case PointStyle.Cone :
				axisPrimitive = scene.Cone;
				break;
			case PointStyle.InvertedCone :
				axisPrimitive = scene.InvertedCone;
				break;
			case PointStyle.Pyramid :
				axisPrimitive = scene.Pyramid;
				break;
			case PointStyle.InvertedPyramid :
				axisPrimitive = scene.InvertedPyramid;
				break;
			case PointStyle.Sphere :
				axisPrimitive = scene.Sphere;
				break;
				
			case PointStyle.Ellipse :
				axisPrimitive = scene.Ellipse;
				break;
				
			case PointStyle.Cross :
				axisPrimitive = scene.Cross;
				break;

			case PointStyle.DiagonalCross:
				axisPrimitive = scene.DiagonalCross;
				break;

			case PointStyle.Star :
				axisPrimitive = scene.Star;
				break;
			}

			axisPrimitive.Dimensions.x = this.m_fWidth;
			axisPrimitive.Dimensions.y = this.m_fHeight;
			axisPrimitive.Dimensions.z = this.m_bAutoDepth ? fAutoDepth : this.m_fDepth;
            axisPrimitive.Center       = vecCenter;

			return axisPrimitive;
		}

		internal ShapeBase GetMarkerPrimitive2D( SceneGDI scene )
		{
			switch( this.m_Style )
			{
				case PointStyle.Bar :
					return scene.Rectangle;
				case PointStyle.Cylinder :
				case PointStyle.Sphere :
				case PointStyle.Ellipse :
					return scene.Ellipse;
				case PointStyle.Cone :
				case PointStyle.Pyramid :
					return scene.Triangle;
				case PointStyle.InvertedCone :
				case PointStyle.InvertedPyramid :
					return scene.InvertedTriangle;
				case PointStyle.Cross :
					return scene.Cross;
				case PointStyle.DiagonalCross :
					return scene.DiagonalCross;
				case PointStyle.Star :
					return scene.Pentagram;
				default :
					return scene.Rectangle;
			}
		}

		#endregion
		
		#region Public Properties
		[Description("When set to true the component automatically determines the marker depth")]
		[Category("Size")]
		[DefaultValue(true)]
		public bool AutoDepth
		{
			get
			{
				return this.m_bAutoDepth;
			}
			set
			{
				this.m_bAutoDepth = value;
			}
		}
	
		[Description("Gives you access to teh LineProperties object controlling the appearance of the data point markers")]
		[Category("Appearance")]
		public LineProperties Border
		{
			get
			{
				return this.m_Border;
			}
			set
			{
				this.m_Border = value;
			}
		}
	
		[Description("Controls the visibility of the data point markers")]
		[Category("General")]
		[DefaultValue(false)]
		public bool Visible
		{
			get
			{
				return this.m_bVisible;
			}
			set
			{
				this.m_bVisible = value;
			}
		}

		[Description("Controls the depth of the data point marker in model units if AutoDepth is set to false")]
        [Category( "Size" )]
		[DefaultValue(2.5f)]
		public float Depth
		{
			get
			{
				return this.m_fDepth;
			}
			set
			{
				this.m_fDepth = value;
			}
		}

		[Description("Gives you access to the fill effect applied on the data point markers")]
		[Category("Appearance")]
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
	
		[Description("Controls the height of the data point marker in model units")]
		[DefaultValue(2.5f)]
		[Category("Size")]
		public float Height
		{
			get
			{
				return this.m_fHeight;
			}
			set
			{
				this.m_fHeight = value;
			}
		}
	
		[Description("Controls the width of the data point marker in model units")]
        [Category( "Size" )]
		[DefaultValue(2.5f)]
		public float Width
		{
			get
			{
				return this.m_fWidth;
			}
			set
			{
				this.m_fWidth = value;
			}
		}
        
		[Description("Defines the style of the data point markers")]
		[DefaultValue(PointStyle.Bar)]
		[Category("General")]
		public PointStyle Style
		{
			get
			{
				return this.m_Style;
			}
			set
			{
				this.m_Style = value;
			}
		}
	
		[Description("Controls the vertical alignment of the data point markers")]
		[DefaultValue(VertAlign.Center)]
        [Category( "Alignment" )]
		public VertAlign VertAlign
		{
			get
			{
				return this.m_VertAlign;
			}
			set
			{
				this.m_VertAlign = value;
			}
		}
		#endregion
	}

	/// <summary>
	/// A class that represents a <see cref="MeshSurface"/>'s data and allows to easily manipulate the grid.
	/// </summary>
	/// <remarks>The surface accepts any number of series, but none of them can be longer than the first one.
	/// If a longer series is added then it will be truncated when the mesh surface to the length of the first series.
	/// Undefined values in the middle of a series stretch the surface.</remarks>
	[Serializable()]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class MeshSurfaceData : ICloneable
	{
		/// <summary>
		/// Creates an empty surface.
		/// </summary>
		public MeshSurfaceData()
		{
		}

		/// <summary>
		/// Clear the mesh(make it zero size).
		/// </summary>
		public void Clear()
		{
			this.m_nSizeX = 0;
			this.m_arrSeries.Clear();
		}

		/// <summary>
		/// Clone this surface and all its data series.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			ReflectorReplicator rrep = new ReflectorReplicator();
			return rrep.Replicate( this );
		}

		internal double GetMaxX()
		{
			double max = 0;
			bool atLeaseOneValue = true;

			foreach( SurfaceDataSeries series in this.m_arrSeries )
			{
				Object objMaxValue = series.m_ValuesX.GetMaxValueDbl();
				if( objMaxValue != System.DBNull.Value )
				{
					double dblMaxValue = CommonFunctions.ToDouble( objMaxValue );
					if( atLeaseOneValue )
					{
						max = dblMaxValue;
						atLeaseOneValue = false;
					}
					else if( dblMaxValue > max )
					{
						max = dblMaxValue;
					}
				}
			}

			return atLeaseOneValue ? 0 : max;
		}
		
		internal double GetMaxY()
		{
			double max = 0;
			bool atLeaseOneValue = true;
	
			foreach( SurfaceDataSeries series in this.m_arrSeries )
			{
				Object objMaxValue = series.m_ValuesY.GetMaxValueDbl();
				if( objMaxValue != System.DBNull.Value )
				{
					double dblMaxValue = CommonFunctions.ToDouble( objMaxValue );
					if( atLeaseOneValue )
					{
						max = dblMaxValue;
						atLeaseOneValue = false;
					}
					else if( dblMaxValue > max )
					{
						max = dblMaxValue;
					}
				}
			}
	
			return atLeaseOneValue ? 0 : max;
		}

		internal double GetMaxZ()
		{
			double max = 0;
			bool atLeaseOneValue = true;
	
			foreach( SurfaceDataSeries series in this.m_arrSeries )
			{
				Object objMaxValue = series.m_ValuesZ.GetMaxValueDbl();
				if( objMaxValue != System.DBNull.Value )
				{
					double dblMaxValue = CommonFunctions.ToDouble( objMaxValue );
					if( atLeaseOneValue )
					{
						max = dblMaxValue;
						atLeaseOneValue = false;
					}
					else if( dblMaxValue > max )
					{
						max = dblMaxValue;
					}
				}
			}
	
			return atLeaseOneValue ? 0 : max;
		}

		internal double GetMinX()
		{
			double min = 0;
			bool atLeaseOneValue = true;

			foreach( SurfaceDataSeries series in this.m_arrSeries )
			{
				Object objMinValue = series.m_ValuesX.GetMinValueDbl();
				if( objMinValue != System.DBNull.Value )
				{
					double dblMinValue = CommonFunctions.ToDouble( objMinValue );
					if( atLeaseOneValue )
					{
						min = dblMinValue;
						atLeaseOneValue = false;
					}
					else if( dblMinValue < min )
					{
						min = dblMinValue;
					}
				}
			}

			return atLeaseOneValue ? 0 : min;
		}
		
		internal double GetMinY()
		{
			double min = 0;
			bool atLeaseOneValue = true;
	
			foreach( SurfaceDataSeries series in this.m_arrSeries )
			{
				Object objMinValue = series.m_ValuesY.GetMinValueDbl();
				if( objMinValue != System.DBNull.Value )
				{
					double dblMinValue = CommonFunctions.ToDouble( objMinValue );
					if( atLeaseOneValue )
					{
						min = dblMinValue;
						atLeaseOneValue = false;
					}
					else if( dblMinValue < min )
					{
						min = dblMinValue;
					}
				}
			}
	
			return atLeaseOneValue ? 0 : min;
		}

		internal double GetMinZ()
		{
			double min = 0;
			bool atLeaseOneValue = true;

			foreach( SurfaceDataSeries series in this.m_arrSeries )
			{
				Object objMinValue = series.m_ValuesZ.GetMinValueDbl();
				if( objMinValue != System.DBNull.Value )
				{
					double dblMinValue = CommonFunctions.ToDouble( objMinValue );
					if( atLeaseOneValue )
					{
						min = dblMinValue;
						atLeaseOneValue = false;
					}
					else if( dblMinValue < min )
					{
						min = dblMinValue;
					}
				}
			}
			return atLeaseOneValue ? 0 : min;
		}

		/// <summary>
		/// Gets an X coordinate for the given point on the surface.
		/// </summary>
		/// <param name="indexX"></param>
		/// <param name="indexZ"></param>
		/// <returns></returns>
		public object GetValueX( int indexX , int indexZ )
		{
			SurfaceDataSeries series = (SurfaceDataSeries)this.m_arrSeries[indexZ];

			return series.m_ValuesX[indexX];
		}

		/// <summary>
		/// Gets the elevation of the given point on the surface.
		/// </summary>
		/// <param name="indexX"></param>
		/// <param name="indexZ"></param>
		/// <returns></returns>
		public object GetValueY( int indexX , int indexZ )
		{
			SurfaceDataSeries series = (SurfaceDataSeries)this.m_arrSeries[indexZ];

			return series.m_ValuesY[indexX];
		}

		/// <summary>
		/// Gets a Z coordinate for the given point on the surface.
		/// </summary>
		/// <param name="indexX"></param>
		/// <param name="indexZ"></param>
		/// <returns></returns>
		public object GetValueZ( int indexX , int indexZ )
		{
			SurfaceDataSeries series = (SurfaceDataSeries)this.m_arrSeries[indexZ];

			return series.m_ValuesZ[indexX];
		}

		/// <summary>
		/// The surface does not have a regular structure or is too tiny to be drawn.
		/// </summary>
		/// <returns></returns>
		internal bool HasNoSegments()
		{
			return GridSizeX <= 1 || GridSizeZ <= 1;
		}

		/// <summary>
		/// Uses the given series collection as the surface data source.
		/// </summary>
		/// <param name="dataSeriesCollection"></param>
		internal void SetDataSeries( DataSeriesCollection dataSeriesCollection )
		{
			//if there is less than 3 data series then there is no reason to proceed
			if( dataSeriesCollection.Count < 3 )
			{
				SetGridSize(0, 0);
				return;
			}

			//align the data series
			if( !dataSeriesCollection.IsAligned() )
			{
				dataSeriesCollection.Align();
			}

			//stretch the surface if needed - use the first series that has the
			//most data available as the base
			m_nSizeX = ((DataSeries)dataSeriesCollection[0]).Count;
            
			m_arrSeries.Clear();
			int seriesCount = dataSeriesCollection.Count / 3;
			
			for( int a = 0 ; a < seriesCount ; a++ )
			{
				int i = a * 3;
				SurfaceDataSeries series = new SurfaceDataSeries();
				series.m_ValuesY = (DataSeries)dataSeriesCollection[i];
				series.m_ValuesX = (DataSeries)dataSeriesCollection[i+1];
				series.m_ValuesZ = (DataSeries)dataSeriesCollection[i+2];

				if( series.m_ValuesY.m_DataSeriesMask == DataSeriesMask.Values &&
					series.m_ValuesX.m_DataSeriesMask == DataSeriesMask.XValues &&
					series.m_ValuesZ.m_DataSeriesMask == DataSeriesMask.ZValues )
				{
					m_arrSeries.Add( series );
				}
			}
		}

		/// <summary>
        /// Set the surface to a sizeX by sizeZ.
		/// </summary>
		/// <param name="sizeX"></param>
		/// <param name="sizeZ"></param>
		public void SetGridSize( int sizeX , int sizeZ )
		{
			sizeX = Math.Max( 0 , sizeX );
			sizeZ = Math.Max( 0 , sizeZ );

			this.m_nSizeX = sizeX;

			if( sizeZ < this.m_arrSeries.Count )
			{
				//remove the superfluous series
				this.m_arrSeries.RemoveRange( sizeZ , this.m_arrSeries.Count - sizeZ );
				foreach( SurfaceDataSeries series in this.m_arrSeries )
				{
					series.SetSize( sizeX );
				}
			}
			else
			{
				//add more series
                int i = m_arrSeries.Count;
				while( sizeZ > this.m_arrSeries.Count )
				{
					this.m_arrSeries.Add( new SurfaceDataSeries( i ) );
					i++;
				}
				
				foreach( SurfaceDataSeries series in this.m_arrSeries )
				{
					series.SetSize( sizeX );
				}
			}
		}

		/// <summary>
		/// Sets the surface values at the given grid index.
		/// </summary>
		/// <param name="indexX"></param>
		/// <param name="indexZ"></param>
		/// <param name="elevation"></param>
		/// <param name="positionX"></param>
		/// <param name="positionZ"></param>
		public void SetValue( int indexX , int indexZ , Object elevation , Object positionX , Object positionZ )
		{
			SurfaceDataSeries series = (SurfaceDataSeries)this.m_arrSeries[indexZ];

			series.m_ValuesY[indexX] = elevation;
			series.m_ValuesX[indexX] = positionX;
			series.m_ValuesZ[indexX] = positionZ;
		}

		/// <summary>
		/// Sets the X coordinate of the vertex at the given grid index.
		/// </summary>
		/// <param name="indexX"></param>
		/// <param name="indexZ"></param>
		/// <param name="customXPos"></param>
		public void SetValueX( int indexX , int indexZ , Object customXPos )
		{
			SurfaceDataSeries series = (SurfaceDataSeries)this.m_arrSeries[indexZ];

			series.m_ValuesX[indexX] = customXPos;
		}

		/// <summary>
		/// Sets the elevation of the vertex at the given grid index.
		/// </summary>
		/// <param name="indexX"></param>
		/// <param name="indexZ"></param>
		/// <param name="elevation"></param>
		public void SetValueY( int indexX , int indexZ , Object elevation )
		{
			SurfaceDataSeries series = (SurfaceDataSeries)this.m_arrSeries[indexZ];

			series.m_ValuesY[indexX] = elevation;
		}

		/// <summary>
		/// Sets the Z coordinate of the vertex at the given grid index.
		/// </summary>
		/// <param name="indexX"></param>
		/// <param name="indexZ"></param>
		/// <param name="customZPos"></param>
		public void SetValueZ( int indexX , int indexZ , Object customZPos )
		{
			SurfaceDataSeries series = (SurfaceDataSeries)this.m_arrSeries[indexZ];

			series.m_ValuesZ[indexX] = customZPos;
		}

		#region Private Props
			
		private int m_nSizeX = 0;

		#endregion

		/// <summary>
		/// The size of the grid along the X-axis.
		/// </summary>
		public int GridSizeX
		{
			get
			{
				return this.m_nSizeX;
			}
		}

		/// <summary>
		/// The size of the grid along the Z-axis.
		/// </summary>
		public int GridSizeZ
		{
			get
			{
				return this.m_arrSeries.Count;
			}
		}

		internal ArrayList m_arrSeries = new ArrayList();
	}
}
