using System;
using System.Collections;
using System.ComponentModel;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	[Serializable()]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public abstract class Series: SeriesBase
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Series()
		{
			m_arrVerticalAxes   =  new TypedArrayList( "Vertical Axes" , typeof( Int32 ) );
			m_arrVerticalAxes.Add( 0 );
			m_arrHorizontalAxes =  new TypedArrayList( "Horizontal Axes" , typeof( Int32 ) );
			m_arrHorizontalAxes.Add( 2 );
			m_Labels = new DataSeries( DataSeriesType.String , "Label" , DataSeriesMask.Labels );
			m_Values = new DataSeries( DataSeriesType.Double , "Value" , DataSeriesMask.Values );
			m_TotalValueFormat = new ValueFormatting();
			m_TotalValueFormat.Format = ValueFormat.Standard;
			m_PercentValueFormat = new ValueFormatting();
			m_PercentValueFormat.Format = ValueFormat.Percent;
			m_CumulativeValueFormat = new ValueFormatting();
			m_CumulativeValueFormat.Format = ValueFormat.Standard;
			m_IndexValueFormat = new ValueFormatting();
			m_IndexValueFormat.Format = ValueFormat.Standard;
			m_Interactivity = new SeriesInteractivity();
			m_Appearance = new Appearance();
			m_DataLabels = new DataLabels();
			m_Markers = new Markers();
			m_DataLabels.m_sFormat = "<value> <label>";
			m_Legend.m_sFormat = "<value> <label>";
		}

		private struct DataPointRenderInfo
		{
			internal bool m_bRenderDataPoint;
			internal bool m_bRenderMarker;
			internal bool m_bRenderLabelArrow;
		}

		#region Properties
		[Category("Attributes"), Description("Controls the appearance of the data points.")]
		public Appearance Appearance
		{
			get{ return m_Appearance; }
			set
			{
				m_Appearance = value;
				m_Appearance.UpdateBackpointers( this );
			}
		}

		[Category("Formatting"),Description("Controls the cumulative value format")]
		public ValueFormatting CumulativeValueFormat
		{
			get{ return m_CumulativeValueFormat; }
			set{ m_CumulativeValueFormat = value; }
		}

		[Category("Attributes"), Description("Controls the appearance of the data points labels.")]
		public DataLabels DataLabels
		{
			get{ return m_DataLabels; }
			set
			{
				m_DataLabels = value;
				m_DataLabels.UpdateBackpointers( this );
			}
		}

		[Category("Formatting"),Description("Controls the index value format")]
		public ValueFormatting IndexValueFormatting
		{
			get{ return m_IndexValueFormat; }
			set{ m_IndexValueFormat = value; }
		}

		[Category("Attributes"), Description("Controls the interactivity of the data points.")]
		public SeriesInteractivity Interactivity
		{
			get{ return m_Interactivity; }
			set
			{
				m_Interactivity = value;
				m_Interactivity.UpdateBackpointers( this );
			}
		}

		[Category("Data Series"),Description("Labels Data Series")]
		public DataSeries Labels
		{
			get{ return m_Labels; }
			set
			{
				Xceed.Chart.Core.DataSeries.ReplaceDataSeries( this , ref m_Labels , value );
				// Some DataSeries might not be managed by the Series.
				ReflectorReplicator reflectorReplicator = new  ReflectorReplicator() ;
				reflectorReplicator.UpdateBackpointers( ( object ) this , this ) ;
			}
		}

		[Category("Attributes"),Description("Controls the appearance of the data points markers.")]
		public Markers Markers
		{
			get{ return m_Markers; }
			set
			{
				m_Markers = value;
				m_Markers.UpdateBackpointers( this );
			}
		}

		[Category("Formatting"),Description("Controls the percent value format")]
		public ValueFormatting PercentValueFormatting
		{
			get{ return m_PercentValueFormat; }
			set{ m_PercentValueFormat = value; }
		}

		[Category("Formatting"),Description("Controls the total value format")]
		public ValueFormatting TotalValueFormatting
		{
			get{ return m_TotalValueFormat; }
			set{ m_TotalValueFormat = value; }
		}

		[Category("Data Series"),Description("Values Data Series")]
		public DataSeries Values
		{
			get{ return m_Values; }
			set
			{
				Xceed.Chart.Core.DataSeries.ReplaceDataSeries( this , ref m_Values , value );
				// Some DataSeries might not be managed by the Series.
				ReflectorReplicator reflectorReplicator = new  ReflectorReplicator() ;
				reflectorReplicator.UpdateBackpointers( ( object ) this , this ) ;
			}
		}
		#endregion

		public void Add( double dValue )
		{
			m_Values.Add( dValue );
		}

		public void Add( double dValue , string sLabel )
		{
			m_Values.Add( dValue );
			m_Labels.Add( sLabel );
		}

		public void Add( double dValue , string sLabel , Xceed.Chart.Standard.FillEffect fe )
		{
			m_Values.Add( dValue );
			m_Labels.Add( sLabel );
			if (fe != null )
				m_Appearance.FillEffects.Add( fe );
		}

		public void Add( double dValue , string sLabel , FillEffect fe , LineProperties lp )
		{
			m_Values.Add( dValue );
			m_Labels.Add( sLabel );
			if (fe != null )
				m_Appearance.FillEffects.Add( fe );
			if (lp != null )
				m_Appearance.LineProperties.Add( lp );
		}

		internal virtual bool BeforeRender( SceneGL scene )
		{
			CalculateTotal();
			return true;
		}

		// Compute the total of all values.
		private void CalculateTotal()
		{
			if( m_Values.Count != 0 )
			{
				DataSeriesSubset subset = new DataSeriesSubset();
				subset.AddRange( 0 , m_Values.Count - 1 );
				m_dTotal = m_Values.Evaluate( "SUM" , subset );
			}
			else
				m_dTotal = 0.0;
		}

		internal virtual bool BeforeRender2D( SceneGDI scene )
		{
			CalculateTotal();
			return true;
		}

		private bool MustCalculateDataPoint( SceneGL scene , ref DataPointRenderInfo d )
		{
			switch( m_RenderPass )
			{
				case RenderPass.Fill:
				case RenderPass.Transparency:
					d.m_bRenderDataPoint = m_CurDataPoint.CanRenderPolygons( scene );
					d.m_bRenderMarker = m_Markers.m_bVisible && scene.CanRenderFE( m_Markers.m_FillEffect );
					d.m_bRenderLabelArrow = false;
					break;

				case RenderPass.Lines:
					d.m_bRenderDataPoint = m_CurDataPoint.CanRenderLines();
					d.m_bRenderMarker = m_Markers.m_bVisible && m_Markers.m_Border.CanRender();
					d.m_bRenderLabelArrow = CanDrawDataLabelArrow( m_CurDataPoint );
					break;
			}

			return d.m_bRenderDataPoint || d.m_bRenderMarker || d.m_bRenderLabelArrow;
		}

		protected bool MustRenderDataPoint2D()
		{
			if( !m_CurDataPoint.m_bIsEmptyDP )
				return true;

			switch( m_EDPAppearance.m_Mode )
			{
				case EmptyDataPointsAppearanceMode.DifferentAppearance:
				case EmptyDataPointsAppearanceMode.Normal:
					return true;
				case EmptyDataPointsAppearanceMode.Marker:
					return false;
				default:
					return false;
			}
		}

		protected bool MustRenderSegment2D()
		{
			return
				!m_NextDataPoint.m_bIsEmptyDP &&
				!m_CurDataPoint.m_bIsEmptyDP ||
				m_EDPAppearance.m_Mode != EmptyDataPointsAppearanceMode.Marker;
		}

		internal override bool CanProduceFormattedString( int nIndex , string sFormatString )
		{
			if( sFormatString == null )
				return false;

			if( sFormatString.Length == 0 )
				return false;

			string str = nIndex < m_Labels.Count ? ( string ) m_Labels[ nIndex ] : "";
			sFormatString = sFormatString.Replace( "<label>" , str ); 
			return sFormatString.Length > 0;
		} 

		internal override int GetCategoriesCount()
		{
			return m_Values.Count;
		}

		public override DataSeriesCollection GetDataSeries( DataSeriesMask included , 
			DataSeriesMask excluded,
			bool forceAlign )
		{
			DataSeriesCollection dataSeriesCollection = new DataSeriesCollection();
			if( IsDataSeriesIncluded( included , excluded , DataSeriesMask.Values ) )
				dataSeriesCollection.Add( Values );
			if( IsDataSeriesIncluded( included , excluded , DataSeriesMask.Labels ) )
				dataSeriesCollection.Add( Labels );
			if( IsDataSeriesIncluded( included , excluded , DataSeriesMask.FillEffects ) )
				dataSeriesCollection.Add( m_Appearance.FillEffects );
			if( IsDataSeriesIncluded( included , excluded , DataSeriesMask.LineProperties ) )
				dataSeriesCollection.Add( m_Appearance.LineProperties );
			if( IsDataSeriesIncluded( included , excluded , DataSeriesMask.Tooltips ) )
				dataSeriesCollection.Add( m_Interactivity.Tooltips );
			if( IsDataSeriesIncluded( included , excluded , DataSeriesMask.Cursors ) )
				dataSeriesCollection.Add( m_Interactivity.Cursors );
			if( IsDataSeriesIncluded( included , excluded , DataSeriesMask.OpenInNewWindow ) )
				dataSeriesCollection.Add( m_Interactivity.OpenInNewWindow );
			if( IsDataSeriesIncluded( included , excluded , DataSeriesMask.URLs ) )
				dataSeriesCollection.Add( m_Interactivity.URLs );
			if(!dataSeriesCollection.IsAligned())
			{
				if(forceAlign)
					dataSeriesCollection.Align();
			}
			return dataSeriesCollection;
		}

		internal override string GetFormattedString( int index , string sFormatString )
		{
			if( sFormatString == null )
				return "";

			string sResult = sFormatString;

			// 1) replace "<value>"
			this.ReplaceFormatCommandSeries( "<value>" , m_Values , index , ref sResult );

			// 2) replace "<label>"
			this.ReplaceFormatCommandSeries( "<label>" , m_Labels , index , ref sResult );
			
			// 3) replace "<index>"
			this.ReplaceFormatCommandValue( "<index>" , index , m_IndexValueFormat , ref sResult );

			// 4) replace "<total>"
			if( sResult.IndexOf( "<total>" ) != -1 )
				this.ReplaceFormatCommandValue( "<total>" , m_dTotal , m_TotalValueFormat , ref sResult );

			// 5) replace "<percent>"
			if( sResult.IndexOf( "<percent>" ) != -1 )
			{
				double dPercent = ( m_dTotal != 0 ) ? CommonFunctions.ToDouble( m_Values.GetValueForIndex( index ) ) / m_dTotal : 0;
				this.ReplaceFormatCommandValue( "<percent>" , dPercent , m_PercentValueFormat , ref sResult );
			}

			// 6) replace "<cumulative>"
			if( sResult.IndexOf( "<cumulative>" ) != -1 )
			{
				double dCumul = 0.0;
				double dCurrent = CommonFunctions.ToDouble(  m_Values.GetValueForIndex( index ) );
				for( int i = 0 ; i <= index ; i++ )
				{
					if( dCurrent > 0.0 )
					{
						if( CommonFunctions.ToDouble(  m_Values.GetValueForIndex( i ) ) > 0.0 )
							dCumul += CommonFunctions.ToDouble(  m_Values.GetValueForIndex( i ) );
					}
					else if( CommonFunctions.ToDouble(  m_Values.GetValueForIndex( i ) ) < 0.0 )
						dCumul += CommonFunctions.ToDouble(  m_Values.GetValueForIndex( i ) );
				}
				this.ReplaceFormatCommandValue( "<cumulative>" , dCumul , m_CumulativeValueFormat , ref sResult );
			}

			return sResult;
		}

		internal override object GetMaxValue( DimensionType DimType , int nAxisId )
		{
			switch( DimType )
			{
				case DimensionType.XDimension:
					return GetCategoriesCount() - 1;
				case DimensionType.YDimension:
					return m_Values.GetMaxValueDbl();
				case DimensionType.ZDimension:
					return GetSeriesIndex() + GetSeriesSpan() - 1;
				default:
					return 0;
			}
		}

		internal override object GetMinValue( DimensionType DimType , int nAxisId )
		{
			object result = DBNull.Value;
			switch( DimType )
			{
				case DimensionType.XDimension:
					return 0;
				case DimensionType.YDimension:
					return m_Values.GetMinValueDbl();
				case DimensionType.ZDimension:
					return GetSeriesIndex();
				default:
					return result;
			}
		}

		internal override void PopulateLegendDataPoints()
		{
			int nDPCount = GetCategoriesCount();

			for( int i = 0 ; i < nDPCount ; i++ )
			{
				// we passe by index because some data point may not be used.
				// (null in DataSeries)
				m_CurDataPoint.m_nIndex = i;

				// If the data is not used, pass to the nPassNext one.
				if( !m_CurDataPoint.CanProduceValidValues() )
					continue;

				// The DataPoint must know if it is an empty data point.
				m_CurDataPoint.CheckForEmptyDP();
	
				// Depending on the empty data points appearance mode
				// add the legend data points.
				if( m_CurDataPoint.m_bIsEmptyDP && m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker )
					PopulateLegendWithEmptyDataPoint();
				else
					PopulateLegendWithRegularDataPoint();
			}
		}

		internal virtual void PopulateLegendWithEmptyDataPoint()
		{
			// Set the legend properties to match the series properties.
			LegendMarkShape lms = GetLegendMarkShape();

			LegendDataItem ldt = null;

			// Create a new legend item
			ldt = new LegendDataItem( GetShapeFromPointStyle( this.EmptyDataPointsAppearance.Markers.Style ) );
			ldt.m_MarkFillEffect = this.EmptyDataPointsAppearance.Markers.FillEffect;
			ldt.m_MarkLineProps = this.EmptyDataPointsAppearance.Markers.Border;
			ldt.m_LineProps.Width = 0;
			ldt.Text = GetFormattedString( m_CurDataPoint.m_nIndex , this.Legend.m_sFormat );

			ldt.Interactivity.Tooltip = ldt.Text;

			// Add the new legend item to the data.
			m_Chart.m_Legend.Data.Items.AddEx( ldt );
		}

		internal virtual void PopulateLegendWithRegularDataPoint()
		{
			LegendMarkShape lms = GetLegendMarkShape();

			// Set the legend properties to match the series properties.
			LegendDataItem ldt = new LegendDataItem( lms );

			// Set the LegendShape to match
			bool bMarkers = m_Markers.m_bVisible;

			// Only calculate appearance when required.
			if( bMarkers == false || HasLegendLine() )
			{
				// Calculate the appearance
				m_CurDataPoint.CalculateForAppearance();
				m_CurDataPoint.DetermineAppearance();
			}
			
			// Set the line properties to match
			GetLegendLineInfo( out ldt.m_LineProps );

			if( lms != LegendMarkShape.None )
			{
				if( bMarkers )
				{
					ldt.m_MarkLineProps = m_Markers.Border;
					ldt.m_MarkFillEffect = m_Markers.FillEffect;
				}
				else
				{
					ldt.m_MarkLineProps = m_CurDataPoint.m_LineProps;
					ldt.m_MarkFillEffect = m_CurDataPoint.m_FillEffect;
				}
			}

			// Set the string that the legend item maps to
			ldt.Text = GetFormattedString(  m_CurDataPoint.m_nIndex , this.Legend.m_sFormat );
			// Set the tooltip for the legend item
			ldt.Interactivity.Tooltip = ldt.Text;
			
			// Add the legend item to the actual legend data.
			m_Chart.m_Legend.Data.Items.AddEx( ldt );
		}

		internal override void Render( SceneGL scene , RenderPass rp )
		{
			// Only render the DataPoint (Non Area), Markers and Labels.
			RenderDataPoints( scene , rp );
		}

		internal override void Render2D( SceneGDI scene , RenderPass rp )
		{
			// Only render the DataPoint (Non Area), Markers and Labels.
			RenderDataPoints2D( scene , rp );
		}

		// Subclasses implement this
		internal virtual void RenderDataPoint( SceneGL scene )
		{
		}

		internal virtual void RenderDataPoint2D( SceneGDI scene , RenderPass rp )
		{
		}

		internal void RenderDataPoints( SceneGL scene , RenderPass rp )
		{
			m_nCategoriesCount = GetCategoriesCount();
			if( m_nCategoriesCount > 0 )
			{
				m_RenderPass = rp;
				if( BeforeRender( scene ) )	// Allows the series to prepare for rendering
				{
					// Render of the Data Points and their corresponding decorations.
					DataPointRenderInfo info = new DataPointRenderInfo();
					int iStart = 0;

					// Compute the render step.
					int iStep = 1;
					int iEnd = m_nCategoriesCount;

					for( int i=iStart; i!=iEnd; i+=iStep )
					{
						// We Pass by the Index, because not all Series Have as many DataPoints as they have
						// Values, (ie: DataSeriesSeries,BarSeries), as they can produce fewer DataPoints. (Values can be null)
						m_CurDataPoint.m_nIndex = i;
					
						// In Certain cases, DataSeries may have incomplete data, (some of the
						// Values may be undefined, or Labels might be undefined. (See above)).
						// If this is the case then these DataPoints are just not rendered.
						// The DataPoints must first be calculated so as for the collection to
						// be able to know whether or not it has complete data.
						if( !m_CurDataPoint.CanProduceValidValues() )
							continue;

						// we only need to do this once per DataPoint since this is the
						// last Render() method being called for a given Pass.

						// Tell the DataPoint whether or not it is an 'Empty DataPoint'
						m_CurDataPoint.CheckForEmptyDP();

						if( m_CurDataPoint.m_bIsEmptyDP  && m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker )
						{
							Markers marker = m_EDPAppearance.m_Markers;

							if( ( rp != RenderPass.Lines && scene.CanRenderFE( marker.m_FillEffect ) ) ||
								( rp == RenderPass.Lines && marker.m_Border.CanRender() ) )
							{
								scene.SetEventSink( m_Interactivity , i );
								m_CurDataPoint.Calculate();

								RenderMarker( scene , m_CurDataPoint , marker );
							}
						}
						// else the DataPoint is just not rendered
						else
						{
							// We always need to determine appearance for Datapoints.
							m_CurDataPoint.CalculateForAppearance();
							m_CurDataPoint.DetermineAppearance();

							// Find out what we need to draw to this point
							if( MustCalculateDataPoint( scene , ref info ) )
							{
								scene.SetEventSink( m_Interactivity , i );
								m_CurDataPoint.Calculate();

								if( info.m_bRenderDataPoint )
									RenderDataPoint( scene );
								if( info.m_bRenderMarker )
									RenderMarker( scene , m_CurDataPoint , m_Markers );
								if( info.m_bRenderLabelArrow )
									RenderDataLabelArrow( scene , m_CurDataPoint );
							}
						}
					} // for
				}
			}
		}

		internal void RenderDataPoints2D( SceneGDI scene , RenderPass rp )
		{
			m_nCategoriesCount = GetCategoriesCount();
			if( m_nCategoriesCount > 0 )
			{
				m_RenderPass = rp;
				if( BeforeRender2D( scene ) )
				{
					int iStart = 0;
					int iEnd = m_nCategoriesCount;
					int iStep = 1;

					for( int i = iStart; i != iEnd; i+= iStep )
					{
						m_CurDataPoint.m_nIndex = i;

						// In Certain cases, DataSeries may have incomplete data, (some of the
						// Values may be undefined, or Labels might be undefined. (See above)).
						// If this is the case then these DataPoints are just not rendered.
						// The DataPoints must first be calculated so as for the collection to
						// be able to know whether or not it has complete data.
						if( !m_CurDataPoint.CanProduceValidValues() )
							continue;

						// Tell the DataPoint whether or not it is an 'Empty DataPoint'
						m_CurDataPoint.CheckForEmptyDP();

						if( MustRenderDataPoint2D() )
						{
							m_CurDataPoint.Calculate();
							m_CurDataPoint.DetermineAppearance();

							scene.SetEventSink( m_Interactivity , i );

							if( rp != RenderPass.Transparency && CanDrawDataLabelArrow( m_CurDataPoint ) )
								RenderDataLabelArrow2D( scene , m_CurDataPoint );
							RenderDataPoint2D( scene , rp );
						}
					} // end for
				}
			}
		}

		internal void RenderDataPointsAndSegments( SceneGL scene , RenderPass rp )
		{
			m_nCategoriesCount = GetCategoriesCount();
			if( m_nCategoriesCount > 0 )
			{
				m_RenderPass = rp;
				if( BeforeRender( scene ) )	// Allows the series to prepare for rendering
				{
					bool bCurCalculated = false;
					bool bNextCalculated = false;
					DataPoint temp = null;
					DataPointRenderInfo dpRenderInfo = new DataPointRenderInfo();
					
					// we pass by the index and not by the object because not all Series have as many
					// DataPoints as they have values. (DataPointsSeries, BarSeries not stacked).
					// if we passed by the object we would not know which Index of the DataPoint it had,
					// and so we would not know which interactivity DataSeries to use.

					// start with cur.
					m_CurDataPoint.m_nIndex = 0;
					m_bValidCurDataPoint = m_CurDataPoint.CanProduceValidValues();
					m_bValidPrevDataPoint = false;

					for( int i=0; i < m_nCategoriesCount ; i++ )
					{
						m_NextDataPoint.m_nIndex = ( i + 1 ) % m_nCategoriesCount;
						m_bValidNextDataPoint = m_NextDataPoint.CanProduceValidValues();
						bNextCalculated = false;

						if ( m_bValidCurDataPoint ) 
						{
							// we must tell the DataPoints whether or not they are empty DataPoints.
							// this must be done either here, or when we first need to know for a DataPoint,
							// here seems more efficient, and leads to less code as the series does not have to do it.
							m_CurDataPoint.CheckForEmptyDP();
							m_NextDataPoint.CheckForEmptyDP();

							bool bCurIsEmptyDataPointToRender = m_CurDataPoint.m_bIsEmptyDP && m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker;
							
							bool bVerify = ( m_bValidNextDataPoint && ( ( m_CurDataPoint.m_bIsEmptyDP == false && m_NextDataPoint.m_bIsEmptyDP == false ) || m_EDPAppearance.m_Mode != EmptyDataPointsAppearanceMode.Marker ) );


							if( bVerify || !bCurIsEmptyDataPointToRender )
							{
								// We always need to determine appearance for Datapoints.
								m_CurDataPoint.CalculateForAppearance();
								m_CurDataPoint.DetermineAppearance();
							}

							// register the index for the event source
							scene.SetEventSink( m_Interactivity , i );

							// if Both DataPoints will be rendered, we must find if the segment is to have it's own APPEARANCE
							// and then we must calculate both DataPoints.
							if( bVerify )
							{
								m_NextDataPoint.CalculateForAppearance();
								m_NextDataPoint.DetermineAppearance();
							    m_Segment.DetermineAppearance( m_CurDataPoint , m_NextDataPoint );

								// If the Segment has its own appearance, desides if the RenderMode() allows it to be rendered.
								if( m_Segment.CanRender( scene , rp ) )
								{
									if( !bCurCalculated )
									{
										m_CurDataPoint.Calculate();
										bCurCalculated = true;
									}

									m_NextDataPoint.Calculate();
									bNextCalculated = true;

									if( m_NextDataPoint.m_nIndex == 0 )
									{
										// if cur.Index = count.Last , then we have passed the end of the series,
										// we must now close the loop and render the segment from the last data data point, (cur) , 
										// to the first valid data point. (0).
										RenderLoopSegment( scene );
									}
									else
									{
										// just a normal segment between Cur and Next DataPoints.
										RenderSegment( scene );
									}
								}
							}

							// Could be different than NotEmptyMode
							if( bCurIsEmptyDataPointToRender )
							{
								Markers marker = m_EDPAppearance.m_Markers;

								if( ( rp != RenderPass.Lines && scene.CanRenderFE( marker.m_FillEffect ) ) ||
									( rp == RenderPass.Lines && marker.m_Border.CanRender() ) )
								{
									if( !bCurCalculated ) 
									{
										m_CurDataPoint.Calculate();
										bCurCalculated = true;
									}

									RenderMarker( scene , m_CurDataPoint , marker );
								}
							}
							else if( MustCalculateDataPoint( scene , ref dpRenderInfo ) )
							{
								if( !bCurCalculated ) 
								{
									m_CurDataPoint.Calculate();
									bCurCalculated = true;
								}
								if( dpRenderInfo.m_bRenderDataPoint )
									RenderDataPoint( scene );
								if( dpRenderInfo.m_bRenderMarker )
									RenderMarker( scene , m_CurDataPoint , m_Markers );
								if( dpRenderInfo.m_bRenderLabelArrow )
									RenderDataLabelArrow( scene , m_CurDataPoint );
							}
						}

						// swap the DataPoints around , so as ( next -> cur, cur -> prev, prev -> next )
						temp = m_PrevDataPoint;
						m_PrevDataPoint = m_CurDataPoint;
						m_CurDataPoint = m_NextDataPoint;
						m_NextDataPoint = temp;

						// flag which apply to respective DataPoints.
						m_bValidPrevDataPoint = m_bValidCurDataPoint;
						m_bValidCurDataPoint = m_bValidNextDataPoint;

						// flags will apply respectively to the DataPoints above.
						bCurCalculated = bNextCalculated;

					} // for
				}
			}
		}

		internal void RenderDataPointsAndSegments2D( SceneGDI scene , RenderPass rp )
		{
			m_nCategoriesCount = GetCategoriesCount();
			if( m_nCategoriesCount > 0 )
			{
				m_RenderPass = rp;
				if( BeforeRender2D( scene ) )	// Allows the series to prepare for rendering
				{
					bool bCurCalculated = false;
					bool bNextCalculated = false;
					DataPoint temp = null;

					// start with cur.
					m_CurDataPoint.m_nIndex = 0;
					m_bValidCurDataPoint = m_CurDataPoint.CanProduceValidValues();
					m_bValidPrevDataPoint = false;

					for( int i = 0 ; i < m_nCategoriesCount ; i++ )
					{
						m_NextDataPoint.m_nIndex = ( i + 1 ) % ( m_nCategoriesCount );
						m_bValidNextDataPoint = m_NextDataPoint.CanProduceValidValues();
						bNextCalculated = false;

						if ( m_bValidCurDataPoint ) 
						{
							// register the index for the event source
							scene.SetEventSink( m_Interactivity , i );

							// Tell the DataPoint whether or not it is an 'Empty DataPoint'
							m_CurDataPoint.CheckForEmptyDP();
							m_NextDataPoint.CheckForEmptyDP();


							if( m_bValidNextDataPoint && MustRenderSegment2D() )
							{
								if( !bCurCalculated ) 
								{
									m_CurDataPoint.Calculate();
									m_CurDataPoint.DetermineAppearance();
									bCurCalculated = true;
								}

								m_NextDataPoint.Calculate();
								m_NextDataPoint.DetermineAppearance();
								bNextCalculated = true;

								m_Segment.DetermineAppearance( m_CurDataPoint , m_NextDataPoint );
								if( m_NextDataPoint.m_nIndex == 0 )
								{
									// if cur.Index = count.Last , then we have passed the end of the series,
									// we must now close the loop and render the segment from the last data data point, (cur) , 
									// to the first valid data point. (0).
									RenderLoopSegment2D( scene , rp ); 
								}
								else
								{
									// just a normal segment between Cur and Next DataPoints.
									RenderSegment2D( scene , rp );
								}
							}

							if( MustRenderDataPoint2D() )
							{
								if( !bCurCalculated ) 
								{
									m_CurDataPoint.Calculate();
									m_CurDataPoint.DetermineAppearance();
									bCurCalculated = true;
								}
								if( rp != RenderPass.Transparency && CanDrawDataLabelArrow( m_CurDataPoint ) )
									RenderDataLabelArrow2D( scene , m_CurDataPoint );
								RenderDataPoint2D( scene , rp );
							}
						}

						// swap the DataPoints around , so as ( next -> cur, cur -> prev, prev -> next )
						temp = m_PrevDataPoint;
						m_PrevDataPoint = m_CurDataPoint;
						m_CurDataPoint = m_NextDataPoint;
						m_NextDataPoint = temp;

						// flag which apply to respective DataPoints.
						m_bValidPrevDataPoint = m_bValidCurDataPoint;
						m_bValidCurDataPoint = m_bValidNextDataPoint;

						// flags will apply respectively to the DataPoints above.
						bCurCalculated = bNextCalculated;
					}
				} // if( BeforeRender2D( scene ) )
			}
		}

		internal void RenderDataPointsSorted2D( SceneGDI scene , RenderPass rp )
		{
			m_nCategoriesCount = GetCategoriesCount();
			if( m_nCategoriesCount > 0 )
			{
				m_RenderPass = rp;
				if( BeforeRender2D( scene ) )
				{
					// must sort the data points with respect to z-order.
					int [] arrIndex = new int[ m_nCategoriesCount ];

					// Get a list of indice corresponding to the data
					for( int i = 0; i < m_nCategoriesCount; i++ )
						arrIndex[ i ] = i;

					// Sort the data in order
					Array.Sort( arrIndex , ( IComparer ) this );

					// Draw each of the items going from 0 to m_nCategoriesCount 
					for( int i = 0; i < m_nCategoriesCount; i++ )
					{
						m_CurDataPoint.m_nIndex = arrIndex[ i ];

						// In Certain cases, DataSeries may have incomplete data, (some of the
						// Values may be undefined, or Labels might be undefined. (See above)).
						// If this is the case then these DataPoints are just not rendered.
						// The DataPoints must first be calculated so as for the collection to
						// be able to know whether or not it has complete data.
						if( !m_CurDataPoint.CanProduceValidValues() )
						{
							// just leave the unprocessed ones.
							continue;
						}

						// Tell the DataPoint whether or not it is an 'Empty DataPoint'
						m_CurDataPoint.CheckForEmptyDP();

						if( MustRenderDataPoint2D() )
						{
							m_CurDataPoint.Calculate();
							m_CurDataPoint.DetermineAppearance();

							scene.SetEventSink( m_Interactivity , m_CurDataPoint.m_nIndex );

							if( rp != RenderPass.Transparency && CanDrawDataLabelArrow( m_CurDataPoint ) )
								RenderDataLabelArrow2D( scene , m_CurDataPoint );
							RenderDataPoint2D( scene , rp );
						}
					} // for
				}
			}
		}

		internal virtual void RenderLoopSegment( SceneGL scene )
		{
			// Subclasses Implement this.
		}

		internal virtual void RenderLoopSegment2D( SceneGDI scene , RenderPass rp )
		{
		}

		internal override void RenderMarkers2D( SceneGDI scene , RenderPass rp )
		{
			int count = GetCategoriesCount();
			for( int i = 0 ; i < count ; i++ )
			{
				m_CurDataPoint.m_nIndex = i;

				if( !m_CurDataPoint.CanProduceValidValues() )
					continue;

				// Depending on the EmptyDataPointsAppearanceMode, the Marker appearance can change.
				if( m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker && m_CurDataPoint.IsEmptyDP() )
				{
					// The Marker Appearance is overwritten by the EmptyDataPointsAppearanceMode.
					scene.SetEventSink( m_Interactivity , i );     
					m_CurDataPoint.Calculate();

					RenderMarker2D( scene , m_CurDataPoint , m_EDPAppearance.m_Markers , rp );
				}
				// The Marker is only rendered if m_bVisible == true, 
				// because the Appearance was not calculated.
				else if( m_Markers.m_bVisible )
				{
					scene.SetEventSink( m_Interactivity , i );
					m_CurDataPoint.Calculate();

					RenderMarker2D( scene , m_CurDataPoint , m_Markers , rp );
				}
			}
		}

		internal virtual void RenderSegment( SceneGL scene )
		{
			// Subclasses Implement this.
		}

		internal virtual void RenderSegment2D( SceneGDI scene , RenderPass rp )
		{
		}

		internal override void RenderShadows2D( SceneGDI scene )
		{
			if( m_Shadow.m_nType != ShadowType.NoShadow )
			{
				scene.ActivateShadow( m_Shadow );
				scene.ActivateShadowPen( m_Shadow );
				Render2D( scene , RenderPass.Transparency );
				RenderMarkers2D( scene , RenderPass.Transparency );
				scene.ActivateShadow( null );
			}
		}

		internal override void RenderTexts( SceneGL scene )
		{
			int nCount = GetCategoriesCount();

			for( int i = 0 ; i < nCount ; i++ )
			{
				m_CurDataPoint.m_nIndex = i;

				if( !m_CurDataPoint.CanProduceValidValues() )
					continue;

				if( m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker && m_CurDataPoint.IsEmptyDP() )
				{
					// if we don't draw it, we can't see EmptyValue Text.
				}
				else
				{
					scene.SetEventSink( m_Interactivity , i );     
					RenderDataLabel( scene , m_CurDataPoint );
				}
			}
		}

		internal override void RenderTexts2D( SceneGDI scene )
		{
			int nCount = GetCategoriesCount();

			for( int i = 0; i < nCount; i++ )
			{
				m_CurDataPoint.m_nIndex = i;

				if( !m_CurDataPoint.CanProduceValidValues() )
					continue;

				if( m_EDPAppearance.m_Mode == EmptyDataPointsAppearanceMode.Marker && m_CurDataPoint.IsEmptyDP() )
				{
					// if we don't draw it, we can't see EmptyValue Text.
				}
				else
				{
					scene.SetEventSink( m_Interactivity , i );
					RenderDataLabel2D( scene , m_CurDataPoint );
				}
			}
		}

		internal override void SetDataSeries( DataSeriesCollection col )
		{
			foreach( DataSeries ds in col )
			{
				if( ds.m_DataSeriesMask == DataSeriesMask.Values )
					this.Values = ds;
				else if( ds.m_DataSeriesMask == DataSeriesMask.Labels )
					this.Labels = ds;
				else if( ds.m_DataSeriesMask == DataSeriesMask.FillEffects )
					this.Appearance.FillEffects = ds;
				else if( ds.m_DataSeriesMask == DataSeriesMask.LineProperties )
					this.Appearance.LineProperties = ds;
				else if( ds.m_DataSeriesMask == DataSeriesMask.Tooltips )
					this.Interactivity.Tooltips = ds;
				else if( ds.m_DataSeriesMask == DataSeriesMask.Cursors )
					this.Interactivity.Cursors = ds;
				else if( ds.m_DataSeriesMask == DataSeriesMask.OpenInNewWindow )
					this.Interactivity.OpenInNewWindow = ds;
				else if( ds.m_DataSeriesMask == DataSeriesMask.URLs )
					this.Interactivity.URLs = ds;
			}
		}

		
		[NonSerialized()]
		protected bool m_bValidCurDataPoint;
		[NonSerialized()]
		protected bool m_bValidNextDataPoint;
		[NonSerialized()]
		protected bool m_bValidPrevDataPoint;

		// Value Formats
		internal ValueFormatting m_CumulativeValueFormat;

		// Current datapoint we are rendering
		[NonSerialized()]
		[ChildField]
		internal DataPoint m_CurDataPoint;

		// total of all values.
		[NonSerialized()]
		internal double m_dTotal;
		// Value Formats
		internal ValueFormatting m_IndexValueFormat;
		// DataSeries for labels displayed by Legend, DataPoints and ChartLabels.
		internal DataSeries m_Labels;
		// Number of categories in this series.
		[NonSerialized()]
		internal int m_nCategoriesCount;

		// next DataPoint in series.
		[NonSerialized()]
		[ChildField]
		internal DataPoint	m_NextDataPoint;

		// Value Formats
		internal ValueFormatting m_PercentValueFormat;

		// previous DataPoint in series.
		[NonSerialized()]
		[ChildField]
		internal DataPoint m_PrevDataPoint;

		// Current Segment we are calculating
		[NonSerialized()]
		[ChildField]
		internal Segment m_Segment;

		// Value Formats
		internal ValueFormatting m_TotalValueFormat;
		// DataSeries for values
		internal DataSeries m_Values;
	}
}
