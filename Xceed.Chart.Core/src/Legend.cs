/*
 * Positions and draws chart legends. A Legend owns a header text, a data grid and a footer text,
 * and keeps them in a list that is rebuilt in that fixed order whenever one of them is replaced.
 * Each render first runs Layout. Layout measures the components and stacks them vertically from
 * (0, 0), widens them all to the widest one, and turns the alignment and percentage margins into a
 * top-left corner. It then shifts every component there before the components draw themselves.
 * LegendCollection renders its legends in order and supplies each legend's index for interactivity
 * descriptions, while the parent and collection links are not serialized and are restored through
 * UpdateBackpointers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Summary description for Legend.
	/// </summary>
	[Serializable]
   [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
   public class Legend : System.ICloneable, IRebindable, IRebindableParent, IInteractivityCallback, IUserControlSupport
	{
		//******************************************************************
		internal Legend()
		{
			// The components must exist before RebuildLegendComponentsCollection runs, otherwise
			// the list would hold nulls instead of these instances.
			m_Header = new LegendText();
			m_Footer = new LegendText();
			m_LegendData = new LegendData();
			m_Backplane = new Backplane();
			m_Interactivity = new Interactivity();

			RebuildLegendComponentsCollection();

			m_nMode = LegendMode.Automatic;
			// TopRight gives Right and Top alignment, margins of 98 and 3 percent and RowsOnly
			// expansion, which matches the DefaultValue attributes on the position properties.
			SetPredefinedLegendStyle( PredefinedLegendStyle.TopRight );
		}

		//******************************************************************
		public void SetPredefinedLegendStyle( PredefinedLegendStyle style )
		{
			// Each style sets which edge or centre of the legend sits on the margin point, the two
			// margin percentages and the data expand mode. Top and Bottom use ColsOnly and the
			// other six use RowsOnly. A value not listed here leaves every setting unchanged.
			switch( style )
			{
				case PredefinedLegendStyle.Top:
				{
					// Setting the legend top-center
					// of the viewing area
					m_nHorzAlign = HorzAlign.Center;
					m_nVertAlign = VertAlign.Top;
					// Horizontal margin 50 with Center alignment puts the legend's middle at half
					// the surface width.
					m_nHorizontalMargin = 50;
					m_nVerticalMargin = 3;
					this.Data.ExpandMode = LegendExpandMode.ColsOnly;
					break;
				}

				case PredefinedLegendStyle.Bottom:
				{
					// Setting the legend bottom-center
					// of the viewing area
					m_nHorzAlign = HorzAlign.Center;
					m_nVertAlign = VertAlign.Bottom;
					m_nHorizontalMargin = 50;
					// 97 percent with Bottom alignment puts the legend's bottom edge at 97 percent
					// of the surface height.
					m_nVerticalMargin = 97;
					this.Data.ExpandMode = LegendExpandMode.ColsOnly;
					break;
				}

				case PredefinedLegendStyle.Left:
				{
					// Setting the control in the 
					// left-middle of the view
					// (with 2 percent margin)
					m_nHorzAlign = HorzAlign.Left;
					m_nVertAlign = VertAlign.Center;
					m_nHorizontalMargin = 2;
					m_nVerticalMargin = 50;
					this.Data.ExpandMode = LegendExpandMode.RowsOnly;
					break;
				}
				case PredefinedLegendStyle.Right:
				{
					// Setting the control in the 
					// right-middle of the view
					// (with 2 percent margin)
					m_nHorzAlign = HorzAlign.Right;
					m_nVertAlign = VertAlign.Center;
					// 98 percent with Right alignment puts the legend's right edge at 98 percent
					// of the surface width, which leaves a 2 percent gap.
					m_nHorizontalMargin = 98;
					m_nVerticalMargin = 50;
					this.Data.ExpandMode = LegendExpandMode.RowsOnly;
					break;
				}

				case PredefinedLegendStyle.TopRight:
				{
					// Setting the control in the 
					// right-top corner of the view
					// (with 2 percent margin)
					m_nHorzAlign = HorzAlign.Right;
					m_nVertAlign = VertAlign.Top;
					m_nHorizontalMargin = 98;
					m_nVerticalMargin = 3;
					this.Data.ExpandMode = LegendExpandMode.RowsOnly;
					break;
				}

				case PredefinedLegendStyle.TopLeft:
				{
					// Setting the control in the 
					// left-top corner of the view
					// (with 2 percent margin)
					m_nHorzAlign = HorzAlign.Left;
					m_nVertAlign = VertAlign.Top;
					m_nHorizontalMargin = 2;
					m_nVerticalMargin = 3;
					this.Data.ExpandMode = LegendExpandMode.RowsOnly;
					break;
				}

				case PredefinedLegendStyle.BottomRight:
				{
					// Setting the control in the 
					// right-bottom corner of the view
					// (with 2 percent margin)
					m_nHorzAlign = HorzAlign.Right;
					m_nVertAlign = VertAlign.Bottom;
					m_nHorizontalMargin = 98;
					m_nVerticalMargin = 97;
					this.Data.ExpandMode = LegendExpandMode.RowsOnly;
					break;
				}

				case PredefinedLegendStyle.BottomLeft:
				{
					// Setting the control in the 
					// left-bottom corner of the view
					// (with 2 percent margin)
					m_nHorzAlign = HorzAlign.Left;
					m_nVertAlign = VertAlign.Bottom;
					m_nHorizontalMargin = 2;
					m_nVerticalMargin = 97;
					this.Data.ExpandMode = LegendExpandMode.RowsOnly;
					break;
				}
			}
		}

      //******************************************************************
      [ Category( "Attributes" ),
      Description( "Gives you access to the Interactivity object associated with the legend" ) ]
      public Interactivity Interactivity
      {
         get
         {
            return m_Interactivity;
         }
         set
         {
            m_Interactivity = value;
         }
      }

		//******************************************************************
		private void RebuildLegendComponentsCollection()
		{
			// The field is NonSerialized, so after deserialization it is null until
			// CreateNonSerializedObjects calls this method.
			if( m_LegendComponents == null )
				m_LegendComponents = new System.Collections.ArrayList();
			// Clearing and refilling keeps the order header, data, footer, and MeasureAndOffset
			// stacks the components top to bottom in exactly that order.
			m_LegendComponents.Clear();
			m_LegendComponents.Add( m_Header );
			m_LegendComponents.Add( m_LegendData );
			m_LegendComponents.Add( m_Footer );
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal Rectangle LegendRectangle
		{
			get 
			{
				// Set only by Layout during rendering or by SetRectangle, and not serialized, so
				// it stays empty until the first render.
				return ( m_rcItem );
			}
		}

		//******************************************************************
		[ Category( "Content"           ), 
		Description( "Controls the mode of the legend" ),
		DefaultValue(LegendMode.Automatic )]
		public LegendMode Mode
		{
			get 
			{
				return ( m_nMode );
			}

			set 
			{
				// Items are cleared only when the mode actually changes; assigning the current
				// mode again keeps them.
				if(m_nMode != value ) 
				{
					m_LegendData.Items.Clear();
				}

				m_nMode = value; 
			}
		}

		//******************************************************************
		[ Category( "Content"           ),
		   Description( "The legend data when the legend operates in Custom mode" ) ]
		public LegendData Data
		{
			get 
			{
				return ( m_LegendData );
			}

			set 
			{	
				// The list is rebuilt so that layout and rendering use the new instance; assigning
				// the field alone would leave the list pointing at the old data.
				m_LegendData = value; 
				this.RebuildLegendComponentsCollection();
			}
		}

		//******************************************************************
		[ Category( "Content"           ), 
		Description( "The header of the legend" ) ]
		public LegendText Header
		{
			get 
			{
				return ( m_Header );
			}

			set 
			{	
				// Same rebuild as for Data, so the new header takes the first slot of the
				// component list.
				m_Header = value; 
				this.RebuildLegendComponentsCollection();
			}
		}

		//******************************************************************
		[ Category( "Content"           ),
		Description( "The footer of the legend" ) ]
		public LegendText Footer
		{
			get 
			{
				return ( m_Footer );
			}

			set 
			{	
				m_Footer = value;
				// Same rebuild as for Data, so the new footer takes the last slot of the component
				// list.
				this.RebuildLegendComponentsCollection();
			}
		}

		//******************************************************************
		[ Category( "Appearance"           ),
		    Description( "The backplane applied on the legend" ) ]
		public Backplane Backplane
		{
			get 
			{
				return ( m_Backplane );
			}

			set 
			{
				// The backplane is not one of the stacked components, so no rebuild is needed.
				m_Backplane = value; 
			}
		}

		//******************************************************************
		[ Category            ( "Position"                           ),
		  Description         ( "The vertical align of the " + 
									  				 "legend relative to the " + 
												   		   "vertical margin" ),
		  DefaultValue        ( VertAlign.Top                     ) ]
		public VertAlign VertAlign
		{
			get 
			{
				return m_nVertAlign;
			}

			set 
			{
				m_nVertAlign = value;
			}
		}

		//******************************************************************
		[ Category            ( "Position"                          ),
		  Description         ( "The horizontal align of the " + 
									   				"legend relative to the " + 
												  		  "horizontal margin" ),
		  DefaultValue        ( HorzAlign.Right                  ) ]
		public HorzAlign HorzAlign
		{
			get 
			{
				return m_nHorzAlign;
			}

			set 
			{
				m_nHorzAlign = value;
			}
		}

		//******************************************************************
		[ Category          ( "Position"                        ),
		  Description       ( "The horizontal margin of the " +
												"legend in percents of the "+
												"control view area width" ),
		  DefaultValue      ( 98                             )                       ]
		public int HorizontalMargin
		{
			get
			{
				return m_nHorizontalMargin;
			}

			set
			{
				// The value is not clamped, so 120 places the anchor point beyond the right edge
				// of the surface.
				m_nHorizontalMargin = value;
			}
		}

		//******************************************************************
		[ Category          ( "Position"                         ),
		  Description       ( "The vertical margin of the " +
												"legend in percents of the "+
												"control view area height" ),
		  DefaultValue      ( 3                               )                       ]
		public int VerticalMargin
		{
			get
			{
				return m_nVerticalMargin;
			}

			set
			{
				// Not clamped either; GetOriginPoint scales it against the surface height minus
				// one.
				m_nVerticalMargin = value;
			}
		}

		//******************************************************************
		// Miscellaneous Methods
		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected System.Drawing.Point GetOriginPoint( System.Drawing.Size szSurfaceDimensions )
		{
			// Returns the legend's top-left corner. The alignment offset moves it back by zero,
			// half or the whole legend size, so the chosen edge lands on the margin point, and
			// then the margin point is added. It reads m_rcItem's size, so the legend must be
			// measured first. Example: surface 801x601, legend 200 wide, Right alignment, margin
			// 98 gives x = -200 + 800*98/100 = 584. Top alignment with margin 3 gives y = 0 +
			// 600*3/100 = 18.
			int nXOffset, nYOffset;
		
			switch( m_nVertAlign )
			{
				case VertAlign.Center:
				{
					nYOffset = - m_rcItem.Height/2;
					break;
				}

				case VertAlign.Top:
				{
					nYOffset = 0; 
					break;
				}

				case VertAlign.Bottom:
				{
					nYOffset = - m_rcItem.Height;
					break;
				}

				default :
				{
					nYOffset = 0;
					break;
				}
			}
		
			switch( m_nHorzAlign)
			{
				case HorzAlign.Center:
				{
					nXOffset = - m_rcItem.Width/2;
					break;
				}
				case HorzAlign.Left:
				{
					nXOffset = 0; 
					break;
				}

				case HorzAlign.Right:
				{
					nXOffset = - m_rcItem.Width;
					break;
				}

				default:
				{
					nXOffset = 0;
					break;
				}
			}

		
			// Multiplying before dividing keeps integer precision, and using size minus one maps
			// 100 percent onto the last pixel index rather than one past it.
			nXOffset += (szSurfaceDimensions.Width - 1) * HorizontalMargin / 100;
			nYOffset += (szSurfaceDimensions.Height - 1) * VerticalMargin / 100;

			return( new Point( nXOffset, nYOffset ) );
		}

		//******************************************************************
		internal System.Drawing.Size MeasureAndOffset(Xceed.Chart.GraphicsCore.GraphicsDeviceBase device)
		{
			// Each component is measured at (0, 0) and moved down by the height accumulated so
			// far, and the result is the widest width and the total height. Example: a 120x20
			// header, a 180x60 grid and an empty footer (0x0) land at y 0, 20 and 80, giving
			// 180x80.
			System.Drawing.Size	csz = new System.Drawing.Size( 0, 0 );
			
			foreach( LegendComponent legendComponent in m_LegendComponents )
			{
				// Called before MeasureItem so any adjustment an override makes is already in
				// place when sizes are taken; the base implementation does nothing.
				legendComponent.Scale2DObjectProperties(device);

				legendComponent.MeasureItem( device );
				// MeasureItem resets the rectangle to the origin, so this offset is relative to
				// the legend's top and does not pile up across renders.
				legendComponent.Offset(new Size(0, csz.Height ));

				if( csz.Width < legendComponent.ItemRectangle.Width )
					csz.Width = legendComponent.ItemRectangle.Width;

				csz.Height += legendComponent.ItemRectangle.Height;
			}

			// Second pass: every component rectangle gets the legend width. The data items keep
			// their measured widths.
			foreach( LegendComponent legendComponent in m_LegendComponents )
			{
				legendComponent.SetWidth( csz.Width );
			}
				
			return csz;
		}

		//******************************************************************
		// Measures the legend and places it and its components on the surface.
		private void Layout(Xceed.Chart.GraphicsCore.GraphicsDeviceBase device)
		{
			// The size is computed first because GetOriginPoint reads m_rcItem's width and height.
			m_rcItem = new Rectangle( new Point( 0, 0 ), MeasureAndOffset( device ) );
			m_rcItem.Location = GetOriginPoint( device.m_RenderSurface.SurfaceDimensions );

			foreach( LegendComponent legendComponent in m_LegendComponents )
			{
				// Components were placed relative to (0, 0). This moves them, and the data items
				// through Offset, into surface coordinates.
				legendComponent.Offset( new Size( m_rcItem.Left, m_rcItem.Top ) );
			}
		}

		//******************************************************************
		internal void Render2D(Xceed.Chart.Graphics2D.GraphicsDeviceGDI device)
		{
			// A disabled legend is neither laid out nor drawn, so m_rcItem keeps whatever it held
			// before.
			if( m_nMode == LegendMode.Disabled )
				return;

			// Layout runs on every render, so size and position follow the current surface and
			// content.
			Layout( device );

			foreach( LegendComponent legendComponent in m_LegendComponents )
			{
				legendComponent.Render2D( device, this );
			}
		}

		//******************************************************************
		internal void Render(Xceed.Chart.GraphicsGL.GLDevice device)
		{
			if( m_nMode == LegendMode.Disabled )
				return;

			// Same path as Render2D, with the GL device passed to Layout as a GraphicsDeviceBase.
			Layout( device );

			foreach( LegendComponent legendComponent in m_LegendComponents )
			{
				legendComponent.Render( device, this );
			}
		}

		//******************************************************************
		public Rectangle GetRectangle()
     {
         // Returns the rectangle from the last layout, in surface coordinates.
         return (  m_rcItem  );
     }

		//******************************************************************
		public void SetRectangle( Rectangle rectangle )
     {
         // The next render's Layout overwrites this value.
         m_rcItem = rectangle;
     }

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
      public string GetEventDescription( int nID )
		{
			// Without the collection link, for example after ClearBackpointers, no description is
			// produced.
			if( m_LegendCollection == null)
			{
				return "";
			}
			 
			System.Text.StringBuilder strEventDescription = new System.Text.StringBuilder();

			strEventDescription.Append("<Legend> <parameter value = \"" );

			// The value is the legend's position in its owning collection; nID plays no part in
			// the result.
			strEventDescription.AppendFormat("{0:}\"",m_LegendCollection.LastIndexOf(this));

			strEventDescription.Append("/>  </Legend>");

			return strEventDescription.ToString();
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
      public void GetObjectDescription( int                            nID, 
													 ref Xceed.Chart.GraphicsCore.ObjectDescription objectDescription )
		{
			objectDescription.m_Object = this;
			objectDescription.m_nChartElement = ChartElement.Legend;
			// The single index is the legend's position in m_LegendCollection, found by
			// LastIndexOf as in GetEventDescription.
			objectDescription.m_arrIndices = new int[] { m_LegendCollection.LastIndexOf(this) };
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool CanConvertTo(Type parentType)
		{
			// True when this legend is of the requested type, or when some ancestor up the parent
			// chain can convert to it; ConvertTo checks in the same order.
			return parentType.IsInstanceOfType(this) || 
				   (m_Parent != null && m_Parent.CanConvertTo(parentType) );
		}

		//******************************************************************
		// IRebindable methods Methods
		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual object ConvertTo(Type parentType)
		{
			// Walks up the chain: this object, then whatever the parent converts to, otherwise
			// null. UpdateBackpointers uses this to find the owning LegendCollection.
			if( parentType.IsInstanceOfType(this) )
			{
				return this;
			}

			if(m_Parent != null && m_Parent.CanConvertTo(parentType) )
			{
				return m_Parent.ConvertTo(parentType);
			}

			return null;
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ClearBackpointers()
		{
			// Both links are NonSerialized; they are restored later by UpdateBackpointers.
			m_Parent = null;
			m_LegendCollection = null;
            ReflectorReplicator reflector = new ReflectorReplicator();
            reflector.ClearBackpointers(this);
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CreateNonSerializedObjects()
		{
            ReflectorReplicator reflector = new ReflectorReplicator();
            reflector.CreateNonSerializedObjects(this);
			// The component list is NonSerialized as well, so it is rebuilt from the header, data
			// and footer fields restored by deserialization.
			this.RebuildLegendComponentsCollection();
		}
	
		//******************************************************************
		public object Clone()
		{
            ReflectorReplicator reflector = new ReflectorReplicator();
	
			LegendDataItemCollection backuped_collection = null;

			// In Automatic mode the item collection is swapped for an empty one during
			// replication, so the copy starts with no items; the original collection is put back
			// afterwards.
			if( this.Mode == LegendMode.Automatic )
			{
				backuped_collection = m_LegendData.m_Items;
				m_LegendData.m_Items = new LegendDataItemCollection();
			}

            Legend clone = (Legend)reflector.Replicate( this );

			if( this.Mode == LegendMode.Automatic)
			{
				m_LegendData.m_Items = backuped_collection;
			}

			// The clone receives the original's parent, so its m_LegendCollection resolves to the
			// same collection the original belongs to.
			clone.UpdateBackpointers( this.m_Parent );

			return ( clone );
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetParent(IRebindableParent parent)
		{
			// Sets only the parent, unlike UpdateBackpointers, which also resolves the collection
			// and updates child objects.
			m_Parent = parent;
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void UpdateBackpointers(IRebindableParent parent)
		{
			m_Parent = parent;
			// ConvertTo returns null when no ancestor is a LegendCollection, and the cast then
			// leaves the field null. The reflector then updates the children with this legend as
			// their parent.
			m_LegendCollection = (LegendCollection)m_Parent.ConvertTo(typeof(LegendCollection));
            ReflectorReplicator reflector = new ReflectorReplicator();
            reflector.UpdateBackpointers(this,this);
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
      public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}
		
		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Xceed.Chart.GraphicsCore.ChartElement GetChartElement()
		{
			return ChartElement.Legend;
		}

		//******************************************************************
		public Xceed.Chart.Utilities.UserControlBase GetUserControl()
		{
			// A new editor control is created on each call.
			return new LegendUserControl();
		}

		//Attributes
		protected Backplane m_Backplane;

		/// <summary>
		/// The header and footer are also held by m_LegendComponents; replace them through the
		/// properties so the list stays in step.
		/// </summary>
		protected LegendText m_Footer; 
		protected LegendText m_Header;
		internal Interactivity m_Interactivity;

		/// <summary>
		/// Resolved from the parent chain in UpdateBackpointers, and null until then.
		/// </summary>
		[NonSerialized]
		internal LegendCollection m_LegendCollection;

		/// <summary>
		/// Rebuilt by CreateNonSerializedObjects after deserialization.
		/// </summary>
		[ NonSerialized ]
		[ ChildField ]
		protected System.Collections.ArrayList m_LegendComponents;

		protected LegendData m_LegendData;

		protected int m_nColCount;
		/// <summary>
		/// Percentages of the surface width and height, applied in GetOriginPoint.
		/// </summary>
		protected int m_nHorizontalMargin;
		protected HorzAlign m_nHorzAlign;

		protected LegendMode m_nMode;

		protected int m_nRowCount;
		protected VertAlign m_nVertAlign;
		protected int m_nVerticalMargin;

		/// <summary>
		/// Restored by SetParent or UpdateBackpointers after deserialization or cloning.
		/// </summary>
		[ NonSerialized ]
		internal IRebindableParent m_Parent;       
		/// <summary>
		/// Recomputed on each layout, so it is not persisted.
		/// </summary>
		[ NonSerialized ]
		protected Rectangle m_rcItem;
	}

	/// <summary>
	/// Summary description for LegendCollection.
	/// </summary>
	[
    Serializable,
    System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ),
    Editor(typeof(LegendCollectionEditor), typeof(UITypeEditor))
	]

	public class LegendCollection : RebindableArrayList
	{
		/// <summary>
		/// Passes Legend to the base list as its element type.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public LegendCollection():base(typeof(Legend))
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void ClearItemsFromAutoLegends()
		{
			// Only automatic legends are reset; legends in other modes keep their items.
			for(int nIdx = 0; nIdx < this.Count; nIdx++)
			{
				Legend legend = this[nIdx];

				if( legend.Mode == LegendMode.Automatic ) 
				{
					legend.Data.Items.Reset();
				}
			}

		}
		
		internal void Render2D(Xceed.Chart.Graphics2D.GraphicsDeviceGDI device)
		{
			// Legends are drawn in collection order.
			foreach( Legend legend in this)
			{
				legend.Render2D(device);
			}
		}

		internal void Render(Xceed.Chart.GraphicsGL.GLDevice device)
		{
			foreach( Legend legend in this)
			{
				legend.Render(device);
			}
		}

		public Legend Add()
		{
			// The Legend constructor is internal, so code outside the assembly creates legends
			// through this method; each new legend starts with the TopRight style.
			Legend legend = new Legend();
			base.Add(legend);
			return legend;
		}

		public Legend GetAt(int index)
		{
			return (Legend) base[index];
		}

		/// <summary>
		/// Hides the base indexer and casts the element to Legend, so an element of another type
		/// throws InvalidCastException.
		/// </summary>
		public new Legend this[int index]
		{
			get 
			{
				return (Legend) base[index];
			}
			set 
			{
				base[index] = value;
			}
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class LegendCollectionEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, Object inObj)
		{
			// Cancel returns the incoming collection unchanged; any other dialog result returns
			// the form's output collection. The using block disposes the form in both cases.
			using (LegendCollectionForm form = new LegendCollectionForm(true))
			{

				form.m_CollectionIn = (LegendCollection) inObj;

				if( form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
				{
					return inObj;
				}

				return form.m_CollectionOut;
			}
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Modal makes the property grid show a button that opens the dialog.
			return UITypeEditorEditStyle.Modal;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class LegendCollectionForm: CollectionForm
	{
		public LegendCollectionForm(bool bTopLevel):base("Legend Collection Editor",bTopLevel)
		{
			// Tooltips for the form's add and delete buttons.
			m_sAddButtonTooltip			= "Add Legend";
			m_sDeleteButtonTooltip		= "Delete Legend";
		}

		protected override object CreateCollection() 
		{
			return new LegendCollection();
		}

		protected override int GetImageIndex(object obj, int index)
		{
			// Every entry uses the same image index, whatever the object or its position.
			return 2;
		}

		protected override object OnAddButtonClicked()
		{
			// The form is in the same assembly, so it can call the internal Legend constructor.
			return new Legend();
		}

		protected override string GetObjectName(object obj, int index)
		{
			// Names entries by position, for example "Legend - 0".
			return "Legend - " + index.ToString();
		}
	}

	/// <summary>
	/// Summary description for LegendComponent.
	/// </summary>
	[ 
      Serializable,
      System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )
   ]

	public class LegendComponent : ICloneable, IRebindable
	{
		//******************************************************************
		internal Rectangle	ItemRectangle
		{
			// Set by MeasureItem, moved by Offset and widened by SetWidth during the legend's
			// layout.
			get { return ( m_rcItem ); }
			set { m_rcItem = value; }
		}

		//******************************************************************
		public virtual object Clone()
		{
            ReflectorReplicator reflector = new ReflectorReplicator();
            // The copy is produced by the reflector, not by a member-by-member copy written here.
            return reflector.Replicate(this);
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ClearBackpointers()
		{
			m_Parent = null;
            ReflectorReplicator reflector = new ReflectorReplicator();
            reflector.ClearBackpointers(this);
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CreateNonSerializedObjects()
		{
            ReflectorReplicator reflector = new ReflectorReplicator();
            reflector.CreateNonSerializedObjects(this);
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void UpdateBackpointers(IRebindableParent parent)
		{
			m_Parent = parent;
            ReflectorReplicator reflector = new ReflectorReplicator();
            // The component passes its own parent to the reflector, so its children are bound to
            // that same parent.
            reflector.UpdateBackpointers(this,m_Parent);
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		//******************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		//******************************************************************
		internal virtual void Scale2DObjectProperties(Xceed.Chart.GraphicsCore.GraphicsDeviceBase device)
		{
			// Empty default implementation
		}

		//******************************************************************
		// Measures the size of the component: the text of a header or footer, or the grid of
		// items of the legend data, whose items are laid out in rows and columns from (0, 0).
		internal void MeasureItem(Xceed.Chart.GraphicsCore.GraphicsDeviceBase device)
		{
			// Starting from an empty rectangle at the origin means empty text, or a type other
			// than LegendText or LegendData, measures as 0x0.
			m_rcItem = new Rectangle( 0, 0, 0, 0 );

			if( this is LegendText )
			{
				LegendText legendText = (LegendText)this;

				if( legendText.Text.Length > 0 )
				{
					Size szText = MeasureString( legendText.TextProps, legendText.Text );
					// The inflate values are added on both sides. Example: text of 100x16 with
					// InflateWidth 4 and InflateHeight 2 gives 108x20.
					m_rcItem.Width = szText.Width + 2 * legendText.InflateWidth;
					m_rcItem.Height = szText.Height + 2 * legendText.InflateHeight;
				}
			}
			else if( this is LegendData )
			{
				LegendData legendData = (LegendData)this;
				// The grid size comes from the dynamic counts. The first pass keeps the largest
				// item width per column and the largest height per row, and skips empty cells.
				int[] arrColWidths = new int[ legendData.GetDynamicColCount() ];
				int[] arrRowHeights = new int[ legendData.GetDynamicRowCount() ];

				for( int nRow = 0; nRow < arrRowHeights.Length; nRow++ )
				{
					for( int nCol = 0; nCol < arrColWidths.Length; nCol++ )
					{
						LegendDataItem item = legendData.GetRowCol( nRow, nCol );
						if( item == null )
							continue;

						Size szItem = item.MeasureDataItem( legendData );
						arrColWidths[ nCol ] = Math.Max( arrColWidths[ nCol ], szItem.Width );
						arrRowHeights[ nRow ] = Math.Max( arrRowHeights[ nRow ], szItem.Height );
					}
				}

				// The second pass places items at cumulative offsets. Example: columns of 40 and
				// 60 and rows of 18 and 22 put cell (1, 1) at (40, 18) with size 60x22, and the
				// total is 100x40.
				int nY = 0;
				for( int nRow = 0; nRow < arrRowHeights.Length; nRow++ )
				{
					int nX = 0;
					for( int nCol = 0; nCol < arrColWidths.Length; nCol++ )
					{
						LegendDataItem item = legendData.GetRowCol( nRow, nCol );
						if( item != null )
							item.ItemRectangle = new Rectangle( nX, nY, arrColWidths[ nCol ], arrRowHeights[ nRow ] );

						nX += arrColWidths[ nCol ];
					}
					nY += arrRowHeights[ nRow ];
					// Every row ends with the same nX, so this is the sum of the column widths;
					// with zero rows the width stays 0.
					m_rcItem.Width = nX;
				}
				m_rcItem.Height = nY;
			}
		}

		//******************************************************************
		// Gets the size of a text drawn with the font of the text properties.
		internal static Size MeasureString(ChartText textProps, string sText)
		{
			// The 1x1 bitmap only provides a Graphics to measure with, independent of the render
			// device. Rounding up keeps text from being clipped.
			using( Bitmap bitmap = new Bitmap( 1, 1 ) )
			using( Graphics graphics = Graphics.FromImage( bitmap ) )
			{
				SizeF szText = graphics.MeasureString( sText, textProps.Font );
				return new Size( (int)Math.Ceiling( szText.Width ), (int)Math.Ceiling( szText.Height ) );
			}
		}

		//******************************************************************
		// Moves the component, and the items of the legend data with it.
		internal void Offset(Size offset)
		{
			// For LegendData every item moves with the grid, so the item rectangles stay inside
			// the component rectangle.
			m_rcItem.Offset( offset.Width, offset.Height );

			if( this is LegendData )
			{
				foreach( LegendDataItem item in ((LegendData)this).Items )
				{
					Rectangle rcItem = item.ItemRectangle;
					rcItem.Offset( offset.Width, offset.Height );
					item.ItemRectangle = rcItem;
				}
			}
		}

		//******************************************************************
		internal void SetWidth(int width)
		{
			// Only the width changes; position and height stay as measured.
			m_rcItem.Width = width;
		}

      //******************************************************************
		internal virtual void Render2D(Xceed.Chart.Graphics2D.GraphicsDeviceGDI device, Legend legend)
		{
			// Empty default implementation
		}

		//******************************************************************
		internal virtual void Render(Xceed.Chart.GraphicsGL.GLDevice device, Legend legend)
		{
			// Empty default implementation
		}

		/// <summary>
		/// Not serialized; restored by SetParent or UpdateBackpointers.
		/// </summary>
		[ NonSerialized ]
		protected IRebindableParent m_Parent;
		/// <summary>
		/// Rebuilt by MeasureItem on every layout.
		/// </summary>
		[ NonSerialized ]
		protected Rectangle m_rcItem;
	}
}
