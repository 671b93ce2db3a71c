// Stand-in for Xceed.Chart.Standard.Interactivity: the tooltip and mouse cursor of a chart element;
// the element itself (its parent) describes what was hit.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Interactivity : IObjectEventSink, IRebindable
	{
		[NonSerialized]
		internal IRebindableParent m_Parent;

		internal string m_sTooltip = "";
		internal CursorType m_Cursor = CursorType.Default;

		public Interactivity()
		{
		}

		public string Tooltip
		{
			get { return m_sTooltip; }
			set { m_sTooltip = value; }
		}

		/// <summary>
		/// The cursor shown over the element; Default leaves the cursor of the control
		/// </summary>
		public CursorType Cursor
		{
			get { return m_Cursor; }
			set { m_Cursor = value; }
		}

		public void ImportChartState(ICustomXmlSerializationReader reader)
		{
			object oInValue;
			reader.ReadObjectBegin(out oInValue);

			m_sTooltip = (string)reader.ReadValue();
			m_Cursor = (CursorType)(int)reader.ReadValue();

			reader.ReadObjectEnd();
		}

		#region IObjectEventSink Members

		public void GetObjectDescription(int nID, ref ObjectDescription objectDescription)
		{
			IInteractivityCallback callback = m_Parent as IInteractivityCallback;
			if(callback != null)
				callback.GetObjectDescription(nID, ref objectDescription);
		}

		public string GetTooltipText(int nID)
		{
			return m_sTooltip;
		}

		public Cursor GetCursor(int nID)
		{
			// the cursor types are named as the cursors of System.Windows.Forms.Cursors
			return (Cursor)typeof(Cursors).GetProperty(m_Cursor.ToString()).GetValue(null, null);
		}

		public bool GetChangeCursor(int nID)
		{
			return m_Cursor != CursorType.Default;
		}

		#endregion

		#region IRebindable Members

		public void ClearBackpointers()
		{
			m_Parent = null;
		}

		public void UpdateBackpointers(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		#endregion
	}
}
