namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Xceed.Chart.Utilities;

	/// <summary>
	/// The page of the DataSeriesSubset object: lists the ranges of indexes of the subset and adds,
	/// removes or clears ranges. It edits a copy of the subset that UpdateObject hands back.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class DataSeriesSubsetUserControl : Xceed.Chart.Utilities.UserControlBase
	{
		private System.Windows.Forms.Button	AddButton;
		private System.Windows.Forms.NumericUpDown	BeginUpDown;
		private System.Windows.Forms.Button	ClearButton;
		private System.Windows.Forms.NumericUpDown	EndUpDown;
		private System.Windows.Forms.Label	label1;
		private System.Windows.Forms.Label	label2;
		private System.Windows.Forms.Panel	Panel;
		private System.Windows.Forms.ListBox	RangesListBox;
		private System.Windows.Forms.Button	RemoveButton;
		protected DataSeriesSubset m_Subset	= new DataSeriesSubset();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DataSeriesSubsetUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.RangesListBox = new System.Windows.Forms.ListBox();
			this.Panel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.BeginUpDown = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.EndUpDown = new System.Windows.Forms.NumericUpDown();
			this.AddButton = new System.Windows.Forms.Button();
			this.RemoveButton = new System.Windows.Forms.Button();
			this.ClearButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.BeginUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EndUpDown)).BeginInit();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// RangesListBox
			// 
			this.RangesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RangesListBox.Location = new System.Drawing.Point(0, 0);
			this.RangesListBox.Name = "RangesListBox";
			this.RangesListBox.Size = new System.Drawing.Size(312, 199);
			this.RangesListBox.TabIndex = 0;
			// 
			// Panel
			// 
			this.Panel.Controls.Add( this.label1 );
			this.Panel.Controls.Add( this.BeginUpDown );
			this.Panel.Controls.Add( this.label2 );
			this.Panel.Controls.Add( this.EndUpDown );
			this.Panel.Controls.Add( this.AddButton );
			this.Panel.Controls.Add( this.RemoveButton );
			this.Panel.Controls.Add( this.ClearButton );
			this.Panel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Panel.Location = new System.Drawing.Point(0, 199);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(312, 70);
			this.Panel.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Begin:";
			// 
			// BeginUpDown
			// 
			this.BeginUpDown.Location = new System.Drawing.Point(50, 8);
			this.BeginUpDown.Maximum = new decimal(int.MaxValue);
			this.BeginUpDown.Name = "BeginUpDown";
			this.BeginUpDown.Size = new System.Drawing.Size(80, 20);
			this.BeginUpDown.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(140, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "End:";
			// 
			// EndUpDown
			// 
			this.EndUpDown.Location = new System.Drawing.Point(175, 8);
			this.EndUpDown.Maximum = new decimal(int.MaxValue);
			this.EndUpDown.Name = "EndUpDown";
			this.EndUpDown.Size = new System.Drawing.Size(80, 20);
			this.EndUpDown.TabIndex = 3;
			// 
			// AddButton
			// 
			this.AddButton.Location = new System.Drawing.Point(7, 38);
			this.AddButton.Name = "AddButton";
			this.AddButton.TabIndex = 4;
			this.AddButton.Text = "Add";
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// RemoveButton
			// 
			this.RemoveButton.Location = new System.Drawing.Point(90, 38);
			this.RemoveButton.Name = "RemoveButton";
			this.RemoveButton.TabIndex = 5;
			this.RemoveButton.Text = "Remove";
			this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
			// 
			// ClearButton
			// 
			this.ClearButton.Location = new System.Drawing.Point(173, 38);
			this.ClearButton.Name = "ClearButton";
			this.ClearButton.TabIndex = 6;
			this.ClearButton.Text = "Clear";
			this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
			// 
			// DataSeriesSubsetUserControl
			// 
			this.Controls.Add( this.RangesListBox );
			this.Controls.Add( this.Panel );
			this.Name = "DataSeriesSubsetUserControl";
			this.Size = new System.Drawing.Size(312, 269);
			((System.ComponentModel.ISupportInitialize)(this.BeginUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EndUpDown)).EndInit();
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_Subset.AddRange( (int)BeginUpDown.Value, (int)EndUpDown.Value );
			}
			catch( ArgumentException ex )
			{
				MessageBox.Show( ex.Message );
			}
			UpdateRangesList();
		}

		private void ClearButton_Click(object sender, System.EventArgs e)
		{
			m_Subset.Clear();
			UpdateRangesList();
		}

		private void RemoveButton_Click(object sender, System.EventArgs e)
		{
			int nRange = RangesListBox.SelectedIndex;
			if( nRange != -1 )
			{
				m_Subset.RemoveRange( (int)m_Subset.m_arrBegin[nRange], (int)m_Subset.m_arrEnd[nRange] );
				UpdateRangesList();
			}
		}

		/// <summary>
		/// One line per range of the edited subset: "5" for a single index, "2-7" for a range.
		/// </summary>
		private void UpdateRangesList()
		{
			RangesListBox.Items.Clear();
			for( int i = 0; i < m_Subset.m_arrBegin.Count; i++ )
			{
				int nBegin = (int)m_Subset.m_arrBegin[i];
				int nEnd = (int)m_Subset.m_arrEnd[i];
				RangesListBox.Items.Add( nBegin == nEnd ? nBegin.ToString() : nBegin.ToString() + "-" + nEnd.ToString() );
			}
		}

		public override void UpdateFromObject(object obj)
		{
			if( obj == null )
			{
				return;
			}

			m_Subset = (DataSeriesSubset)((DataSeriesSubset)obj).Clone();
			UpdateRangesList();
		}

		public override void UpdateObject(ref object obj)
		{
			if( obj == null )
			{
				return;
			}

			obj = m_Subset.Clone();
		}
	}
}
