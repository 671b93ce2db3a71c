/*
 * A dialog for choosing which toolbar buttons appear and in what order, working on copies of the
 * caller's list. The constructor collects every button value once. Load loads the icons, copies
 * m_ButtonConfig into m_SelList and builds both views. Add, remove, reset and move change
 * m_SelList, then rebuild m_AvList and the views. OK writes m_SelList back into m_ButtonConfig, so
 * m_ButtonConfig must be set before the form loads, because Load enumerates it.
 */
namespace Xceed.Chart
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	[EditorBrowsableAttribute( EditorBrowsableState.Never )]
	internal class ChartToolbarConfigForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ListView AvailableView;
        private System.Windows.Forms.ListView SelectedView;
        private System.Windows.Forms.Button Add;
        private System.Windows.Forms.Button Delete;
		private System.Windows.Forms.Button MoveDownButton;
		private System.Windows.Forms.Button MoveUpButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button ResetDefaultsButton;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Buttons offered on the left, in the same order as the rows of AvailableView; Add_Click
		/// uses a row index to index this list.
		/// </summary>
		public ArrayList m_AvList;
		/// <summary>
		/// Working selection, in the same order as the rows of SelectedView; the caller's config
		/// only changes when OK is clicked.
		/// </summary>
		public ArrayList m_SelList;
		/// <summary>
		/// Every button value, filled once in the constructor and used as the source for rebuilding
		/// m_AvList.
		/// </summary>
		public ArrayList m_AllList;
		/// <summary>
		/// Caller-supplied configuration, read on Load and overwritten on OK.
		/// </summary>
		public ChartToolbarButtonsArray m_ButtonConfig;

		public ChartToolbarConfigForm()
		{
			InitializeComponent();

			m_AvList = new ArrayList();
			m_SelList = new ArrayList();
			m_AllList = new ArrayList();

			// GetFields() without flags also returns the enum's instance backing field named
			// "value__", which the loop below skips.
			System.Reflection.FieldInfo[] myFields = typeof(ChartToolbarButtons).GetFields();

			// GetValue ignores its target for static fields, so this value only fills the
			// argument.
			ChartToolbarButtons button = ChartToolbarButtons.Load;
	
			foreach( System.Reflection.FieldInfo fi in myFields )
			{
				if( fi.Name != "value__" )
				{
					m_AllList.Add( fi.GetValue( button ) );
				}
			}
		}

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChartToolbarConfigForm));
			this.SelectedView = new System.Windows.Forms.ListView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.AvailableView = new System.Windows.Forms.ListView();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.Add = new System.Windows.Forms.Button();
			this.Delete = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.MoveUpButton = new System.Windows.Forms.Button();
			this.MoveDownButton = new System.Windows.Forms.Button();
			this.ResetDefaultsButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// SelectedView
			// 
			this.SelectedView.FullRowSelect = true;
			this.SelectedView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.SelectedView.HideSelection = false;
			this.SelectedView.Location = new System.Drawing.Point(232, 29);
			this.SelectedView.MultiSelect = false;
			this.SelectedView.Name = "SelectedView";
			this.SelectedView.Size = new System.Drawing.Size(185, 179);
			this.SelectedView.SmallImageList = this.imageList;
			this.SelectedView.TabIndex = 6;
			this.SelectedView.View = System.Windows.Forms.View.Details;
			this.SelectedView.SelectedIndexChanged += new System.EventHandler(this.SelectedView_SelectedIndexChanged);
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// AvailableView
			// 
			this.AvailableView.FullRowSelect = true;
			this.AvailableView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.AvailableView.HideSelection = false;
			this.AvailableView.Location = new System.Drawing.Point(9, 29);
			this.AvailableView.MultiSelect = false;
			this.AvailableView.Name = "AvailableView";
			this.AvailableView.Size = new System.Drawing.Size(185, 206);
			this.AvailableView.SmallImageList = this.imageList;
			this.AvailableView.TabIndex = 1;
			this.AvailableView.View = System.Windows.Forms.View.Details;
			this.AvailableView.SelectedIndexChanged += new System.EventHandler(this.AvailableView_SelectedIndexChanged);
			// 
			// ButtonOK
			// 
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(279, 258);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(66, 23);
			this.ButtonOK.TabIndex = 0;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(353, 258);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(66, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "Cancel";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "Available Buttons:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(232, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 19);
			this.label2.TabIndex = 4;
			this.label2.Text = "Selected Buttons:";
			// 
			// Add
			// 
			this.Add.Location = new System.Drawing.Point(198, 30);
			this.Add.Name = "Add";
			this.Add.Size = new System.Drawing.Size(30, 23);
			this.Add.TabIndex = 2;
			this.Add.Text = ">>";
			this.Add.Click += new System.EventHandler(this.Add_Click);
			// 
			// Delete
			// 
			this.Delete.Location = new System.Drawing.Point(198, 59);
			this.Delete.Name = "Delete";
			this.Delete.Size = new System.Drawing.Size(30, 23);
			this.Delete.TabIndex = 3;
			this.Delete.Text = "<<";
			this.Delete.Click += new System.EventHandler(this.Delete_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(8, 244);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(411, 4);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			// 
			// MoveUpButton
			// 
			this.MoveUpButton.Image = ((System.Drawing.Image)(resources.GetObject("MoveUpButton.Image")));
			this.MoveUpButton.Location = new System.Drawing.Point(362, 212);
			this.MoveUpButton.Name = "MoveUpButton";
			this.MoveUpButton.Size = new System.Drawing.Size(26, 23);
			this.MoveUpButton.TabIndex = 8;
			this.MoveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
			// 
			// MoveDownButton
			// 
			this.MoveDownButton.Image = ((System.Drawing.Image)(resources.GetObject("MoveDownButton.Image")));
			this.MoveDownButton.Location = new System.Drawing.Point(392, 212);
			this.MoveDownButton.Name = "MoveDownButton";
			this.MoveDownButton.Size = new System.Drawing.Size(26, 23);
			this.MoveDownButton.TabIndex = 9;
			this.MoveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
			// 
			// ResetDefaultsButton
			// 
			this.ResetDefaultsButton.Location = new System.Drawing.Point(232, 212);
			this.ResetDefaultsButton.Name = "ResetDefaultsButton";
			this.ResetDefaultsButton.Size = new System.Drawing.Size(96, 23);
			this.ResetDefaultsButton.TabIndex = 7;
			this.ResetDefaultsButton.Text = "Reset Defaults";
			this.ResetDefaultsButton.Click += new System.EventHandler(this.ResetDefaultsButton_Click);
			// 
			// ChartToolbarConfigForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(426, 288);
			this.Controls.Add(this.ResetDefaultsButton);
			this.Controls.Add(this.MoveDownButton);
			this.Controls.Add(this.MoveUpButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.Delete);
			this.Controls.Add(this.Add);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.AvailableView);
			this.Controls.Add(this.SelectedView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ChartToolbarConfigForm";
			this.Text = "Chart Toolbar Configuration";
			this.Load += new System.EventHandler(this.ChartToolbarConfigForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region UpdateAvList

		private void UpdateAvList()
		{
			m_AvList.Clear();
			foreach( ChartToolbarButtons button in m_AllList )
			{
				// Separator stays available even once chosen, so it can be added many times; every
				// other button is listed in only one of the two views.
				if( !IsButtonSelected( button ) || (button == ChartToolbarButtons.Separator) )
				{
					m_AvList.Add( button );
				}
			}
		}
		#endregion

		#region Buton Events


		/// <summary>
		/// ButtonOK has DialogResult.OK, so the form closes after this runs; Cancel never reaches
		/// here and leaves m_ButtonConfig untouched.
		/// </summary>
		private void ButtonOK_Click( object sender, System.EventArgs e )
		{
			m_ButtonConfig.Clear();
			foreach( ChartToolbarButtons button in m_SelList )
			{
				m_ButtonConfig.Add( button );
			}
		}
		#endregion

		#region LoadForm

		private void ChartToolbarConfigForm_Load( object sender, System.EventArgs e )
		{
			// Icons are looked up under "S" plus the field name and added in field order, skipping
			// Separator.
			System.Resources.ResourceManager res = new System.Resources.ResourceManager("Xceed.Chart.ImagesToolbar", this.GetType().Assembly);
			string imagePrefix= "S";
			
			System.Reflection.FieldInfo[] myFields = typeof(ChartToolbarButtons).GetFields( System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public );

			System.Drawing.Icon buttonImage;

			foreach( System.Reflection.FieldInfo fi in myFields )
			{
				if( fi.Name != "Separator" )
				{
					try
					{
						buttonImage = (Icon)res.GetObject(imagePrefix+fi.Name);
						imageList.Images.Add(buttonImage);
					}
					catch(Exception)
					{
						// On failure the key is shown and the loop moves on to the next field.
						MessageBox.Show( "Error loading toolbar image: " + imagePrefix + fi.Name );
					}
				}
			}

			// A Details view displays no items without a column, so each headerless view gets one
			// column slightly narrower than the control.
			ColumnHeader header = new ColumnHeader();
			header.Width = AvailableView.Width - 4;
			AvailableView.Columns.Add(header);

			header = new ColumnHeader();
			header.Width = SelectedView.Width - 4;
			SelectedView.Columns.Add(header);

			// Copies the config so edits stay local until OK.
			m_SelList.Clear();
			foreach( ChartToolbarButtons button in m_ButtonConfig )
			{
				m_SelList.Add( button );
			}

			// UpdateAvList must run first because UpdateAvListView reads m_AvList.
			UpdateAvList();
			UpdateAvListView();
			UpdateSelListView();
	
		}

		#endregion

		#region UpdateUI Events

		private void UpdateAvListView()
		{
			AvailableView.Items.Clear();
			foreach( ChartToolbarButtons b in m_AvList )
			{
				// The image index is the button's numeric value, which selects the icon added at
				// that position during Load.
				ListViewItem newViewItem = new ListViewItem(  b.ToString(), (int)b );
				
				AvailableView.Items.Add( newViewItem );
			}		
		}

		private void UpdateSelListView()
		{
			SelectedView.Items.Clear();
			
			foreach( ChartToolbarButtons b in m_SelList )
			{
				ListViewItem newViewItem = new ListViewItem(  b.ToString(), (int)b );
				SelectedView.Items.Add( newViewItem );
			}

			// Rebuilding clears the selection, so this call disables both move buttons until a row
			// is picked again.
			SelectedView_SelectedIndexChanged( null, null );
		}
		#endregion

		#region Move Delete Add

		private void Delete_Click( object sender, System.EventArgs e )
		{
			if( SelectedView.SelectedIndices.Count != 0 )
			{				
				// MultiSelect is off, so index 0 is the only selected row; removing it from
				// m_SelList makes the button reappear on the left, unless it is a Separator, which
				// is always listed.
				m_SelList.RemoveAt( SelectedView.SelectedIndices[ 0 ] );
				UpdateAvList();

				UpdateAvListView();
				UpdateSelListView();
			}
		}

		private void Add_Click( object sender, System.EventArgs e )
		{		
			if( AvailableView.SelectedIndices.Count != 0 )
			{	
				// The row index maps directly into m_AvList because UpdateAvListView adds rows in
				// list order.
				ChartToolbarButtons b = (ChartToolbarButtons)m_AvList[AvailableView.SelectedIndices[0]];
				m_SelList.Add( b );
				
				UpdateAvList();

				UpdateAvListView();
				UpdateSelListView();
			}
		}
		#endregion

		#region Button State Events

		private void AvailableView_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void SelectedView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With no selection, or a single item, neither move is possible.
			if( ( SelectedView.SelectedIndices.Count != 0 ) && (SelectedView.Items.Count > 1 ) )
			{
				if( SelectedView.SelectedIndices[ 0 ] == 0 )
				{
					MoveUpButton.Enabled = false;
				}
				else
				{
					MoveUpButton.Enabled = true;
				}
			
				// For example, with 5 items, selecting index 4 disables Move Down.
				if( SelectedView.SelectedIndices[ 0 ] == (SelectedView.Items.Count-1) )
				{
					MoveDownButton.Enabled = false;
				}
				else
				{
					MoveDownButton.Enabled = true;
				}
			}
			else
			{
				MoveUpButton.Enabled = false;
				MoveDownButton.Enabled = false;
			}

		}
	
				
		private void MoveDownButton_Click(object sender, System.EventArgs e)
		{
			if( SelectedView.SelectedIndices.Count != 0 )
			{
				int index = SelectedView.SelectedIndices[ 0 ];

				ChartToolbarButtons b = (ChartToolbarButtons)m_SelList[index];

				// index+1 stays in range because Move Down is disabled on the last row.
				m_SelList[index] = m_SelList[index+1];

				m_SelList[index+1] = b;
				
				// The rebuild drops the selection, so the moved item is reselected and scrolled
				// into view; selecting it raises SelectedIndexChanged, which refreshes the move
				// buttons.
				UpdateSelListView();

				SelectedView.Items[index+1].Selected = true;
				SelectedView.EnsureVisible( index+1 );
			}
		}

		private void MoveUpButton_Click(object sender, System.EventArgs e)
		{
			if( SelectedView.SelectedIndices.Count != 0 )
			{
				int index = SelectedView.SelectedIndices[ 0 ];
				
				ChartToolbarButtons b = (ChartToolbarButtons)m_SelList[index];

				// index-1 stays in range because Move Up is disabled on row 0.
				m_SelList[index] = m_SelList[index-1];
				m_SelList[index-1] = b;
				
				UpdateSelListView();

				SelectedView.Items[index-1].Selected = true;
				SelectedView.EnsureVisible( index-1 );
			}
		}
		#endregion
	
		#region ResetDefaults

		private void ResetDefaultsButton_Click(object sender, System.EventArgs e)
		{
			// Replaces the selection with a fixed default layout in which Separator appears
			// several times; the caller's config is still only changed on OK.
			m_SelList.Clear();

  			m_SelList.Add( ChartToolbarButtons.Load );
			m_SelList.Add( ChartToolbarButtons.Save );
			m_SelList.Add( ChartToolbarButtons.Separator );
			m_SelList.Add( ChartToolbarButtons.Print );
			m_SelList.Add( ChartToolbarButtons.Separator );
			m_SelList.Add( ChartToolbarButtons.ActiveChart );
			m_SelList.Add( ChartToolbarButtons.Wizard );
			m_SelList.Add( ChartToolbarButtons.ChartEditor );
			m_SelList.Add( ChartToolbarButtons.Separator );
			m_SelList.Add( ChartToolbarButtons.RotateLeft );
			m_SelList.Add( ChartToolbarButtons.RotateRight );
			m_SelList.Add( ChartToolbarButtons.ElevationUp );
			m_SelList.Add( ChartToolbarButtons.ElevationDown );
			m_SelList.Add( ChartToolbarButtons.ZoomIn );
			m_SelList.Add( ChartToolbarButtons.ZoomOut );
			m_SelList.Add( ChartToolbarButtons.ViewerRotationLeft );
			m_SelList.Add( ChartToolbarButtons.ViewerRotationRight );
			m_SelList.Add( ChartToolbarButtons.OffsetXLeft );
			m_SelList.Add( ChartToolbarButtons.OffsetXRight );
			m_SelList.Add( ChartToolbarButtons.OffsetYUp );
			m_SelList.Add( ChartToolbarButtons.OffsetYDown );
			m_SelList.Add( ChartToolbarButtons.Separator );
			m_SelList.Add( ChartToolbarButtons.IncreaseChartWidth );
			m_SelList.Add( ChartToolbarButtons.IncreaseChartHeight );
			m_SelList.Add( ChartToolbarButtons.IncreaseChartDepth );
			m_SelList.Add( ChartToolbarButtons.DecreaseChartWidth );
			m_SelList.Add( ChartToolbarButtons.DecreaseChartHeight );
			m_SelList.Add( ChartToolbarButtons.DecreaseChartDepth );
			m_SelList.Add( ChartToolbarButtons.Separator );
			m_SelList.Add( ChartToolbarButtons.Orthogonal );
			m_SelList.Add( ChartToolbarButtons.Perspective );
			m_SelList.Add( ChartToolbarButtons.View2D );
			m_SelList.Add( ChartToolbarButtons.PredefinedProjection );
			m_SelList.Add( ChartToolbarButtons.Separator );
			m_SelList.Add( ChartToolbarButtons.MouseTrackball );
			m_SelList.Add( ChartToolbarButtons.MouseZoom );
			m_SelList.Add( ChartToolbarButtons.MouseOffset );
			m_SelList.Add( ChartToolbarButtons.MouseDisabled );
			m_SelList.Add( ChartToolbarButtons.Separator );
			m_SelList.Add( ChartToolbarButtons.PredefinedLightScheme );
			m_SelList.Add( ChartToolbarButtons.Separator );
			m_SelList.Add( ChartToolbarButtons.ImageBorder );
			m_SelList.Add( ChartToolbarButtons.BackgroundFillEffect );

			// Buttons in the default layout leave the available list, so it is rebuilt before both
			// views.
			UpdateAvList();
			UpdateAvListView();
			UpdateSelListView();
		}


		/// <summary>
		/// Linear scan comparing enum values; used by UpdateAvList for every button, so rebuilding
		/// costs all buttons times the selection length.
		/// </summary>
		private bool IsButtonSelected( ChartToolbarButtons button )
		{
			foreach( ChartToolbarButtons b in m_SelList )
			{
				if( b == button )
					return true;
			}

			return false;
		}
		#endregion
	}
}
