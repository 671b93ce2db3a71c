// Stand-in for Xceed.Chart.UIControls.TabControl and TabPage: the tab control of the editor pages and wizards,
// built on the Windows Forms tab control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.UIControls
{
	public class TabControl : System.Windows.Forms.TabControl
	{
		private bool m_bAllowTabReorder = true;

		public TabControl()
		{
		}

		/// <summary>
		/// Whether the user can move a tab by dragging its header
		/// </summary>
		public bool AllowTabReorder
		{
			get { return m_bAllowTabReorder; }
			set { m_bAllowTabReorder = value; }
		}

		/// <summary>
		/// Whether the tabs stay on one row with scroll arrows (true) or wrap on several rows (false)
		/// </summary>
		public bool HasArrows
		{
			get { return !Multiline; }
			set { Multiline = !value; }
		}

		public event EventHandler SelectedTabChanged;

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);

			if(SelectedTabChanged != null)
				SelectedTabChanged(this, e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if(!m_bAllowTabReorder || e.Button != MouseButtons.Left || SelectedIndex < 0)
				return;

			// move the dragged (selected) page to the tab under the mouse
			for(int i = 0; i < TabCount; i++)
			{
				if(i != SelectedIndex && GetTabRect(i).Contains(e.X, e.Y))
				{
					System.Windows.Forms.TabPage page = SelectedTab;
					TabPages.Remove(page);
					TabPages.Insert(i, page);
					SelectedTab = page;
					break;
				}
			}
		}
	}

	public class TabPage : System.Windows.Forms.TabPage
	{
		public TabPage()
		{
		}

		/// <summary>
		/// The text of the tab
		/// </summary>
		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}
	}
}
