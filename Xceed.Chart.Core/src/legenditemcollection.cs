namespace Xceed.Chart.Core
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	using Xceed.Chart.Standard;
	using Xceed.Chart.Utilities;

	/// <summary>
	/// Represents a collection of LegendDataItems.
	/// </summary>
	[Serializable]
	[EditorAttribute( typeof( LegendDataItemCollectionEditor ), typeof( UITypeEditor ) )]
	[ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public class LegendDataItemCollection : RebindableArrayList
	{
		/// <summary>
		/// Constructs a LegendDataItemCollection object
		/// </summary>
		public LegendDataItemCollection() : base( typeof( LegendDataItem ) )
		{
		}

		/// <summary>
		/// Call to add a newly constructed Item to the collection. This is a custom
		/// add only for LegendDataItemCollection.
		/// </summary>
		/// <param name="item">The item to add.</param>
		/// <returns>the index of the item.</returns>
		internal int AddEx( LegendDataItem item )
		{
			item.UpdateBackpointersEx( this );
			AddNoRebind( item );
			FireOnChange();
			return this.Count - 1;
		}

		/// <summary>
		/// Removes all the items, as done before the automatic legends are populated again.
		/// </summary>
		internal void Reset()
		{
			Clear();
		}
	}

	/// <summary>
	/// Provides the editor interface for the LegendDataItemCollection.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class LegendDataItemCollectionEditor : UITypeEditor
	{
		/// <summary>
		/// Edits the value of the specified object using the editor style indicated by the UITypeEditorEditStyle method.
		/// </summary>
		/// <param name="context">The ITypeDescriptorContext that can be used to gain additional context information..</param>
		/// <param name="provider">The IServiceProvider that this editor can use to obtain services.</param>
		/// <param name="inObj">The object to edit.</param>
		/// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj )
		{
			using ( LegendDataItemCollectionForm frm = new LegendDataItemCollectionForm( true ) )
			{
				frm.m_CollectionIn = (LegendDataItemCollection)inObj;

				if ( frm.ShowDialog() == DialogResult.Cancel )
					return inObj;
				else
					return frm.m_CollectionOut;
			}
		}

		/// <summary>
		/// Gets the editor style used by the EditValue method.
		/// </summary>
		/// <param name="context">The ITypeDescriptorContext that can be used to gain additional context information..</param>
		/// <returns>A UITypeEditorEditStyle value that indicates the style of editor used by the EditValue method. If the UITypeEditor does not support this method, then GetEditStyle will return EditValueEditorStyle.None.</returns>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	/// <summary>
	/// Collection editor form used to edit LegendDataItemCollection objects.
	/// </summary>
	[ToolboxItem( false )]
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class LegendDataItemCollectionForm : CollectionForm
	{
		/// <summary>
		/// Constructs a LegendDataItemCollectionForm object.
		/// </summary>
		/// <param name="bTopLevel">A boolean which is true if this dialog is top level and should 
		/// popup its parent windows after being closed</param>
		public LegendDataItemCollectionForm( bool bTopLevel ) : 
			base( "Legend Data Item Collection Editor", bTopLevel )
		{
			m_sAddButtonTooltip		= "Add legend item";
			m_sDeleteButtonTooltip	= "Delete legend item";
		}
		
		/// <summary>
		/// Create a new object collection.
		/// </summary>
		/// <returns>A new collection object.</returns>
		protected override object CreateCollection()
		{
			return new LegendDataItemCollection();
		}

		/// <summary>
		/// Gets the number of custom buttons in addition to default Add and Delete buttons.
		/// </summary>
		/// <returns>The number of custom buttons. 0 by default.</returns>
		protected override int GetCustomButtonCount()
		{
			return 0;
		}

		/// <summary>
		/// Gets the image index for the given object and index. 
		/// This allows to set multiple types of images depending on type of object, etc.
		/// </summary>
		/// <param name="obj">The object for which an image is needed.</param>
		/// <param name="index">The index of the object.</param>
		/// <returns>The image index for the given object and index.</returns>
		protected override int GetImageIndex( object obj, int index )
		{
			return 1;
		}

		/// <summary>
		/// Gets the name of the object for the given object and index. 
		/// </summary>
		/// <param name="obj">The object for which a name is needed.</param>
		/// <param name="index">The index of the object.</param>
		/// <returns>The name of the object given its index.</returns>
		protected override string GetObjectName( object obj, int index )
		{
			return "Legend item - " + index.ToString();
		}

		/// <summary>
		/// Call back method for derived classes to add a new item when the add button is clicked.
		/// </summary>
		/// <returns>A new item.</returns>
		protected override object OnAddButtonClicked()
		{
			// Return a new LegendDataItem
			return new LegendDataItem();
		}
	}
}
