/*
 * Moves up to two axis constant lines so they follow the mouse, turning a pointer position into
 * horizontal and vertical axis values. The mode picks the trigger: OnMouseAction handles click and
 * move modes, and OnBeginDrag and OnDoDrag handle drag mode. Every mode ends in
 * SynchronizeWithAxes, which maps the view point onto the model plane, writes the axis values into
 * the chosen const lines, raises DataCursorChange when it has subscribers, and refreshes the
 * device. In drag mode the line values from the start of the drag are stored so that
 * CancelOperation can put them back.
 */
using System;
using System.ComponentModel;

using Xceed.Chart.Utilities;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;


namespace Xceed.Chart.Core
{
	[ Serializable() ]
	[ System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]
	public class DataCursorTool : Xceed.Chart.Core.ChartMouseTool
	{
        #region Public Properties

        [Description("The mode of the data cursor.")]
        [Category("General")]
        [DefaultValue(DataCursorMode.MouseDown)]
        public DataCursorMode DataCursorMode
        {
            get { return m_nDataCursorMode; }
            set { m_nDataCursorMode = value; }
        }

        [Description("The index of a AxisConstLine object in the Axis const lines collection for the horizontal axis.")]
        [Category("Axis Configuration")]
        public int HorizontalAxisConstLineIndex
        {
            get { return m_nHorizontalAxisConstLineIndex; }
            set { m_nHorizontalAxisConstLineIndex = value; }
        }

        [Description("The index of a AxisConstLine object in the Axis const lines collection for the vertical axis.")]
        [Category("Axis Configuration")]
        public int VerticalAxisConstLineIndex
        {
            get { return m_nVerticalAxisConstLineIndex; }
            set { m_nVerticalAxisConstLineIndex = value; }
        }
        #endregion

        #region Protected Fields

        /// <summary>
        /// Values stored at drag start for CancelOperation to restore. They are not serialized and
        /// only mean something during a drag.
        /// </summary>
        [NonSerialized()]
        protected double m_fHoriztonalConstLineValue = 0;
        [NonSerialized()]
		protected double m_fVerticalConstLineValue = 0;
		protected DataCursorMode m_nDataCursorMode = DataCursorMode.MouseDown;
		/// <summary>
		/// -1 means no line. Every method skips any index outside 0..Count-1, so an invalid index
		/// leaves that axis untouched.
		/// </summary>
		protected int m_nHorizontalAxisConstLineIndex = -1;
		protected int m_nVerticalAxisConstLineIndex  = -1;
        #endregion

        #region Events
        /// <summary>
		/// This event is triggered when the data cursor is moved
		/// </summary>
		public event EventHandler DataCursorChange;
		#endregion
		
