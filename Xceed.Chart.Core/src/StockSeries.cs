using System;
using System.Drawing;
using System.ComponentModel;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D.Shapes;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A series of stock like data (open high low and close values)
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ClassInterfaceAttribute( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public class StockSeries : XYScatterSeries
	{
		internal bool m_bShowClose = true;
		internal bool m_bShowHighLow = true;
		internal bool m_bShowOpen = true;
		internal CandleStyle m_CandleStyle = CandleStyle.Bar;
		internal DataSeries m_CloseValues;
		internal FillEffect m_DownFillEffect;
		internal LineProperties m_DownLineProps;
		internal float m_fCandleWidth = 2.5f;
		internal LineProperties m_HighLowLineProps;
		internal DataSeries m_HighValues;
		internal DataSeries m_LowValues;
		internal int m_nCandleDepthPercent = 50;
		internal string m_sDownLabel;
		internal string m_sUpLabel;
		internal FillEffect m_UpFillEffect;
		internal LineProperties m_UpLineProps;

		// Methods
		
		/// <summary>
		/// Creates a new instance of the StockSeries class
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public StockSeries() : base()
		{
			this.m_Values.Name = "Open Values";
			this.m_HighValues = new DataSeries( DataSeriesType.Double, "High Value", DataSeriesMask.HighValues );
			this.m_LowValues = new DataSeries( DataSeriesType.Double, "Low Value", DataSeriesMask.LowValues );
			this.m_CloseValues = new DataSeries( DataSeriesType.Double, "Close Value", DataSeriesMask.CloseValues );
			this.m_UpFillEffect = new FillEffect();
			this.m_UpFillEffect.SetSolidColor( Color.Gray );
			this.m_DownFillEffect = new FillEffect();
			this.m_DownFillEffect.SetSolidColor( Color.Red );
			this.m_UpLineProps = new LineProperties();
			this.m_UpLineProps.Color = Color.Gray;
			this.m_DownLineProps = new LineProperties();
			this.m_DownLineProps.Color = Color.Red;
			this.m_HighLowLineProps = new LineProperties();
			this.m_sDownLabel = "down";
			this.m_sUpLabel = "up";
		}
		/// <summary>
		/// Adds a datapoint to a stock series.
		/// </summary>
		/// <param name="open">The first value along the y axis of 
		/// the stock style datapoint.</param>
		/// <param name="high">The second value along the y axis of 
		/// the stock style datapoint.</param>
		/// <param name="low">The third value along the y axis of 
		/// the stock style datapoint.</param>
		/// <param name="close">The fourth value along the y axis 
		/// of the stock style datapoint.</param>
		public void AddStock( double open, double high, double low, double close )
		{
			this.m_Values.Add( open );
			this.m_HighValues.Add( high );
			this.m_LowValues.Add( low );
			this.m_CloseValues.Add( close );
		}
		/// <summary>
		/// Adds a datapoint to a stock series.
		/// </summary>
		/// <param name="open">The first value along the y axis of the stock 
		/// style datapoint.</param>
		/// <param name="high">The second value along the y axis of the stock 
		/// style datapoint.</param>
		/// <param name="low">The third value along the y axis of the stock 
		/// style datapoint.</param>
		/// <param name="close">The fourth value along the y axis of the stock 
		/// style datapoint.</param>
		/// <param name="x">The value along the x axis of the stock style datapoint.</param>
		public void AddStock( double open, double high, double low, double close,
			double x )
		{
			this.m_Values.Add( open );
			this.m_HighValues.Add( high );
			this.m_LowValues.Add( low );
			this.m_CloseValues.Add( close );
			this.m_XValues.Add( x );
		}
		/// <summary>
		/// Adds a datapoint to a stock series.
		/// </summary>
		/// <param name="open">The first value along the y axis of the stock 
		/// style datapoint.</param>
		/// <param name="high">The second value along the y axis of the stock 
		/// style datapoint.</param>
		/// <param name="low">The third value along the y axis of the stock 
		/// style datapoint.</param>
		/// <param name="close">The fourth value along the y axis of the stock 
		/// style datapoint.</param>
		/// <param name="x">The value along the x axis of the stock style 
		/// datapoint.</param>
		/// <param name="fe">The <see cref="Xceed.Chart.Standard.FillEffect"/> which will be used to 
		/// render the stock datapoint.</param>
		/// <param name="lp">The <see cref="Xceed.Chart.Standard.LineProperties"/> which will be used to draw
		///  the stock datapoint edges.</param>
		public void AddStock( double open, double high, double low, double close,
			double x, FillEffect fe, LineProperties lp )
		{
			this.m_Values.Add( open );
			this.m_HighValues.Add( high );
			this.m_LowValues.Add( low );
			this.m_CloseValues.Add( close );
			this.m_XValues.Add( x );
			if( fe != null )
				this.m_Appearance.m_FillEffects.Add( fe );
			if( lp != null )
				this.m_Appearance.m_LineProperties.Add( lp );
		}
		internal override bool CanProduceFormattedString( int nIndex, string sFormatString )
		{
			if( !base.CanProduceFormattedString( nIndex, sFormatString ) )
				return false;
			sFormatString = this.ReplaceUpDownLabels( nIndex, sFormatString );
			if( sFormatString.Length > 0 )
				return true;
			else
				return false;
		}
		/// <summary>
		/// Recreates all the Non serializable objects and fields for this series.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			if( m_CurDataPoint == null )
				m_CurDataPoint = new StockDataPoint();
		}
		internal override int GetCategoriesCount()
		{
			int count = System.Math.Min( this.HighValues.Count, this.LowValues.Count );
			if( this.m_bShowOpen || ( this.m_CandleStyle == CandleStyle.Bar ) )
				count = System.Math.Min( count, this.OpenValues.Count );
			if( this.m_bShowClose || ( this.m_CandleStyle == CandleStyle.Bar ) )
				count = System.Math.Min( count, this.CloseValues.Count );
			if( this.m_bUseXValues )
				count = System.Math.Min( count, this.XValues.Count );
			return count;
		}
		/// <summary>
		/// Gets the DataSeries for a given DataSeriesMask. The mask is used as a bitfield to select multiple data series.
		/// </summary>
		public override DataSeriesCollection GetDataSeries( DataSeriesMask included, DataSeriesMask excluded, bool forceAlign )
		{
			DataSeriesCollection collection = base.GetDataSeries( included, excluded, forceAlign );
			if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.HighValues ) )
				collection.Add( this.HighValues );
			if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.LowValues ) )
				collection.Add( this.LowValues );
			if( IsDataSeriesIncluded( included, excluded, DataSeriesMask.CloseValues ) )
				collection.Add( this.CloseValues );
			if( !collection.IsAligned() && ( forceAlign == true ) )
			{
				collection.Align();
			}
			return collection;
		}
		internal override void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
		{
			rMin -= 1.0;
			rMax += 1.0;
		}
		internal override string GetFormattedString( int index, string sFormatString )
		{
			if( sFormatString == null )
				return "";

			string sFormatCopy = sFormatString;
			base.ReplaceFormatCommandSeries( "<open>", this.m_Values, index, ref sFormatCopy );
			base.ReplaceFormatCommandSeries( "<high>", this.m_HighValues, index, ref sFormatCopy );
			base.ReplaceFormatCommandSeries( "<low>", this.m_LowValues, index, ref sFormatCopy );
			base.ReplaceFormatCommandSeries( "<close>", this.m_CloseValues, index, ref sFormatCopy );

			sFormatCopy = this.ReplaceUpDownLabels( index, sFormatCopy );
			return base.GetFormattedString( index, sFormatCopy );
		}
		internal override void GetInflateMinMax( Axis axis, InflateInfo info )
		{
			if( this.m_bInflateMargins )
			{
				info.Reset();
				info.InflateWithSizeWidth( axis, this.m_fCandleWidth );
			}
		}
		internal override void GetLegendLineInfo( out LineProperties lp )
		{
			if( this.m_CandleStyle == CandleStyle.Stick )
				lp = m_CurDataPoint.m_LineProps;
			else
				lp = this.m_HighLowLineProps;
		}
		internal override LegendMarkShape GetLegendMarkShape()
		{
			switch( this.m_CandleStyle )
			{
				case CandleStyle.Bar:
					return LegendMarkShape.Rectangle;
				case CandleStyle.Stick:
					return LegendMarkShape.None;
				default:
					return LegendMarkShape.Rectangle;
			}
		}
		internal override object GetMaxValue( DimensionType DimType, int nAxisId )
		{
			if( DimType != DimensionType.YDimension )
				return base.GetMaxValue( DimType, nAxisId );
			bool isFirst = true;
			object oMaxValue = DBNull.Value;
			DataSeries[] ary = new DataSeries[]{m_Values, m_HighValues, m_LowValues, m_CloseValues};
			for( int i = 0;i < 4;i++ )
			{
				if( !this.m_bShowOpen && ( this.m_CandleStyle == CandleStyle.Stick ) && ( i == 0 ) )
					continue;
				if( !this.m_bShowClose && ( this.m_CandleStyle == CandleStyle.Stick ) && ( i == 3 ) )
					continue;
				if( !this.m_bShowHighLow && ( ( i == 1 ) || ( i == 2 ) ) )
					continue;
				object oValue = ary[ i ].GetMaxValueDbl();
				if( isFirst )
				{
					if( oValue != DBNull.Value )
					{
						oMaxValue = oValue;
						isFirst = false;
					}
				}
				else if( CommonFunctions.ToDouble( oValue ) > CommonFunctions.ToDouble( oMaxValue ) )
					oMaxValue = oValue;
			}
			return oMaxValue;
		}
		internal override object GetMinValue( DimensionType DimType, int nAxisId )
		{
			if( DimType != DimensionType.YDimension )
				return base.GetMinValue( DimType, nAxisId );
			bool isFirst = true;
			object oMinValue = DBNull.Value;
			DataSeries[] ary = new DataSeries[]{m_Values, m_HighValues, m_LowValues, m_CloseValues};
			for( int i = 0;i < 4;i++ )
			{
				if( !this.m_bShowOpen && ( this.m_CandleStyle == CandleStyle.Stick ) && ( i == 0 ) )
					continue;
				if( !this.m_bShowClose && ( this.m_CandleStyle == CandleStyle.Stick ) && ( i == 3 ) )
					continue;
				if( !this.m_bShowHighLow && ( ( i == 1 ) || ( i == 2 ) ) )
					continue;
				object oValue = ary[ i ].GetMinValueDbl();
				if( isFirst )
				{
					if( oValue != DBNull.Value )
					{
						oMinValue = oValue;
						isFirst = false;
					}
				}
				else if( CommonFunctions.ToDouble( oValue ) < CommonFunctions.ToDouble( oMinValue ) )
					oMinValue = oValue;
			}
			return oMinValue;
		}
		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Stock;
		}
		internal override string GetSeriesTypeStr()
		{
			return "Stock";
		}
		internal override bool HasLegendLine()
		{
			return this.m_CandleStyle == CandleStyle.Stick;
		}
		internal override void PopulateLegendSeries()
		{
			LegendDataItem legendItem = new LegendDataItem( m_sName, LegendMarkShape.None, 
				(LineProperties)null, (FillEffect)null );
			m_Chart.m_Legend.Data.Items.AddEx( legendItem );
		}
		internal override void PopulateLegendSeriesCustom()
		{
			// Up:
			LegendDataItem legendItem = new LegendDataItem( this.GetLegendMarkShape() );
			legendItem.Text = this.m_sUpLabel;
			legendItem.m_LineProps = this.m_UpLineProps;
			legendItem.m_MarkLineProps = this.m_UpLineProps;
			legendItem.m_MarkFillEffect = this.m_UpFillEffect;
			if( m_CandleStyle == CandleStyle.Bar )
				legendItem.m_LineProps = 
					new LineProperties( 1, Color.Black );
			else
				legendItem.m_LineProps = this.m_UpLineProps;

			m_Chart.m_Legend.Data.Items.AddEx( legendItem );
			// Down:
			legendItem = new LegendDataItem( this.GetLegendMarkShape() );
			legendItem.Text = this.m_sDownLabel;
			legendItem.m_MarkLineProps = this.m_DownLineProps;
			legendItem.m_MarkFillEffect = this.m_DownFillEffect;
			if( m_CandleStyle == CandleStyle.Bar )
				legendItem.m_LineProps = 
					new LineProperties( 1, Color.Black );
			else
				legendItem.m_LineProps = this.m_DownLineProps;

			m_Chart.m_Legend.Data.Items.AddEx( legendItem );
		}
		internal void RenderCandle( SceneGL scene )
		{
			StockDataPoint dp = m_CurDataPoint as StockDataPoint;
			float fx = dp.GetXCenter();
			float fz = dp.GetZCenter();

			GLBar bar = scene.Bar;
			bar.Center.x = fx;
			bar.Center.z = fz;
			bar.Center.y = ( dp.m_fOpenY + dp.m_fCloseY ) / 2.0f;
			bar.Dimensions.x = dp.GetAbsXSize();
			bar.Dimensions.z = dp.GetAbsZSize();
			bar.Dimensions.y = (float)System.Math.Abs( dp.m_fCloseY - dp.m_fOpenY );
			switch( m_RenderPass )
			{
				case RenderPass.GLFillPass:
				case RenderPass.GLShadowFill:
					scene.ActivateFillEffect( dp.m_FillEffect );
					scene.ActivateOffsetNF( dp.m_LineProps );
					bar.Render();
					break;
				case RenderPass.GLLinePass:
					if( dp.m_LineProps.CanRender() )
					{
						scene.ActivateLineProperties( dp.m_LineProps );
						bar.RenderBorder();
					}
					if( m_bShowHighLow && m_HighLowLineProps.CanRender() )
					{
						scene.ActivateLineProperties( m_HighLowLineProps );
						GLLine line = scene.Line;
						line.v1.x = line.v2.x = fx;
						line.v1.z = line.v2.z = fz;
						line.v1.y = dp.m_fLowY;
						line.v2.y = dp.m_fHighY;
						line.RenderBorder();
					}
					break;
			}
		}
		internal override void RenderDataPoint( SceneGL scene )
		{
			switch( this.m_CandleStyle )
			{
				case CandleStyle.Bar:
					this.RenderCandle( scene );
					break;
				case CandleStyle.Stick:
					this.RenderStick( scene );
					break;
			}
		}
		internal override void RenderDataPoint2D( SceneGDI scene, RenderPass rp )
		{
			Graphics2D.Shapes.ChartRectangle rectangle = scene.Rectangle;
			Graphics2D.Shapes.Line line = scene.Line;
			StockDataPoint dp = m_CurDataPoint as StockDataPoint;
			if( this.m_bShowHighLow )
			{
				LineProperties lp = ( this.m_CandleStyle == CandleStyle.Bar ) ?
					this.m_HighLowLineProps : dp.m_LineProps;

				if( lp.CanRender() )
				{
					line.v1.X = line.v2.X = scene.ModelScaleX( dp.GetXCenter() );
					line.v1.Y = scene.ModelScaleY( dp.m_fLowY );
					line.v2.Y = scene.ModelScaleY( dp.m_fHighY );
					if( rp == RenderPass.GDIShadowFill )
						scene.Line.RenderShadow( lp );
					else
					{
						scene.ActivateLineProperties( lp, 0 );
						line.Render();
					}
				}
			}
			switch( this.m_CandleStyle )
			{
				case CandleStyle.Bar:
				{
					rectangle.m_Rect = scene.MapNormRectPoints( dp.m_fXBegin, 
						dp.m_fCloseY, dp.m_fXEnd, dp.m_fOpenY );

					if( rp != RenderPass.GDIShadowFill )
					{
						scene.ActivateFillEffect( dp.m_FillEffect );
						scene.ActivateLineProperties( dp.m_LineProps, 0 );
						rectangle.Render();
					}
					else
						rectangle.RenderShadow();
					break;
				}
				case CandleStyle.Stick:
				{
					if( dp.m_LineProps.CanRender() )
					{
						scene.ActivateLineProperties( dp.m_LineProps, 0 );
						line.v1.X = scene.ModelScaleX( dp.GetXCenter() );
						if( this.m_bShowOpen )
						{
							line.v2.X = scene.ModelScaleX( dp.m_fXBegin );
							line.v1.Y = line.v2.Y = scene.ModelScaleY( dp.m_fOpenY );
							if( rp == RenderPass.GDIShadowFill )
								line.RenderShadow( dp.m_LineProps );
							else
								line.Render();
                            
						}
						if( this.m_bShowClose )
						{
							line.v2.X = scene.ModelScaleX( dp.m_fXEnd );
							line.v1.Y = line.v2.Y = scene.ModelScaleY( dp.m_fCloseY );
							if( rp == RenderPass.GDIShadowFill )
								line.RenderShadow( dp.m_LineProps );
							else
								line.Render();
						}
					}
					break;
				}
			}
		}
		internal void RenderStick( SceneGL scene )
		{
			if( ( this.m_RenderPass == RenderPass.GLLinePass ) && this.m_CurDataPoint.m_LineProps.CanRender() )
			{
				StockDataPoint dp = m_CurDataPoint as StockDataPoint;
				float fx = dp.GetXCenter();
				float fz = dp.GetZCenter();
				GLLine line = scene.Line;
				scene.ActivateLineProperties( m_CurDataPoint.m_LineProps );
				if( this.m_bShowOpen )
				{
					line.v1.x = fx;
					line.v2.x = fx - this.m_fCandleWidth / 2.0f;
					line.v1.y = line.v2.y = dp.m_fOpenY;
					line.v1.z = line.v2.z = fz;
					line.RenderBorder();
				}
				if( this.m_bShowClose )
				{
					line.v1.x = fx;
					line.v2.x = fx + this.m_fCandleWidth / 2.0f;
					line.v1.y = line.v2.y = dp.m_fCloseY;
					line.v1.z = line.v2.z = fz;
					line.RenderBorder();
				}
				if( this.m_bShowHighLow )
				{
					line.v1.x = line.v2.x = fx;
					line.v1.z = line.v2.z = fz;
					line.v1.y = dp.m_fLowY;
					line.v2.y = dp.m_fHighY;
					line.RenderBorder();
				}
			}
		}
		internal protected string ReplaceUpDownLabels( int nIndex, string sFormat )
		{
			if( CommonFunctions.ToDouble( this.m_Values.GetValueForIndex( nIndex ) ) < CommonFunctions.ToDouble( this.m_CloseValues.GetValueForIndex( nIndex ) ) )
			{
				sFormat = sFormat.Replace( "<up_label>", this.m_sUpLabel );
				sFormat = sFormat.Replace( "<down_label>", "" );
			}
			else
			{
				sFormat = sFormat.Replace( "<up_label>", "" );
				sFormat = sFormat.Replace( "<down_label>", this.m_sDownLabel );
			}
			return sFormat;
		}
		internal override void SetDataSeries( DataSeriesCollection col )
		{
			base.SetDataSeries( col );
			foreach( DataSeries series in col )
			{
				if( series.m_DataSeriesMask == DataSeriesMask.HighValues )
					HighValues = series;
				else if( series.m_DataSeriesMask == DataSeriesMask.LowValues )
					LowValues = series;
				else if( series.m_DataSeriesMask == DataSeriesMask.CloseValues )
					CloseValues = series;
			}
		}

		/// <summary>
		/// By default, a candle is rendered with depth equal to 50% of the chart floor grid depth. You can override the default value here.
		/// </summary>
		[Category( "Options" ),
		Description( "Controls the candle depth in percents of the chart floor grid depth." ),
		DefaultValue( 50 )]
		public int CandleDepthPercent
		{
			get
			{
				return this.m_nCandleDepthPercent;
			}
			set
			{
				this.m_nCandleDepthPercent = value;
			}
		}
		/// <summary>
		/// Gets or sets the candle style for this series. (Bar or Stick)
		/// </summary>
		[Category( "Options" ),
		Description( "Controls the shape of the candle" ),
		DefaultValue( CandleStyle.Bar )]
		public CandleStyle CandleStyle
		{
			get
			{
				return this.m_CandleStyle;
			}
			set
			{
				this.m_CandleStyle = value;
			}
		}
		/// <summary>
		/// Gets or sets the width of this <see cref="Xceed.Chart.Core.StockSeries"/> 
		/// along the x axis.
		/// </summary>
		[Category( "Options" ),
		Description( "Controls the width of the candle in model units." ),
		DefaultValue( 2.5f )]
		public float CandleWidth
		{
			get
			{
				return this.m_fCandleWidth;
			}
			set
			{
				this.m_fCandleWidth = value;
			}
		}
		/// <summary>
		/// Gets or sets the Close values of this <see cref="Xceed.Chart.Core.StockSeries"/>
		/// </summary>
		[Category( "Data Series" ),
		Description( "Close values data series." )]
		public DataSeries CloseValues
		{
			get
			{
				return this.m_CloseValues;
			}
			set
			{
				DataSeries.ReplaceDataSeries( this.m_Parent, ref this.m_CloseValues, value );
				new ReflectorReplicator().UpdateBackpointers(
					this, this );
			}
		}
		/// <summary>
		/// Gets or sets the <see cref="Xceed.Chart.Standard.FillEffect"/> used to
		///  render the down values points.
		/// </summary>
		[Category( "Series Appearance" ),
		Description( "fill effect applied on the down Candles." )]
		public FillEffect DownFillEffect
		{
			get
			{
				return this.m_DownFillEffect;
			}
			set
			{
				this.m_DownFillEffect = value;
			}
		}
		/// <summary>
		/// Gets of sets the label of the down data points.
		/// </summary>
		[Category( "Options" ),
		Description( "Specified the label of the down data points." )]
		public string DownLabel
		{
			get
			{
				return this.m_sDownLabel;
			}
			set
			{
				this.m_sDownLabel = value;
			}
		}
		/// <summary>
		/// Gets or sets the <see cref="Xceed.Chart.Standard.LineProperties"/> used to
		///  render the down values points.
		/// </summary>
		[Category( "Series Appearance" ),
		Description( "line properties applied on the down Candle and Stick." )]
		public LineProperties DownLineProps
		{
			get
			{
				return this.m_DownLineProps;
			}
			set
			{
				this.m_DownLineProps = value;
			}
		}
		/// <summary>
		/// Gets or sets the <see cref="Xceed.Chart.Standard.LineProperties"/> used to render the 
		/// high to low lines.
		/// </summary>
		[Category( "Series Appearance" ),
		Description( "line properties applied on the high low line." )]
		public LineProperties HighLowLineProps
		{
			get
			{
				return this.m_HighLowLineProps;
			}
			set
			{
				this.m_HighLowLineProps = value;
			}
		}
		/// <summary>
		/// Gets or sets the High values of a <see cref="Xceed.Chart.Core.StockSeries"/>
		/// </summary>
		[Category( "Data Series" ),
		Description( "High values data series." )]
		public DataSeries HighValues
		{
			get
			{
				return this.m_HighValues;
			}
			set
			{
				DataSeries.ReplaceDataSeries( this.m_Parent, ref this.m_HighValues, value );
				new ReflectorReplicator().UpdateBackpointers(
					this, this );
			}
		}
		/// <summary>
		/// Gets or sets the Low values of a <see cref="Xceed.Chart.Core.StockSeries"/>
		/// </summary>
		[Category( "Data Series" ),
		Description( "Low values data series." )]
		public DataSeries LowValues
		{
			get
			{
				return this.m_LowValues;
			}
			set
			{
				DataSeries.ReplaceDataSeries( this.m_Parent, ref this.m_LowValues, value );
				new ReflectorReplicator().UpdateBackpointers(
					this, this );
			}
		}
		/// <summary>
		/// Gets or sets the Open values of a <see cref="Xceed.Chart.Core.StockSeries"/> 
		/// series style.
		/// </summary>
		[Category( "Data Series" ),
		Description( "Open values data series." )]
		public DataSeries OpenValues
		{
			get
			{
				return m_Values;
			}
			set
			{
				DataSeries.ReplaceDataSeries( this.m_Parent, ref this.m_Values, value );
				new ReflectorReplicator().UpdateBackpointers(
					this, this );
			}
		}
		/// <summary>
		/// Determines if the Close values are shown or not.
		/// </summary>
		[Category( "Options" ),
		Description( "Controls the visibility of the Close value." ),
		DefaultValue( true )]
		public bool ShowClose
		{
			get
			{
				return this.m_bShowClose;
			}
			set
			{
				this.m_bShowClose = value;
			}
		}
		/// <summary>
		/// Gets or sets the high & low values are connected by lines
		/// </summary>
		[Category( "Options" ),
		Description( "Controls the visibility of the line connecting High ans Low values." ),
		DefaultValue( true )]
		public bool ShowHighLow
		{
			get
			{
				return this.m_bShowHighLow;
			}
			set
			{
				this.m_bShowHighLow = value;
			}
		}
		/// <summary>
		/// Determines if the Open values are shown or not.
		/// </summary>
		[Category( "Options" ),
		Description( "Controls the visibility of the Open value." ),
		DefaultValue( true )]
		public bool ShowOpen
		{
			get
			{
				return this.m_bShowOpen;
			}
			set
			{
				this.m_bShowOpen = value;
			}
		}
		/// <summary>
		/// Gets or sets the <see cref="Xceed.Chart.Standard.FillEffect"/> used to
		///  render the up values points.
		/// </summary>
		[Category( "Series Appearance" ),
		Description( "fill effect applied on the up Candles." )]
		public FillEffect UpFillEffect
		{
			get
			{
				return this.m_UpFillEffect;
			}
			set
			{
				this.m_UpFillEffect = value;
			}
		}
		/// <summary>
		/// Gets of sets the label of the up data points.
		/// </summary>
		[Category( "Options" ),
		Description( "Specified the label of the up data points." )]
		public string UpLabel
		{
			get
			{
				return this.m_sUpLabel;
			}
			set
			{
				this.m_sUpLabel = value;
			}
		}
		/// <summary>
		/// Gets or sets the <see cref="Xceed.Chart.Standard.LineProperties"/> used to
		///  render the up values points.
		/// </summary>
		[Category( "Series Appearance" ),
		Description( "line properties applied on the up Candle and Stick." )]
		public LineProperties UpLineProps
		{
			get
			{
				return this.m_UpLineProps;
			}
			set
			{
				this.m_UpLineProps = value;
			}
		}
	}
}
