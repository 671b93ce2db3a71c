// Stand-in for Xceed.Chart.UIControls.ToolBar, ToolBarButton and ToolBarButtonStyle: a one-row toolbar that
// draws its buttons with the images of its ImageList, shows their tooltips, raises ButtonClick with the clicked
// button as sender, and for a DropDown button whose arrow is pressed raises ButtonDropDown (button as sender)
// and then shows the button's PopupWindow under it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.UIControls
{
	public enum ToolBarButtonStyle
	{
		PushButton,
		DropDown,
		Separator
	}

	public class ToolBarButton : Component
	{
		internal ToolBar m_ToolBar;
		private PopupWindow m_ContextMenu;
		private int m_nImageIndex = -1;
		private bool m_bPushed;
		private ToolBarButtonStyle m_Style = ToolBarButtonStyle.PushButton;
		private string m_sToolTipText = "";

		public ToolBarButton()
		{
		}

		/// <summary>
		/// The menu a DropDown button shows from its arrow
		/// </summary>
		public PopupWindow ContextMenu
		{
			get { return m_ContextMenu; }
			set { m_ContextMenu = value; }
		}

		public int ImageIndex
		{
			get { return m_nImageIndex; }
			set { m_nImageIndex = value; Changed(); }
		}

		/// <summary>
		/// Whether the button is drawn pressed in
		/// </summary>
		public bool Pushed
		{
			get { return m_bPushed; }
			set { m_bPushed = value; Changed(); }
		}

		public ToolBarButtonStyle Style
		{
			get { return m_Style; }
			set { m_Style = value; Changed(); }
		}

		public string ToolTipText
		{
			get { return m_sToolTipText; }
			set { m_sToolTipText = value; }
		}

		private void Changed()
		{
			if(m_ToolBar != null)
				m_ToolBar.LayoutButtons();
		}
	}

	public class ToolBarButtonCollection : CollectionBase
	{
		private ToolBar m_ToolBar;

		internal ToolBarButtonCollection(ToolBar toolBar)
		{
			m_ToolBar = toolBar;
		}

		public ToolBarButton this[int index]
		{
			get { return (ToolBarButton)List[index]; }
		}

		public int Add(ToolBarButton button)
		{
			return List.Add(button);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((ToolBarButton)value).m_ToolBar = m_ToolBar;
			m_ToolBar.LayoutButtons();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((ToolBarButton)value).m_ToolBar = null;
			m_ToolBar.LayoutButtons();
		}

		protected override void OnClear()
		{
			foreach(ToolBarButton button in List)
				button.m_ToolBar = null;
		}

		protected override void OnClearComplete()
		{
			m_ToolBar.LayoutButtons();
		}
	}

	public class ToolBar : Control
	{
		private const int ButtonPadding = 4;
		private const int SeparatorWidth = 8;
		private const int ArrowWidth = 12;

		private ToolBarButtonCollection m_Buttons;
		private ImageList m_ImageList;
		private ToolTip m_ToolTip = new ToolTip();

		/// <summary>
		/// The bounds of the buttons, in the order of Buttons
		/// </summary>
		private ArrayList m_arrButtonRects = new ArrayList();
		private ToolBarButton m_HotButton;
		private ToolBarButton m_PressedButton;

		public ToolBar()
		{
			m_Buttons = new ToolBarButtonCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			Dock = DockStyle.Top;
			LayoutButtons();
		}

		public ToolBarButtonCollection Buttons
		{
			get { return m_Buttons; }
		}

		public ImageList ImageList
		{
			get { return m_ImageList; }
			set { m_ImageList = value; LayoutButtons(); }
		}

		public event EventHandler ButtonClick;
		public event EventHandler ButtonDropDown;

		/// <summary>
		/// Places the buttons on one row and sizes the toolbar to their height
		/// </summary>
		internal void LayoutButtons()
		{
			Size imageSize = m_ImageList != null ? m_ImageList.ImageSize : new Size(16, 16);
			int nHeight = imageSize.Height + 2 * ButtonPadding;
			int x = 2;

			m_arrButtonRects.Clear();
			foreach(ToolBarButton button in m_Buttons)
			{
				int nWidth;
				if(button.Style == ToolBarButtonStyle.Separator)
					nWidth = SeparatorWidth;
				else if(button.Style == ToolBarButtonStyle.DropDown)
					nWidth = imageSize.Width + 2 * ButtonPadding + ArrowWidth;
				else
					nWidth = imageSize.Width + 2 * ButtonPadding;

				m_arrButtonRects.Add(new Rectangle(x, 2, nWidth, nHeight));
				x += nWidth;
			}

			Height = nHeight + 4;
			Invalidate();
		}

		private ToolBarButton GetButtonAt(Point point)
		{
			for(int i = 0; i < m_arrButtonRects.Count; i++)
			{
				if(((Rectangle)m_arrButtonRects[i]).Contains(point) && m_Buttons[i].Style != ToolBarButtonStyle.Separator)
					return m_Buttons[i];
			}
			return null;
		}

		private Rectangle GetButtonRect(ToolBarButton button)
		{
			return (Rectangle)m_arrButtonRects[((IList)m_Buttons).IndexOf(button)];
		}

		private bool IsOnArrow(ToolBarButton button, Point point)
		{
			Rectangle rect = GetButtonRect(button);
			return button.Style == ToolBarButtonStyle.DropDown && point.X >= rect.Right - ArrowWidth;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);

			for(int i = 0; i < m_Buttons.Count; i++)
			{
				ToolBarButton button = m_Buttons[i];
				Rectangle rect = (Rectangle)m_arrButtonRects[i];

				if(button.Style == ToolBarButtonStyle.Separator)
				{
					int x = rect.Left + rect.Width / 2;
					g.DrawLine(SystemPens.ControlDark, x - 1, rect.Top + 2, x - 1, rect.Bottom - 2);
					g.DrawLine(SystemPens.ControlLightLight, x, rect.Top + 2, x, rect.Bottom - 2);
					continue;
				}

				bool bDown = button.Pushed || button == m_PressedButton;
				if(bDown)
				{
					if(button.Pushed)
						g.FillRectangle(SystemBrushes.ControlLight, rect);
					ControlPaint.DrawBorder3D(g, rect, Border3DStyle.SunkenOuter);
				}
				else
				{
					ControlPaint.DrawBorder3D(g, rect, button == m_HotButton ? Border3DStyle.Raised : Border3DStyle.RaisedInner);
				}

				int nOffset = bDown ? 1 : 0;
				if(m_ImageList != null && button.ImageIndex >= 0 && button.ImageIndex < m_ImageList.Images.Count)
					m_ImageList.Draw(g, rect.Left + ButtonPadding + nOffset, rect.Top + ButtonPadding + nOffset, button.ImageIndex);

				if(button.Style == ToolBarButtonStyle.DropDown)
				{
					int xArrow = rect.Right - ArrowWidth;
					if(bDown || button == m_HotButton)
						g.DrawLine(SystemPens.ControlDark, xArrow, rect.Top + 2, xArrow, rect.Bottom - 2);

					int xMid = xArrow + ArrowWidth / 2;
					int yMid = rect.Top + rect.Height / 2;
					g.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(xMid - 3, yMid - 1), new Point(xMid + 4, yMid - 1), new Point(xMid, yMid + 3) });
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			ToolBarButton button = GetButtonAt(new Point(e.X, e.Y));
			if(button != m_HotButton)
			{
				m_HotButton = button;
				m_ToolTip.SetToolTip(this, button != null ? button.ToolTipText : "");
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			m_HotButton = null;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if(e.Button != MouseButtons.Left)
				return;

			Point point = new Point(e.X, e.Y);
			ToolBarButton button = GetButtonAt(point);
			if(button == null)
				return;

			if(IsOnArrow(button, point))
			{
				if(ButtonDropDown != null)
					ButtonDropDown(button, EventArgs.Empty);

				if(button.ContextMenu != null)
				{
					Rectangle rect = GetButtonRect(button);
					button.ContextMenu.Show(this, new Point(rect.Left, rect.Bottom));
				}
				return;
			}

			m_PressedButton = button;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			ToolBarButton button = m_PressedButton;
			m_PressedButton = null;
			Invalidate();

			if(button != null && button == GetButtonAt(new Point(e.X, e.Y)) && ButtonClick != null)
				ButtonClick(button, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
				m_ToolTip.Dispose();

			base.Dispose(disposing);
		}
	}
}
