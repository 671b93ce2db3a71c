// Stand-in for Xceed.Chart.Utilities.IRebindableParent: an object that its children reach the objects above them through.
using System;

namespace Xceed.Chart.Utilities
{
	public interface IRebindableParent
	{
		bool CanConvertTo(Type type);
		object ConvertTo(Type type);
	}
}