		#region Operations
		/// <summary>
		/// Acts only while a drag is in progress in MouseDrag mode with a device present. It
		/// restores the stored values, then lets the base end the operation, then redraws.
		/// </summary>
		public override void CancelOperation()
		{
			GraphicsDeviceBase oDevice = GetDevice();
			if ( m_bProcessing && oDevice != null && m_nDataCursorMode == Xceed.Chart.Core.DataCursorMode.MouseDrag )
			{
                if ( m_nHorizontalAxisConstLineIndex < m_HorzAxis.ConstLines.Count
					&& m_nHorizontalAxisConstLineIndex >= 0 )
				{
					m_HorzAxis.ConstLines[m_nHorizontalAxisConstLineIndex].Value = m_fHoriztonalConstLineValue;
				}

                if ( m_nVerticalAxisConstLineIndex < m_VertAxis.ConstLines.Count
					&& m_nVerticalAxisConstLineIndex >= 0 )
				{
					m_VertAxis.ConstLines[m_nVerticalAxisConstLineIndex].Value = m_fVerticalConstLineValue;
				}
				base.CancelOperation();
				oDevice.Refresh();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void OnBeginDrag( ref Xceed.Chart.GraphicsCore.EventDescription eventDescription)
		{
			// In any other mode the drag is ignored completely and the base drag handling is not
			// called.
			if ( m_nDataCursorMode == DataCursorMode.MouseDrag )
			{
				// Synchronizing before saving means that, when mapping succeeds, the stored values
				// are the pressed point's values. So cancelling returns the lines to where the
				// drag began, not to where they were before the press.
				SynchronizeWithAxes(ref eventDescription );
                if ( m_nHorizontalAxisConstLineIndex < m_HorzAxis.ConstLines.Count
					&& m_nHorizontalAxisConstLineIndex >= 0 )
				{
					m_fHoriztonalConstLineValue = m_HorzAxis.ConstLines[m_nHorizontalAxisConstLineIndex].Value;
				}

                if ( m_nVerticalAxisConstLineIndex < m_VertAxis.ConstLines.Count
					&& m_nVerticalAxisConstLineIndex >= 0 )
				{
					m_fVerticalConstLineValue = m_VertAxis.ConstLines[m_nVerticalAxisConstLineIndex].Value;
				}
				base.OnBeginDrag( ref eventDescription);
			}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public override void OnDoDrag( ref Xceed.Chart.GraphicsCore.EventDescription eventDescription)
		{
			// Each drag step moves the lines to the current pointer position.
			SynchronizeWithAxes(ref eventDescription );
		}
		
		public override void OnMouseAction( ref Xceed.Chart.GraphicsCore.EventDescription eventDescription, ref bool bRelayToParent)
		{
			// Cleared first so clicks or moves handled here are not passed on. The base call may
			// still set it for other actions.
			bRelayToParent = false;
			// MouseDown mode reacts only to Clicked and MouseMove mode only to Moved. Every other
			// combination, including anything in MouseDrag mode, falls through to the base
			// handling.
			if ( ( m_nDataCursorMode == DataCursorMode.MouseDown 
				 && eventDescription.m_nMouseAction == MouseAction.Clicked )
				|| ( m_nDataCursorMode == DataCursorMode.MouseMove 
				&& eventDescription.m_nMouseAction == MouseAction.Moved ) )
			{
				SynchronizeWithAxes(ref eventDescription );
				return;
			}

			base.OnMouseAction( ref eventDescription, ref bRelayToParent);
		}

		/// <summary>
		/// Picks the axis by its index in the chart's Axes and converts a coordinate to an axis
		/// value through that axis's ruler. For example, an axis index of 3 with three axes, or a
		/// negative line index, changes nothing.
		/// </summary>
		protected void SynchronizeAxisConstLine( int nAxisIndex, int nConstLineIndex, float fValue)
		{
            if ( nAxisIndex < m_Chart.Axes.Count
				&& nAxisIndex >= 0
				&& nConstLineIndex >= 0 )
			{
				Axis oAxis = m_Chart.Axis( nAxisIndex );
				if ( nConstLineIndex < oAxis.ConstLines.Count )
				{
					double dValue = oAxis.m_AxisRuler.CoordinateToValue( fValue );
					Xceed.Chart.Core.AxisConstLine oLine = oAxis.ConstLines[nConstLineIndex];
					oLine.Value = dValue;
				}
			}
		}

		protected void SynchronizeWithAxes( ref Xceed.Chart.GraphicsCore.EventDescription eventDescription)
		{
			if (Init(ref eventDescription ))
			{
				// If the point cannot be mapped onto the model plane, no line changes and no event
				// is raised.
				if ( MapViewPointToModelPlane(ref eventDescription, ref m_StartPoint ) )
				{
					double dHorizontal = 0;
					double dVertical = 0;
					bool bRefreshed = false;

					MapPointToAxisValues( ref m_StartPoint, ref dHorizontal, ref dVertical );
                    if ( m_nHorizontalAxisConstLineIndex < m_HorzAxis.ConstLines.Count
						&& m_nHorizontalAxisConstLineIndex >= 0 )
					{
						m_HorzAxis.ConstLines[m_nHorizontalAxisConstLineIndex].Value = dHorizontal;
						bRefreshed = true;
					}

                    if ( m_nVerticalAxisConstLineIndex < m_VertAxis.ConstLines.Count
						&& m_nVerticalAxisConstLineIndex >= 0 )
					{
						m_VertAxis.ConstLines[m_nVerticalAxisConstLineIndex].Value = dVertical;
						bRefreshed = true;
					}

					// Fires even when neither index is valid, so handlers still get the computed
					// values.
					if ( DataCursorChange != null )
					{
						DataCusorToolEventArgs oEvent = new DataCusorToolEventArgs( );
						oEvent.HorizontalAxisValue = dHorizontal;
						oEvent.VerticalAxisValue = dVertical;
						DataCursorChange( this, oEvent );
					}

					// Redraws only when at least one const line was actually updated.
					if ( bRefreshed )
						m_Device.Refresh();
				}
			}
		}
		#endregion
	}
}
