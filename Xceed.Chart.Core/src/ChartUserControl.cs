/*
 * Shows a chart in a property grid and lets the user edit its margins and margin fit mode in a
 * panel below it. UpdateFromObject copies the chart's values into the controls, and UpdateObject
 * writes the controls back into a chart.
 */
using System;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
	class ChartUserControl : Xceed.Chart.Utilities.UserControlBase
	{
		protected Chart m_Chart;
		private NumericUpDown TopMarginUpDown;
		private NumericUpDown BottomMarginUpDown;
		private NumericUpDown LeftMarginUpDown;
		private NumericUpDown RightMarginUpDown;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private GroupBox groupBox2;
		private ComboBox MarginFitComboBox;

		private Label label5;
		private System.Windows.Forms.PropertyGrid PropertyGrid;
		private System.Windows.Forms.Panel Panel;

		private System.ComponentModel.Container components = null;

		public ChartUserControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.Panel = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.BottomMarginUpDown = new System.Windows.Forms.NumericUpDown();
			this.TopMarginUpDown = new System.Windows.Forms.NumericUpDown();
			this.RightMarginUpDown = new System.Windows.Forms.NumericUpDown();
			this.LeftMarginUpDown = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.MarginFitComboBox = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.Panel.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BottomMarginUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopMarginUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightMarginUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftMarginUpDown)).BeginInit();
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
			this.PropertyGrid.Size = new System.Drawing.Size(377, 223);
			this.PropertyGrid.TabIndex = 6;
			this.PropertyGrid.Text = "PropertyGrid";
			this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.groupBox2);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Panel.Location = new System.Drawing.Point(0, 223);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(377, 121);
			this.Panel.TabIndex = 7;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.BottomMarginUpDown);
			this.groupBox2.Controls.Add(this.TopMarginUpDown);
			this.groupBox2.Controls.Add(this.RightMarginUpDown);
			this.groupBox2.Controls.Add(this.LeftMarginUpDown);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.MarginFitComboBox);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(377, 121);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Chart Margins";
			// 
			// BottomMarginUpDown
			// 
			this.BottomMarginUpDown.Location = new System.Drawing.Point(200, 84);
			this.BottomMarginUpDown.Maximum = new System.Decimal(new int[] {
																			   100000,
																			   0,
																			   0,
																			   0});
			this.BottomMarginUpDown.Minimum = new System.Decimal(new int[] {
																			   100000,
																			   0,
																			   0,
																			   -2147483648});
			this.BottomMarginUpDown.Name = "BottomMarginUpDown";
			this.BottomMarginUpDown.Size = new System.Drawing.Size(78, 20);
			this.BottomMarginUpDown.TabIndex = 7;
			// 
			// TopMarginUpDown
			// 
			this.TopMarginUpDown.Location = new System.Drawing.Point(200, 57);
			this.TopMarginUpDown.Maximum = new System.Decimal(new int[] {
																			100000,
																			0,
																			0,
																			0});
			this.TopMarginUpDown.Minimum = new System.Decimal(new int[] {
																			100000,
																			0,
																			0,
																			-2147483648});
			this.TopMarginUpDown.Name = "TopMarginUpDown";
			this.TopMarginUpDown.Size = new System.Drawing.Size(78, 20);
			this.TopMarginUpDown.TabIndex = 5;
			this.TopMarginUpDown.Value = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			// 
			// RightMarginUpDown
			// 
			this.RightMarginUpDown.Location = new System.Drawing.Point(54, 84);
			this.RightMarginUpDown.Maximum = new System.Decimal(new int[] {
																			 100000,
																			 0,
																			 0,
																			 0});
			this.RightMarginUpDown.Minimum = new System.Decimal(new int[] {
																			 100000,
																			 0,
																			 0,
																			 -2147483648});
			this.RightMarginUpDown.Name = "RightMarginUpDown";
			this.RightMarginUpDown.Size = new System.Drawing.Size(78, 20);
			this.RightMarginUpDown.TabIndex = 3;
			this.RightMarginUpDown.Value = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			// 
			// LeftMarginUpDown
			// 
			this.LeftMarginUpDown.Location = new System.Drawing.Point(54, 57);
			this.LeftMarginUpDown.Maximum = new System.Decimal(new int[] {
																			100000,
																			0,
																			0,
																			0});
			this.LeftMarginUpDown.Minimum = new System.Decimal(new int[] {
																			100000,
																			0,
																			0,
																			-2147483648});
			this.LeftMarginUpDown.Name = "LeftMarginUpDown";
			this.LeftMarginUpDown.Size = new System.Drawing.Size(78, 20);
			this.LeftMarginUpDown.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(157, 92);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(45, 12);
			this.label4.TabIndex = 6;
			this.label4.Text = "Bottom:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(157, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Top:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(17, 90);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(39, 14);
			this.label2.TabIndex = 2;
			this.label2.Text = "Right:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(17, 63);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "Left:";
			// 
			// MarginFitComboBox
			// 
			this.MarginFitComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.MarginFitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MarginFitComboBox.Items.AddRange(new object[] {
																   "None",
																   "Fit",
																   "Stretch"});
			this.MarginFitComboBox.Location = new System.Drawing.Point(129, 21);
			this.MarginFitComboBox.Name = "MarginFitComboBox";
			this.MarginFitComboBox.Size = new System.Drawing.Size(149, 21);
			this.MarginFitComboBox.TabIndex = 9;
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.label5.Location = new System.Drawing.Point(17, 27);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(103, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Margin Fit Strategy:";
			// 
			// ChartUserControl
			// 
			this.Controls.Add(this.PropertyGrid);
			this.Controls.Add(this.Panel);
			this.Name = "ChartUserControl";
			this.Size = new System.Drawing.Size(377, 344);
			this.Panel.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BottomMarginUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopMarginUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightMarginUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftMarginUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public override void UpdateFromObject(object obj)
		{
			// With no chart, the grid is cleared and the margin panel is hidden.
			if(obj == null)
			{
				PropertyGrid.SelectedObject = null;
				Panel.Visible = false;
				return;
			}

			m_Chart = (Chart)obj;

			PropertyGrid.SelectedObject = m_Chart;
			Panel.Visible = true;

			// Right and Bottom are the rectangle's far edges (X + Width and Y + Height). The casts
			// drop fractions, so a margin of 10.7 shows as 10.
			LeftMarginUpDown.Value = (int)m_Chart.Margins.Left;
			RightMarginUpDown.Value = (int)m_Chart.Margins.Right;
			TopMarginUpDown.Value = (int)m_Chart.Margins.Top;
			BottomMarginUpDown.Value = (int)m_Chart.Margins.Bottom;

			// The combo box index and the margin mode value are used interchangeably here and in
			// UpdateObject, so the item order must follow the enum order.
			MarginFitComboBox.SelectedIndex = (int)m_Chart.MarginMode;

		}

		public override void UpdateObject(ref object obj)
		{
			if(obj == null)
			{
				// do nothing
			}
			else
			{
				Chart chart = (Chart) obj;
		
				// Edges become a location and a size: Left 5, Top 10, Right 95 and Bottom 90 give
				// location (5, 10) and size (90, 80), which reads back as the same four edges.
				chart.Margins = new System.Drawing.RectangleF(new System.Drawing.PointF((float)LeftMarginUpDown.Value, (float)TopMarginUpDown.Value), new System.Drawing.SizeF((float)(RightMarginUpDown.Value - LeftMarginUpDown.Value), (float)(BottomMarginUpDown.Value - TopMarginUpDown.Value)));

				chart.MarginMode = (Xceed.Chart.GraphicsCore.MarginMode)MarginFitComboBox.SelectedIndex;
			}
		}
	}
}
