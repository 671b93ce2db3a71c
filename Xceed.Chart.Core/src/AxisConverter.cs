/*
 * Supplies the property list for an axis in a tree view. It keeps only the browsable properties
 * that carry at least one of the requested attributes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The type converter class used to determine which properties of the Axis class
	/// will be shown in the Tree node  control.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class AxisConverter : TypeConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			// Without a context, no properties are returned.
			if(context == null)
				return null;

			object obj = value;
			PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(obj, new Attribute[]{new BrowsableAttribute(true)});
			PropertyDescriptorCollection collectionFiltered = new PropertyDescriptorCollection(null);

			for ( int i = 0 ; i < collection.Count ; i++)
			{
				// A failure on one property shows its message in a dialog and drops only that
				// property, then the loop continues.
				try
				{
					PropertyDescriptor pd = collection[i];
					bool bKeep = false;
					foreach(Attribute attr in attributes)
					{
						if(pd.Attributes.Contains(attr))
						{
							bKeep = true;
							break;
						}
					}

					if(bKeep)
						collectionFiltered.Add(pd);
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}

			return collectionFiltered;
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
