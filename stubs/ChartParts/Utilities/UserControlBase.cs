// Stand-in for Xceed.Chart.Utilities.UserControlBase: base of the editor pages that show and edit one chart object.
using System;
using System.Windows.Forms;

namespace Xceed.Chart.Utilities
{
	public class UserControlBase : UserControl
	{
		/// <summary>
		/// The collection that holds the edited object, and the object that holds that collection
		/// </summary>
		protected object m_Collection;
		protected object m_Container;

		public UserControlBase()
		{
		}

		public void SetContext(object collection, object container)
		{
			m_Collection = collection;
			m_Container = container;
		}

		/// <summary>
		/// Shows the state of the object in the controls of the page
		/// </summary>
		public virtual void UpdateFromObject(object obj)
		{
		}

		/// <summary>
		/// Writes the state of the controls of the page to the object
		/// </summary>
		public virtual void UpdateObject(ref object obj)
		{
		}
	}
}
