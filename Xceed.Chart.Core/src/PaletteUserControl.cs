using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Xceed.Chart.Utilities;
using Xceed.Chart.UIControls;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// This class is the UserControl associated to the Palette object. This user control is displayed in
	/// the property window (or browser) when the user wants to edit the entries of the Palette.
	/// </summary>
	/// <remarks>
	/// This user control MUST inherit from <see cref="UserControlBase"/>. 
	/// </remarks>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class PaletteUserControl : Xceed.Chart.Utilities.UserControlBase
	{
		#region Member variables

		protected Xceed.Chart.Core.Palette m_Palette;

		private System.Windows.Forms.DataGrid DataGrid;
		private System.Data.DataView DataView;

		private System.ComponentModel.Container components = null;

		#endregion

		public PaletteUserControl()
		{
			InitializeComponent();

			m_Palette	= new Palette();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DataView = new System.Data.DataView();
			this.DataGrid = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// DataGrid
			// 
			this.DataGrid.CaptionVisible = false;
			this.DataGrid.DataMember = "";
			this.DataGrid.DataSource = this.DataView;
			this.DataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.DataGrid.Name = "DataGrid";
			this.DataGrid.Size = new System.Drawing.Size(366, 236);
			this.DataGrid.TabIndex = 0;
			// 
			// PaletteUserControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.DataGrid});
			this.Name = "PaletteUserControl";
			this.Size = new System.Drawing.Size(366, 236);
			((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Methods
		public override void UpdateFromObject( object obj )
		{
			if ( obj == null )
			{
				return;
			}

			m_Palette	= (Palette) ( (Palette) obj).Clone();

			UpdatePaletteGrid();

			return;
		}

		public override void UpdateObject(ref object obj)
		{
			if ( obj == null )
			{
				return;
			}

			UpdatePaletteFromGrid();
			obj	= (object) m_Palette.Clone();

			return;
		}

		private void UpdatePaletteFromGrid()
		{
			m_Palette.Clear();

			for ( int i = 0; i < DataView.Table.Rows.Count; i++ )
			{
				m_Palette.Add( (double) DataView.Table.Rows[i][0], (Color) DataView.Table.Rows[i][1] );
			}
		}

		private void UpdatePaletteGrid()
		{
			System.Data.DataTable table = new System.Data.DataTable( "Palette" );
			table.Columns.Add( "Value", typeof( System.Double ) ).DefaultValue = (float) 0;
			table.Columns.Add( "Color", typeof( System.Drawing.Color ) ).DefaultValue = System.Drawing.Color.Red;

			// This makes sure the entries are unique while the display their value sorted from the lowest to the highest.
			IDictionaryEnumerator paletteEnumerator = m_Palette.m_ColorEntries.GetEnumerator();
			while ( paletteEnumerator.MoveNext() )
			{
				object[]	entryValue = new object[] { paletteEnumerator.Key, paletteEnumerator.Value };

				table.Rows.Add( entryValue );
			}

			DataView.Table = table;
			DataGrid.TableStyles.Clear();

			System.Windows.Forms.DataGridTableStyle tableStyle = new System.Windows.Forms.DataGridTableStyle();

			System.Windows.Forms.DataGridColumnStyle	columnStyle = null;
			columnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			columnStyle.HeaderText = "Value"; 
			columnStyle.MappingName = "Value";
			tableStyle.GridColumnStyles.Add( columnStyle );

			columnStyle = new DataGridColorColumnStyle();
			columnStyle.HeaderText = "Color"; 
			columnStyle.MappingName = "Color";
			tableStyle.GridColumnStyles.Add( columnStyle );

			tableStyle.DataGrid = DataGrid;
			tableStyle.MappingName = "Palette";
			DataGrid.TableStyles.Add( tableStyle );
		}
		#endregion
	}	// end of class definition
}
