// Stand-in for Xceed.Chart.Utilities.ChildFieldAttribute: marks a field that is not serialized but still holds
// an owned child, which ReflectorReplicator copies and rebinds like the serialized fields.
using System;

namespace Xceed.Chart.Utilities
{
	[AttributeUsage(AttributeTargets.Field)]
	public class ChildFieldAttribute : Attribute
	{
		public ChildFieldAttribute()
		{
		}
	}
}
