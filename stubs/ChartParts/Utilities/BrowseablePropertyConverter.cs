// Stand-in for Xceed.Chart.Utilities.BrowseablePropertyConverter: shows an object as an expandable property
// whose sub-properties are the browsable ones.
using System;
using System.ComponentModel;

namespace Xceed.Chart.Utilities
{
	public class BrowseablePropertyConverter : ExpandableObjectConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(value, new Attribute[] { BrowsableAttribute.Yes });
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
