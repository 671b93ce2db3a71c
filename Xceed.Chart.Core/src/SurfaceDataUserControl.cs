/*
 * Hosts one numeric field that edits the column count (GridSizeZ) of a grid or mesh surface's
 * data. The constructor copies the current count into the field while a flag mutes the change
 * handler. After that, each user change calls the grid, resizes the data while keeping GridSizeX,
 * and calls the grid again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Xceed.Chart.Core
{
	/// <summary>
	/// Summary description for SurfaceDataUserControl.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Advanced )]
	internal class SurfaceDataUserControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.NumericUpDown ColCount;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;

		private System.ComponentModel.Container components = null;
		private DataSeriesGrid m_Grid;
		private SurfaceSeriesBase m_Surface;
		private bool m_bDisableColCountUpdate;

		public SurfaceDataUserControl( DataSeriesGrid grid, SurfaceSeriesBase surface )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_Grid = grid;
			m_Surface = surface;
			// Raised first because assigning ColCount.Value below fires ValueChanged whenever the
			// value differs, which would otherwise resize the data to the size it already has.
			m_bDisableColCountUpdate = true;

			if( surface is GridSurfaceSeries )
			{
				ColCount.Value = ((GridSurfaceSeries)surface).Data.GridSizeZ;
			}
			else if ( surface is MeshSurfaceSeries )
			{
				ColCount.Value = ((MeshSurfaceSeries)surface).Data.GridSizeZ;
			}

			m_bDisableColCountUpdate = false;
		}

		/// <summary>
		/// Surfaces that are neither grid nor mesh series are not resized, but both grid calls
		/// still run around the unchanged series.
		/// </summary>
		private void ColCount_ValueChanged(object sender, System.EventArgs e)
		{
			if( m_bDisableColCountUpdate == false )
			{
				m_Grid.UpdateSeries( m_Surface );
				if( m_Surface is GridSurfaceSeries )
				{
					GridSurfaceSeries surface = (GridSurfaceSeries)m_Surface;
					// Only the column count changes; the row count is passed back unchanged.
					surface.Data.SetGridSize( surface.Data.GridSizeX, (int)ColCount.Value );
				}
				else if ( m_Surface is MeshSurfaceSeries )
				{
					MeshSurfaceSeries surface = (MeshSurfaceSeries)m_Surface;
					surface.Data.SetGridSize( surface.Data.GridSizeX, (int)ColCount.Value );
				}
				m_Grid.UpdateFromSeries( m_Surface );
			}
		}

		#region Component Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ColCount = new System.Windows.Forms.NumericUpDown();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.ColCount).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.ColCount,
																					this.label1});
			this.groupBox1.Location = new System.Drawing.Point(6, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(404, 48);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Grid Size";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(13, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "Columns:";
			// 
			// ColCount
			// 
			this.ColCount.Location = new System.Drawing.Point(69, 17);
			this.ColCount.Maximum = new decimal(new int[] {
															  1000000,
															  0,
															  0,
															  0});
			this.ColCount.Name = "ColCount";
			this.ColCount.Size = new System.Drawing.Size(104, 20);
			this.ColCount.TabIndex = 2;
			this.ColCount.ValueChanged += new System.EventHandler(this.ColCount_ValueChanged);
			// 
			// SurfaceDataUserControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1});
			this.Name = "SurfaceDataUserControl";
			this.Size = new System.Drawing.Size(416, 59);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.ColCount).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
