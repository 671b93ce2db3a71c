// Stand-in for Xceed.Chart.UIControls.PopupWindow and PopupItem: the drop-down menu of a toolbar button,
// shown as a context menu strip. MenuItemClicked is raised with the clicked PopupItem as sender.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.UIControls
{
	public class PopupItem
	{
		private string m_sText = "";
		private bool m_bChecked;

		public PopupItem()
		{
		}

		public bool Checked
		{
			get { return m_bChecked; }
			set { m_bChecked = value; }
		}

		public string Text
		{
			get { return m_sText; }
			set { m_sText = value; }
		}
	}

	public class PopupItemCollection : CollectionBase
	{
		public PopupItem this[int index]
		{
			get { return (PopupItem)List[index]; }
		}

		public int Add(PopupItem item)
		{
			return List.Add(item);
		}

		public int IndexOf(PopupItem item)
		{
			return List.IndexOf(item);
		}
	}

	public class PopupWindow : Component
	{
		private PopupItemCollection m_MenuItems = new PopupItemCollection();
		private ContextMenuStrip m_Menu = new ContextMenuStrip();

		public PopupWindow()
		{
		}

		public PopupItemCollection MenuItems
		{
			get { return m_MenuItems; }
		}

		public event EventHandler MenuItemClicked;

		/// <summary>
		/// Shows the items at the point of the control
		/// </summary>
		public void Show(Control control, Point point)
		{
			m_Menu.Items.Clear();

			foreach(PopupItem item in m_MenuItems)
			{
				ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Text);
				menuItem.Checked = item.Checked;
				menuItem.Tag = item;
				menuItem.Click += new EventHandler(OnMenuItemClick);
				m_Menu.Items.Add(menuItem);
			}

			m_Menu.Show(control, point);
		}

		private void OnMenuItemClick(object sender, EventArgs e)
		{
			if(MenuItemClicked != null)
				MenuItemClicked(((ToolStripMenuItem)sender).Tag, e);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
				m_Menu.Dispose();

			base.Dispose(disposing);
		}
	}
}
