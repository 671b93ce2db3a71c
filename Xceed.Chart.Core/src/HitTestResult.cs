/*
 * Turns the description of one chart element found by a hit test into typed accessors. Each
 * property checks the element kind stored in the description. On a match it reads a position from
 * the description's index array and looks the object up in the control's or the chart's
 * collections; otherwise it returns null, or -1 for index properties. Which slot means what
 * depends on the kind: slot 0 holds the chart, label, legend or watermark index, slot 1 the axis,
 * wall, series or legend item, and slots 2 and 3 deeper positions.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	public class HitTestResult		
	{
		protected ChartControlBase m_ChartControlBase;
		/// <summary>
		/// Every property answers from this description; it is set once in the constructor and not
		/// changed here.
		/// </summary>
		protected ObjectDescription m_ObjectDescription;

		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Advanced )]
		public HitTestResult( ref ObjectDescription objectDescription, ChartControlBase chartControlBase )
		{
			m_ObjectDescription = objectDescription;
			m_ChartControlBase = chartControlBase;
		}

		public Xceed.Chart.Core.Axis Axis
		{
			get
			{
				switch ( m_ObjectDescription.m_nChartElement )
				{
					case ChartElement.Axis:
					case ChartElement.AxisStripe:
						// Slot 0 picks the chart through the Chart property and slot 1 picks the
						// axis in that chart's m_Axes. Stripe hits use the same two slots, so
						// AxisStripe can reuse this lookup.
						return (Axis) this.Chart.m_Axes[ m_ObjectDescription.m_arrIndices[1] ];
					default:
						return null;
				}
			}
		}

		public int AxisIndex
		{
			get
			{
				switch ( m_ObjectDescription.m_nChartElement )
				{
					case ChartElement.Axis:
					case ChartElement.AxisStripe:
						return m_ObjectDescription.m_arrIndices[1];
					default:
						return -1;
				}
			}
		}

		public AxisStripe AxisStripe
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.AxisStripe )
				{
					return null;
				}

				// Goes through Axis, so slots 0 and 1 must also name a valid chart and axis; slot
				// 2 then picks the stripe within that axis.
				return this.Axis.m_AxisStripes[ m_ObjectDescription.m_arrIndices[2] ];
			}
		}

		public int AxisStripeIndex
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.AxisStripe )
				{
					return -1;
				}

				return m_ObjectDescription.m_arrIndices[2];
			}
		}
		
		public Background Background
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.Background )
				{
					return null;
				}

				// No index is read, because the background is taken straight from the control.
				return m_ChartControlBase.m_Background;
			}
		}

        public Chart Chart
		{
			get
			{
				// These five kinds all sit inside one chart named by slot 0. Labels, legends,
				// watermarks and the background are held by the control itself, so they give null
				// here.
				switch( m_ObjectDescription.m_nChartElement )
				{
					case ChartElement.SeriesData:
					case ChartElement.Series:
					case ChartElement.Axis:
					case ChartElement.AxisStripe:
					case ChartElement.ChartWall:
                        return m_ChartControlBase.m_Charts[ m_ObjectDescription.m_arrIndices[0] ];
					default:
						return null;
				}
			}
		}

		public ChartElement ChartElement
		{
			get
			{
				return m_ObjectDescription.m_nChartElement;
			}
		}

		public int ChartIndex
		{
			get
			{
				switch( m_ObjectDescription.m_nChartElement )
				{
					case ChartElement.SeriesData:
					case ChartElement.Series:
					case ChartElement.Axis:
					case ChartElement.AxisStripe:
					case ChartElement.ChartWall:
						return m_ObjectDescription.m_arrIndices[0];
					default:
						return -1;
				}
			}
		}

		public ChartWall ChartWall
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.ChartWall )
				{
					return null;
				}

                // For example, indices {1, 2} resolve to wall 2 of chart 1.
                return (ChartWall)this.Chart.m_Walls[m_ObjectDescription.m_arrIndices[1]];
			}
		}

		public int ChartWallIndex
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.ChartWall )
				{
					return -1;
				}

				return m_ObjectDescription.m_arrIndices[1];
			}
		}

		public int DataPointIndex
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.SeriesData )
				{
					return -1;
				}
				// For a SeriesData hit, slot 0 is the chart, slot 1 the series and slot 2 the data
				// point.
				return m_ObjectDescription.m_arrIndices[2];
			}
		}

		public ChartLabel Label
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.Label )
				{
					return null;
				}

				return m_ChartControlBase.m_Labels[ m_ObjectDescription.m_arrIndices[0] ];
			}
		}

		public int LabelIndex
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.Label )
				{
					return -1;
				}

				return m_ObjectDescription.m_arrIndices[0];
			}
		}

		public Legend Legend
		{
			get
			{
				// A legend item is found inside its legend, so both kinds keep the legend index in
				// slot 0.
				if ( ( m_ObjectDescription.m_nChartElement != ChartElement.Legend ) && ( m_ObjectDescription.m_nChartElement != ChartElement.LegendDataItem ) )
				{
					return null;
				}

				return m_ChartControlBase.m_Legends[ m_ObjectDescription.m_arrIndices[0] ];
			}
		}

		public LegendDataItem LegendDataItem
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.LegendDataItem )
				{
					return null;
				}

				// Relies on Legend for slot 0, then uses slot 1 to pick an item from that legend's
				// data.
				return (LegendDataItem) this.Legend.Data.m_Items[ m_ObjectDescription.m_arrIndices[1] ];
			}
		}

		public int LegendDataItemIndex
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.LegendDataItem )
				{
					return -1;
				}

				return m_ObjectDescription.m_arrIndices[1];
			}
		}

		public int LegendIndex
		{
			get
			{
				if ( ( m_ObjectDescription.m_nChartElement != ChartElement.Legend ) && ( m_ObjectDescription.m_nChartElement != ChartElement.LegendDataItem ) )
				{
					return -1;
				}

				return m_ObjectDescription.m_arrIndices[0];
			}
		}

		public object Object
		{
			get
			{
				// Returned whatever the element kind is.
				return m_ObjectDescription.m_Object;
			}
		}

		public SeriesBase Series
		{
			get
			{
				if ( ( m_ObjectDescription.m_nChartElement != ChartElement.SeriesData )
					&& ( m_ObjectDescription.m_nChartElement != ChartElement.Series ) )
				{
					return null;
				}

				// The series is looked up in the chart from slot 0, so a series index alone is not
				// enough.
				return (SeriesBase) this.Chart.m_Series[ m_ObjectDescription.m_arrIndices[ 1 ] ];
			}
		}
		public int SeriesIndex
		{
			get
			{
				if ( ( m_ObjectDescription.m_nChartElement != ChartElement.SeriesData )
					&& ( m_ObjectDescription.m_nChartElement != ChartElement.Series ) )
				{
					return -1;
				}

				return m_ObjectDescription.m_arrIndices[1];
			}
		}

		public int SurfaceDataPointX
		{
			get
			{
				// Slots 2 and 3 are read as surface positions only for the Series kind. A
				// SeriesData hit uses slot 2 as a data point index instead.
				if ( m_ObjectDescription.m_nChartElement != ChartElement.Series )
				{
					return -1;
				}
				return m_ObjectDescription.m_arrIndices[2];
			}
		}

		public int SurfaceDataPointZ
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.Series )
				{
					return -1;
				}
				return m_ObjectDescription.m_arrIndices[3];
			}
		}

		public Watermark Watermark
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.Watermark )
				{
					return null;
				}

				// Watermarks, like labels, are control-level, so slot 0 indexes the control's
				// collection directly.
				return m_ChartControlBase.m_Watermarks[ m_ObjectDescription.m_arrIndices[0] ];
			}
		}

		public int WatermarkIndex
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.Watermark )
				{
					return -1;
				}

				return m_ObjectDescription.m_arrIndices[0];
			}
		}
	}
}
