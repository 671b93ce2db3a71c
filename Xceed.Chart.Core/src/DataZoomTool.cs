using System;
using System.ComponentModel;

using Xceed.Chart.Utilities;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	[ Serializable() ]
	[ System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]
	public class DataZoomTool : Xceed.Chart.Core.ChartMouseTool
	{
		#region Constructor

		public DataZoomTool():base()
		{
		}
		#endregion Constructor
		#region Operations

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public override void OnBeginDrag( ref Xceed.Chart.GraphicsCore.EventDescription eventDescription)
		{
			if ( Init( ref eventDescription ) )
			{
				if ( MapViewPointToModelPlane( ref eventDescription, ref m_StartPoint ) )
				{
					m_CurrentPoint = m_StartPoint;
					base.OnBeginDrag( ref eventDescription );
				}
			}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public override void OnDoDrag( ref Xceed.Chart.GraphicsCore.EventDescription eventDescription)
		{
			MapViewPointToModelPlane( ref eventDescription, ref m_CurrentPoint );
			base.OnDoDrag( ref eventDescription );
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public override void OnEndDrag( ref Xceed.Chart.GraphicsCore.EventDescription eventDescription)
		{
			if ( m_bProcessing )
			{
				MapViewPointToModelPlane( ref eventDescription, ref m_CurrentPoint );
				UpdateAxes( ref eventDescription );
			}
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

			eventDescription.m_Device.Refresh();
		}

		// Shows the range between the two values as the page of the axis.
		protected void UpdateAxis( Axis axis, double fStartValue, double fEndValue)
		{
			double dPageSize = Math.Abs( fEndValue - fStartValue );

			// a click without a drag does not zoom
			if ( dPageSize == 0 )
				return;

			axis.Ruler.PagingMode = RulerPagingMode.FixedPageSize;
			axis.Ruler.CurrentPageMode = RulerCurrentPageMode.BeginValue;
			axis.Ruler.PageSize = dPageSize;
			axis.Ruler.CurrentPageBeginValue = Math.Min( fStartValue, fEndValue );
		}
		#endregion
	}
}
