/*
 * Edits a Legend through a property grid that fills the control, above a bottom panel holding a
 * drop-down of predefined legend style names. The drop-down is filled from the
 * PredefinedLegendStyle enum names on Load. UpdateFromObject binds the legend to the grid and
 * clears the selection. Picking a name applies that style to the legend and refreshes the grid.
 * UpdateObject does nothing, because the grid edits the bound legend directly.
 */
namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Xceed.Chart.Standard;
	using Xceed.Chart.Utilities;
	
	/// <summary>
	/// Summary description for LegendUserControl.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class LegendUserControl : Xceed.Chart.Utilities.UserControlBase
	{
		private System.Windows.Forms.Label	label1;
		private System.Windows.Forms.ComboBox	LegendStyleCombo;
		protected Legend m_Legend	= null;

		private System.Windows.Forms.Panel	Panel;
		private System.Windows.Forms.PropertyGrid	PropertyGrid;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LegendUserControl()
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
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.Panel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.LegendStyleCombo = new System.Windows.Forms.ComboBox();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.CommandsVisibleIfAvailable = true;
			this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PropertyGrid.LargeButtons = false;
			this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PropertyGrid.Location = new System.Drawing.Point(0, 0);
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.Size = new System.Drawing.Size(312, 229);
			this.PropertyGrid.TabIndex = 4;
			this.PropertyGrid.Text = "PropertyGrid";
			this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// Panel
			// 
			this.Panel.Controls.Add( this.label1 );
			this.Panel.Controls.Add( this.LegendStyleCombo );
			this.Panel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Panel.Location = new System.Drawing.Point(0, 229);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(312, 40);
			this.Panel.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(151, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Set Predefined Legend Style:";
			// 
			// LegendStyleCombo
			// 
			this.LegendStyleCombo.Anchor = ( ( System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Top );
			this.LegendStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LegendStyleCombo.ItemHeight = 13;
			this.LegendStyleCombo.Location = new System.Drawing.Point(161, 9);
			this.LegendStyleCombo.Name = "LegendStyleCombo";
			this.LegendStyleCombo.Size = new System.Drawing.Size(142, 21);
			this.LegendStyleCombo.TabIndex = 0;
			this.LegendStyleCombo.SelectedIndexChanged += new System.EventHandler(this.LegendStyleCombo_SelectedIndexChanged);
			// 
			// LegendUserControl
			// 
			this.Controls.Add( this.PropertyGrid );
			this.Controls.Add( this.Panel );
			this.Name = "LegendUserControl";
			this.Size = new System.Drawing.Size(312, 269);
			this.Load += new System.EventHandler(this.LegendUserControl_Load);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void LegendStyleCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing the selection in UpdateFromObject can raise this handler with index -1; the
			// check stops that reset from parsing a null item.
			if (m_Legend != null && LegendStyleCombo.SelectedIndex != -1)
			{
				string sstyle = (string)LegendStyleCombo.SelectedItem;
				// The items come only from Enum.GetNames, so each one parses; case is ignored.
				PredefinedLegendStyle nStyle = (PredefinedLegendStyle)System.Enum.Parse( typeof( PredefinedLegendStyle ), sstyle, true );
				m_Legend.SetPredefinedLegendStyle( nStyle );
			}
			PropertyGrid.Refresh();
		}

		private void LegendUserControl_Load(object sender, System.EventArgs e)
		{
			this.LegendStyleCombo.Items.AddRange( System.Enum.GetNames( typeof( PredefinedLegendStyle ) ) );
		}

		public override void UpdateFromObject(object obj)
		{
			// Reset the previously assigned object.
			m_Legend = (Legend)obj;
			// The combo is cleared after binding, so no style from an earlier legend still shows
			// as chosen.
			this.PropertyGrid.SelectedObject = m_Legend;
			// Reset the selected style combo.
			this.LegendStyleCombo.SelectedIndex = -1;
		}
		
		public override void UpdateObject(ref object obj)
		{
		}
	}
}
