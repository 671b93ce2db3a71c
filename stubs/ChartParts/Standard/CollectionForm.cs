// Stand-in for Xceed.Chart.Standard.CollectionForm: the editor of a chart collection. It edits a copy
// of m_CollectionIn: the items with their icons, a toolbar to add and delete items (plus the buttons
// of the derived form), and the page of the selected item; OK hands back the copy in m_CollectionOut,
// Cancel leaves m_CollectionOut null. Without bTopLevel the form is embedded in another page.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Icons of the item list that the forms name
	/// </summary>
	public enum CollectionFormsIcons
	{
		ChartLabelIcon = 0,
		WatermarkIcon = 3,
		DataSeriesIcon = 6
	}

	public class CollectionForm : Form
	{
		/// <summary>
		/// Icons of the item list, for the forms that name them this way
		/// </summary>
		protected enum ImageList
		{
			Stripe = 16
		}

		// 28 icons, then one for each of the 14 series types
		private const int nItemImageCount = 28 + 14;

		public object m_CollectionIn;
		public object m_CollectionOut;
		public int m_nSelObj = -1;

		protected ArrayList m_Collection;
		protected bool m_bHasToolbar = true;
		protected bool m_bDisableObjectUpdate;
		protected string m_sAddButtonTooltip = "Add";
		protected string m_sDeleteButtonTooltip = "Delete";

		private bool m_bUpdatingView;
		private ListView m_ObjView;
		private System.Windows.Forms.ToolBar m_ToolBar;
		private ToolBarButton m_AddButton;
		private ToolBarButton m_DeleteButton;
		private Panel m_PagePanel;
		private PropertyGrid m_PropertyGrid;
		private UserControlBase m_Page;

		public CollectionForm(string sTitle, bool bTopLevel)
		{
			TopLevel = bTopLevel;
			Text = sTitle;
			Size = new Size(640, 480);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;

			m_PagePanel = new Panel();
			m_PagePanel.Dock = DockStyle.Fill;

			m_PropertyGrid = new PropertyGrid();
			m_PropertyGrid.Dock = DockStyle.Fill;

			m_ObjView = new ListView();
			m_ObjView.Dock = DockStyle.Fill;
			m_ObjView.View = System.Windows.Forms.View.List;
			m_ObjView.MultiSelect = false;
			m_ObjView.HideSelection = false;
			m_ObjView.SmallImageList = CreateImageList(nItemImageCount, null);
			m_ObjView.SelectedIndexChanged += new EventHandler(ObjView_SelectedIndexChanged);

			m_AddButton = new ToolBarButton();
			m_AddButton.ImageIndex = 0;
			m_DeleteButton = new ToolBarButton();
			m_DeleteButton.ImageIndex = 1;

			m_ToolBar = new System.Windows.Forms.ToolBar();
			m_ToolBar.Appearance = ToolBarAppearance.Flat;
			m_ToolBar.ShowToolTips = true;
			m_ToolBar.ImageList = CreateImageList(7, new string[] { "+", "x", "", "", "^", "v", "*" });
			m_ToolBar.ButtonClick += new ToolBarButtonClickEventHandler(ToolBar_ButtonClick);

			Panel listPanel = new Panel();
			listPanel.Dock = DockStyle.Left;
			listPanel.Width = 200;
			listPanel.Controls.Add(m_ObjView);
			listPanel.Controls.Add(m_ToolBar);

			Splitter splitter = new Splitter();
			splitter.Dock = DockStyle.Left;

			Controls.Add(m_PagePanel);
			Controls.Add(splitter);
			Controls.Add(listPanel);

			if(bTopLevel)
			{
				Button okButton = new Button();
				okButton.Text = "OK";
				okButton.Click += new EventHandler(OKButton_Click);
				Button cancelButton = new Button();
				cancelButton.Text = "Cancel";
				cancelButton.DialogResult = DialogResult.Cancel;

				Panel buttonPanel = new Panel();
				buttonPanel.Dock = DockStyle.Bottom;
				buttonPanel.Height = 36;
				okButton.Anchor = cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				cancelButton.Location = new Point(buttonPanel.Width - cancelButton.Width - 8, 6);
				okButton.Location = new Point(cancelButton.Left - okButton.Width - 8, 6);
				buttonPanel.Controls.Add(okButton);
				buttonPanel.Controls.Add(cancelButton);
				Controls.Add(buttonPanel);

				AcceptButton = okButton;
				CancelButton = cancelButton;
			}
		}

		#region Properties

		public ToolBarButton DeleteButton
		{
			get { return m_DeleteButton; }
		}

		protected ListView ObjView
		{
			get { return m_ObjView; }
		}

		protected System.Windows.Forms.ToolBar ToolBar
		{
			get { return m_ToolBar; }
		}

		#endregion

		#region Hooks of the derived forms

		/// <summary>
		/// The number of buttons that AddCustomButtonsToToolbar adds
		/// </summary>
		protected virtual int GetCustomButtonCount()
		{
			return 0;
		}

		protected virtual void AddCustomButtonsToToolbar()
		{
		}

		protected virtual void OnCustomButtonClicked(object sender, ToolBarButtonClickEventArgs e)
		{
		}

		protected virtual bool CanDeleteAtIndex(int nIndex)
		{
			return true;
		}

		/// <summary>
		/// Returns an empty collection of the edited type
		/// </summary>
		protected virtual object CreateCollection()
		{
			return new ArrayList();
		}

		/// <summary>
		/// Copies the state of the source collection (other than its items) to the target
		/// </summary>
		protected virtual void OnCollectionCopy(ArrayList colTarget, ArrayList colSource)
		{
		}

		protected virtual int GetImageIndex(object obj, int index)
		{
			return -1;
		}

		protected virtual string GetObjectName(object obj, int index)
		{
			return obj.GetType().Name + " - " + index.ToString();
		}

		/// <summary>
		/// Returns the item to add, or null when the derived form added it itself (or nothing)
		/// </summary>
		protected virtual object OnAddButtonClicked()
		{
			return null;
		}

		protected virtual void OnSelChanged()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Makes the edited collection a copy of m_CollectionIn (items cloned) and shows it
		/// </summary>
		public void UpdateFromInCollection()
		{
			ArrayList colIn = (ArrayList)m_CollectionIn;

			m_Collection = (ArrayList)CreateCollection();
			m_Collection.Clear();	// a new collection may hold default items (the standard axes, the walls)

			// the copy reaches the objects above the original collection, as the original does
			RebindableArrayList rebindableIn = colIn as RebindableArrayList;
			if(rebindableIn != null && rebindableIn.GetParent() != null && m_Collection is RebindableArrayList)
				((RebindableArrayList)m_Collection).UpdateBackpointers(rebindableIn.GetParent());

			foreach(object obj in colIn)
			{
				ICloneable cloneable = obj as ICloneable;
				m_Collection.Add(cloneable != null ? cloneable.Clone() : obj);
			}
			OnCollectionCopy(m_Collection, colIn);

			m_nSelObj = -1;
			RebuildView();
			SelectObject(m_Collection.Count > 0 ? 0 : -1);
		}

		/// <summary>
		/// Writes the page of the selected item to it and hands the edited collection out
		/// </summary>
		public void UpdateOutCollection()
		{
			UpdateSelectedObject();
			m_CollectionOut = m_Collection;
		}

		protected void RebuildView()
		{
			m_bUpdatingView = true;
			m_ObjView.BeginUpdate();
			m_ObjView.Items.Clear();
			for(int i = 0; i < m_Collection.Count; i++)
				m_ObjView.Items.Add(new ListViewItem(GetObjectName(m_Collection[i], i), GetImageIndex(m_Collection[i], i)));
			m_ObjView.EndUpdate();
			m_bUpdatingView = false;
		}

		/// <summary>
		/// Selects the item (none when nIndex is -1) and shows its page
		/// </summary>
		protected void SelectObject(int nIndex)
		{
			if(!m_bDisableObjectUpdate)
				UpdateSelectedObject();

			ClosePage();
			m_nSelObj = (nIndex >= 0 && nIndex < m_Collection.Count) ? nIndex : -1;

			m_bUpdatingView = true;
			m_ObjView.SelectedIndices.Clear();
			if(m_nSelObj != -1)
			{
				m_ObjView.Items[m_nSelObj].Selected = true;
				m_ObjView.Items[m_nSelObj].EnsureVisible();
			}
			m_bUpdatingView = false;

			if(m_nSelObj != -1)
			{
				object obj = m_Collection[m_nSelObj];
				IUserControlSupport support = obj as IUserControlSupport;

				if(support != null)
				{
					m_Page = support.GetUserControl();
					m_Page.SetContext(m_Collection, this);
					m_Page.Dock = DockStyle.Fill;
					m_PagePanel.Controls.Add(m_Page);
					m_Page.UpdateFromObject(obj);
				}
				else
				{
					m_PropertyGrid.SelectedObject = obj;
					m_PagePanel.Controls.Add(m_PropertyGrid);
				}
			}

			m_DeleteButton.Enabled = m_nSelObj != -1 && CanDeleteAtIndex(m_nSelObj);
			OnSelChanged();
		}

		protected override void OnLoad(EventArgs e)
		{
			if(m_bHasToolbar)
			{
				m_AddButton.ToolTipText = m_sAddButtonTooltip;
				m_DeleteButton.ToolTipText = m_sDeleteButtonTooltip;
				m_ToolBar.Buttons.Add(m_AddButton);
				m_ToolBar.Buttons.Add(m_DeleteButton);

				if(GetCustomButtonCount() > 0)
				{
					ToolBarButton separator = new ToolBarButton();
					separator.Style = ToolBarButtonStyle.Separator;
					m_ToolBar.Buttons.Add(separator);
					AddCustomButtonsToToolbar();
				}
			}
			else
			{
				m_ToolBar.Visible = false;
			}

			if(m_Collection == null)
				UpdateFromInCollection();

			base.OnLoad(e);
		}

		/// <summary>
		/// Writes the page to the selected item
		/// </summary>
		private void UpdateSelectedObject()
		{
			if(m_Page == null || m_nSelObj == -1 || m_nSelObj >= m_Collection.Count)
				return;

			object obj = m_Collection[m_nSelObj];
			m_Page.UpdateObject(ref obj);
			m_Collection[m_nSelObj] = obj;
			m_ObjView.Items[m_nSelObj].Text = GetObjectName(obj, m_nSelObj);
		}

		private void ClosePage()
		{
			m_PagePanel.Controls.Clear();
			m_PropertyGrid.SelectedObject = null;

			if(m_Page != null)
			{
				m_Page.Dispose();
				m_Page = null;
			}
		}

		/// <summary>
		/// Images with a glyph (or a colour of their own) at each index
		/// </summary>
		private static System.Windows.Forms.ImageList CreateImageList(int nCount, string[] arrGlyphs)
		{
			System.Windows.Forms.ImageList imageList = new System.Windows.Forms.ImageList();
			imageList.ImageSize = new Size(16, 16);

			using(Font font = new Font("Arial", 9, FontStyle.Bold))
			{
				for(int i = 0; i < nCount; i++)
				{
					Bitmap bitmap = new Bitmap(16, 16);
					using(Graphics g = Graphics.FromImage(bitmap))
					{
						if(arrGlyphs != null)
						{
							g.DrawString(arrGlyphs[i], font, Brushes.Black, 2, 1);
						}
						else
						{
							Color color = Color.FromArgb((i * 97) % 200 + 40, (i * 57) % 200 + 40, (i * 31) % 200 + 40);
							using(Brush brush = new SolidBrush(color))
							{
								g.FillRectangle(brush, 2, 2, 12, 12);
							}
							g.DrawRectangle(Pens.Black, 2, 2, 11, 11);
						}
					}
					imageList.Images.Add(bitmap);
				}
			}

			return imageList;
		}

		#endregion

		#region Event handlers

		private void ObjView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(m_bUpdatingView)
				return;

			SelectObject(m_ObjView.SelectedIndices.Count > 0 ? m_ObjView.SelectedIndices[0] : -1);
		}

		private void ToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if(e.Button == m_AddButton)
			{
				UpdateSelectedObject();

				object obj = OnAddButtonClicked();
				if(obj != null)
				{
					m_Collection.Add(obj);
					RebuildView();
					SelectObject(m_Collection.Count - 1);
				}
			}
			else if(e.Button == m_DeleteButton)
			{
				if(m_nSelObj == -1 || !CanDeleteAtIndex(m_nSelObj))
					return;

				int nIndex = m_nSelObj;
				ClosePage();
				m_nSelObj = -1;
				m_Collection.RemoveAt(nIndex);
				RebuildView();
				SelectObject(Math.Min(nIndex, m_Collection.Count - 1));
			}
			else
			{
				UpdateSelectedObject();
				OnCustomButtonClicked(sender, e);
			}
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			UpdateOutCollection();
			DialogResult = DialogResult.OK;
		}

		#endregion
	}
}
