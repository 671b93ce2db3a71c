// Stand-in part: the event sink of what is drawn on the whole control rather than in a chart (the
// background, the chart labels, the watermarks); it describes what was hit as its element, with the
// index in its collection that it was set with.
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	internal class ControlElementEventSink : IObjectEventSink
	{
		private ChartElement m_nChartElement;

		public ControlElementEventSink(ChartElement nChartElement)
		{
			m_nChartElement = nChartElement;
		}

		public void GetObjectDescription(int nID, ref ObjectDescription objectDescription)
		{
			objectDescription.m_nChartElement = m_nChartElement;
			objectDescription.m_arrIndices = new int[] { nID };
		}

		public string GetTooltipText(int nID)
		{
			return null;
		}

		public Cursor GetCursor(int nID)
		{
			return null;
		}

		public bool GetChangeCursor(int nID)
		{
			return false;
		}
	}
}
