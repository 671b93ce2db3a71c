/*
 * Holds a chart axis's stripes and provides the design-time editing for them. Add builds a stripe
 * from a from/to range, appends it, and then turns on its display at one wall chosen by the owning
 * axis's orientation. At design time, the editor opens a modal collection form seeded with the
 * incoming collection and returns the form's output collection. The user control shows the
 * selected stripe in a property grid and, for axes other than polar or radar, a checked list of
 * the axis's allowed walls. UpdateObject reads those checks back by position, so it depends on the
 * list being filled in the same order as m_arrAllowedWalls.
 */
using System;
using System.Drawing;
using Xceed.Chart.Utilities;
using System.Windows.Forms;
using Xceed.Chart.Standard;
using Xceed.Chart.Core;

namespace Xceed.Chart.Core
{
	#region AxisStripeCollection

	/// <summary>
	/// This class represents a collection of <see cref="AxisStripe"/> elements.
	/// </summary>
	[ System.Runtime.InteropServices.ClassInterfaceAttribute( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ), Serializable, System.ComponentModel.EditorAttribute( typeof( AxisStripeCollectionEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
	public class AxisStripeCollection : RebindableArrayList
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the AxisStripeCollection class.
		/// </summary>
		[ System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never ) ]
		public AxisStripeCollection() : base( typeof( AxisStripe ) ) { }
		#endregion

		#region Indexer
		/// <summary>
		/// Gets or sets the AxisStripe element at the specified index.
		/// </summary>
		public new AxisStripe this[ int index ]
		{
			// The cast throws InvalidCastException if the stored element is not an AxisStripe.
			get { return (AxisStripe)base[ index ]; }
			set { base[ index ] = value; }
		}
		#endregion

		#region Add methods
		/// <summary>
		/// Adds a new Stripe to the AxisStripeCollection.
		/// </summary>
		/// <param name="dFrom">The first dimensional point of the stripe.</param>
		/// <param name="dTo">The ending dimensional point of the stripe.</param>
		/// <returns>The added AxisStripe object.</returns>
		public AxisStripe Add( double dFrom, double dTo )
		{
			AxisStripe stripe = new AxisStripe();
			stripe.From = dFrom;
			stripe.To = dTo;
			// The stripe is already in the collection before the wall default below is applied.
			base.Add( stripe );

			// By default, a Stripe is set to be displayed at the first wall 
			// available perpendicular to the Axis to which it belongs.
			Axis axis = (Axis)this.m_Parent.ConvertTo( typeof( Axis ) );

			// A depth axis gets the Floor wall; every other orientation falls through and gets the
			// Back wall.
			if( axis.m_AxisOrientation == AxisOrientation.Depth )
			{
				stripe.SetShowAtWall( ChartWallType.Floor, true );
				return stripe;
			}

			stripe.SetShowAtWall( ChartWallType.Back, true );
			return stripe;
		} 
		#endregion
	}
	#endregion

	#region .NET Design-Time Editor.
	/// <summary>
	/// Class used to allow .NET to modify properties through a GUI at Design-Time.
	/// </summary>
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
	internal class AxisStripeCollectionEditor : System.Drawing.Design.UITypeEditor
	{
		public override Object EditValue( System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, Object inObj )
		{
			// The using block disposes the form only after m_CollectionOut has been read.
			using (AxisStripeCollectionForm form = new AxisStripeCollectionForm( true ))
			{
				form.m_CollectionIn = (AxisStripeCollection)inObj;
				// Cancel hands back the original object unchanged; any other dialog result returns
				// the form's output collection.
				if( form.ShowDialog() == DialogResult.Cancel )
					return inObj;
				return form.m_CollectionOut;
			}
		}

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
		{
			// Modal makes the property grid show an ellipsis button that invokes EditValue.
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}
	}
	#endregion

	#region AxisStripeCollectionForm

	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
	internal class AxisStripeCollectionForm : CollectionForm
	{
		public AxisStripeCollectionForm( bool bTopLevel )
		: base( "Axis Stripe Collection Editor", bTopLevel )
		{
			m_sAddButtonTooltip = "Add Stripe";
			m_sDeleteButtonTooltip = "Delete Stripe";
		}

		protected override Object CreateCollection()
		{
			// Gives the form an empty collection of the same type to fill.
			return new AxisStripeCollection();
		}

		protected override int GetImageIndex( Object obj, int index )
		{
			return ( (int)ImageList.Stripe );
		}

		protected override String GetObjectName( Object obj, int index )
		{
			// Labels come from the index passed in, so index 2 yields "Stripe - 2".
			return ( "Stripe - " + index.ToString() );
		}

		protected override Object OnAddButtonClicked()
		{
			// Unlike AxisStripeCollection.Add, a stripe created here gets no default wall.
			return new AxisStripe();
		}
	}
	#endregion

	#region AxisStripeUserControl

	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
	internal class AxisStripeUserControl : UserControlBase
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PropertyGrid PropertyGrid;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.CheckedListBox StripeWallList;
		private System.Windows.Forms.Panel WallsPanel;
		private System.ComponentModel.Container components = null;

		public AxisStripeUserControl()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Form designer code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.WallsPanel = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.StripeWallList = new System.Windows.Forms.CheckedListBox();
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.WallsPanel.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// WallsPanel
			// 
			this.WallsPanel.Controls.AddRange( new System.Windows.Forms.Control[] {
																					  this.groupBox2} );
			this.WallsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.WallsPanel.Location = new System.Drawing.Point( 0, 175 );
			this.WallsPanel.Name = "WallsPanel";
			this.WallsPanel.Size = new System.Drawing.Size( 374, 129 );
			this.WallsPanel.TabIndex = 8;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right );
			this.groupBox2.Controls.AddRange( new System.Windows.Forms.Control[] {
																					 this.label1,
																					 this.StripeWallList} );
			this.groupBox2.Location = new System.Drawing.Point( 8, 4 );
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size( 359, 120 );
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Stripes Visibility";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 9, 17 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 121, 14 );
			this.label1.TabIndex = 1;
			this.label1.Text = "Show At Walls:";
			// 
			// StripeWallList
			// 
			this.StripeWallList.Anchor = ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right );
			this.StripeWallList.CheckOnClick = true;
			this.StripeWallList.Location = new System.Drawing.Point( 9, 33 );
			this.StripeWallList.Name = "StripeWallList";
			this.StripeWallList.Size = new System.Drawing.Size( 340, 79 );
			this.StripeWallList.TabIndex = 2;
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.CommandsVisibleIfAvailable = true;
			this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PropertyGrid.LargeButtons = false;
			this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.Size = new System.Drawing.Size( 374, 304 );
			this.PropertyGrid.TabIndex = 6;
			this.PropertyGrid.Text = "PropertyGrid";
			this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point( 0, 304 );
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size( 374, 1 );
			this.splitter1.TabIndex = 7;
			this.splitter1.TabStop = false;
			// 
			// AxisStripeUserControl
			// 
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
																		   this.WallsPanel,
																		   this.PropertyGrid,
																		   this.splitter1} );
			this.Name = "AxisStripeUserControl";
			this.Size = new System.Drawing.Size( 374, 305 );
			this.WallsPanel.ResumeLayout( false );
			this.groupBox2.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion

		/// <summary>
		/// Loads a stripe into the grid and rebuilds the wall check list from its axis; a null
		/// object clears the grid and hides the wall panel.
		/// </summary>
		public override void UpdateFromObject( Object obj )
		{
			if( obj == null )
			{
				this.PropertyGrid.SelectedObject = null;
				this.WallsPanel.Visible = false;
				return;
			}
			else
			{
				AxisStripe stripe = (AxisStripe)obj;
				Axis axis = stripe.m_Axis;		
	
				// Initialize the PropertyGrid with the AxisStripe.
				this.PropertyGrid.SelectedObject = stripe;
				
				// Axis Stripes doesn't need to be displayed at walls when they belongs to Polar and
				// Radar Axes.
				if( ( axis is PolarAxis ) || ( axis is RadarAxis ) )
				{
					// Returns before the wall list is rebuilt, so items from an earlier stripe
					// stay in it while hidden.
					this.WallsPanel.Visible = false;
					return;
				}
				else
				{
					// Show Walls lists.
					this.WallsPanel.Visible = true;
				}

				// Build the check box list from the Axis perpendicular walls.
				this.StripeWallList.Items.Clear();
				Chart chart = axis.m_Chart;

				// Item i in the check list corresponds to entry i of m_arrAllowedWalls, with each
				// item's checked state taken from the stripe's current setting.
				for( int i=0; i< axis.m_arrAllowedWalls.Count; i++ )
				{
					ChartWall wall = chart.Walls.GetWall( (ChartWallType)axis.m_arrAllowedWalls[ i ] );
					bool bIsShown = stripe.GetShowAtWall(wall.m_Type);
					this.StripeWallList.Items.Add(wall.GetName(), bIsShown);
				}
			}
		}

		/// <summary>
		/// Writes the check list back to the stripe and does nothing when obj is null.
		/// </summary>
		public override void UpdateObject( ref Object obj )
		{				
			if( obj != null )
			{
				// Update the enables state of AxisStripe's walls.
				AxisStripe stripe = (AxisStripe)obj;
				Axis axis = stripe.m_Axis;		
		
				// Update Walls visibility property.
				for( int i=0; i< axis.m_arrAllowedWalls.Count; i++ )
				{
					ChartWallType wallType = ((ChartWallType)axis.m_arrAllowedWalls[i]);	
					// With allowed walls [Back, Left] and only item 1 checked, Back is switched
					// off and Left on.
					bool bIsChecked = StripeWallList.CheckedIndices.Contains( i );

					stripe.SetShowAtWall( wallType, bIsChecked );
				}
			}
		}
	}
	#endregion
}
