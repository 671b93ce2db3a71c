/*
 * A mouse tool that pans a chart by dragging, with the right button by default. OnBeginDrag maps
 * the press point onto the model plane and starts a drag only when at least one axis pages with a
 * fixed page size. It also records both axes' page begin values. OnDoDrag maps each move and, if
 * RepaintChartWhileDragging is set, shifts the axes right away. OnEndDrag applies the final shift.
 * UpdateAxis moves a fixed-size page by the difference in axis values and clamps it inside the
 * scale. CancelOperation puts the recorded begin values back.
 */
using System;
using System.ComponentModel;

using Xceed.Chart.Utilities;

using Xceed.Chart.GraphicsCore;


namespace Xceed.Chart.Core
{
	[ Serializable() ]
	[ System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]
	public class DataPanTool : Xceed.Chart.Core.ChartMouseTool
	{
		#region Public Properties

        public bool RepaintChartWhileDragging
        {
            get { return m_bRepaintChartWhileDragging; }
            set { m_bRepaintChartWhileDragging = value; }
        }
        #endregion

        #region Protected Fields

        /// <summary>
        /// Snapshots taken in OnBeginDrag, read only by CancelOperation to undo a pan in progress.
        /// </summary>
        [NonSerialized()]
        protected double m_fXAxisBeginValue = 0;
        [NonSerialized()]
		protected double m_fYAxisBeginValue = 0;
        protected bool m_bRepaintChartWhileDragging;
        #endregion

        #region Constructor

        public DataPanTool():base()
		{
			m_nMouseDragButton = System.Windows.Forms.MouseButtons.Right;
			m_bRepaintChartWhileDragging = true;
		}
		#endregion Constructor
		#region Operations

		public override void CancelOperation()
		{
			GraphicsDeviceBase oDevice = GetDevice();
			// Acts only while a drag is being processed and a device is available to refresh.
			if ( m_bProcessing && oDevice != null )
			{
                if ( m_HorzAxis.Ruler.PagingMode == RulerPagingMode.FixedPageSize
                    || m_VertAxis.Ruler.PagingMode == RulerPagingMode.FixedPageSize )
				{
					// Both axes are restored, each to its own saved value, when either one is in
					// fixed-page mode.
					m_HorzAxis.Ruler.CurrentPageBeginValue = m_fXAxisBeginValue;
					m_VertAxis.Ruler.CurrentPageBeginValue = m_fYAxisBeginValue;
				}
				base.CancelOperation();
				oDevice.Refresh();
			}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public override void OnBeginDrag( ref Xceed.Chart.GraphicsCore.EventDescription eventDescription)
		{
			if ( Init( ref eventDescription ) )
			{
				// If the press point cannot be mapped onto the model plane, base.OnBeginDrag is
				// not called and the saved begin values stay unchanged.
				if ( MapViewPointToModelPlane( ref eventDescription, ref m_StartPoint ) )
				{
                    if ( m_HorzAxis.Ruler.PagingMode == RulerPagingMode.FixedPageSize
                        || m_VertAxis.Ruler.PagingMode == RulerPagingMode.FixedPageSize )
					{
						// The base call runs before the begin values are recorded.
						base.OnBeginDrag( ref eventDescription );
						m_fXAxisBeginValue = m_HorzAxis.Ruler.CurrentPageBeginValue;
						m_fYAxisBeginValue = m_VertAxis.Ruler.CurrentPageBeginValue;
					}
				}
			}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public override void OnDoDrag( ref Xceed.Chart.GraphicsCore.EventDescription eventDescription)
		{
			// A move that cannot be mapped leaves m_CurrentPoint unchanged and makes no update.
			if ( MapViewPointToModelPlane(ref eventDescription, ref m_CurrentPoint ) )
			{
				if ( m_bRepaintChartWhileDragging )
					UpdateAxes( ref eventDescription );
			}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public override void OnEndDrag( ref Xceed.Chart.GraphicsCore.EventDescription eventDescription)
		{
			// The final update is applied even when repainting while dragging is off. In that case
			// m_StartPoint still holds the press point, so the whole displacement is applied at
			// once.
			UpdateAxes( ref eventDescription );
			base.OnEndDrag( ref eventDescription );
		}

		protected void UpdateAxes( ref Xceed.Chart.GraphicsCore.EventDescription eventDescription)
		{
			double dXStartAxisValue = 0;
			double dYStartAxisValue = 0;
			double dXEndAxisValue = 0;
			double dYEndAxisValue = 0;

			MapPointToAxisValues( ref m_StartPoint, ref dXStartAxisValue, ref dYStartAxisValue );
			MapPointToAxisValues( ref m_CurrentPoint, ref dXEndAxisValue, ref dYEndAxisValue );

			UpdateAxis( m_HorzAxis, dXStartAxisValue, dXEndAxisValue );
			UpdateAxis( m_VertAxis, dYStartAxisValue, dYEndAxisValue );

			// Moving the start point forward makes each update apply only the change since the
			// last one. Without it, every move would re-apply the whole drag distance.
			m_StartPoint = m_CurrentPoint;
			eventDescription.m_Device.Refresh();
		}

		protected void UpdateAxis( Axis axis, double fStartValue, double fEndValue)
		{
			if ( axis.Ruler.PagingMode == RulerPagingMode.FixedPageSize )
			{
				// Start minus end makes the content follow the mouse. Dragging from axis value 10
				// to 12 lowers the page begin by 2.
				double dDiff = fStartValue - fEndValue;
				axis.Ruler.CurrentPageBeginValue += dDiff;

                // Keeps the page begin between the scale minimum and the scale maximum minus the
                // page size. With min 0, max 100 and a page size of 20, a begin of 85 becomes 80
                // and a begin of -5 becomes 0.
                if ( axis.m_Scale.m_dMin > axis.Ruler.CurrentPageBeginValue )
					axis.Ruler.CurrentPageBeginValue = axis.m_Scale.m_dMin;
                else if ( ( axis.m_Scale.m_dMax - axis.Ruler.m_dPageSize ) < axis.Ruler.CurrentPageBeginValue )
					axis.Ruler.CurrentPageBeginValue = ( axis.m_Scale.m_dMax - axis.Ruler.m_dPageSize );
			}
		}
		#endregion
	}
}
