// Stand-in for Xceed.Chart.Utilities.IRebindable: an object that holds backpointers to the chart objects above it.
using System;

namespace Xceed.Chart.Utilities
{
	public interface IRebindable
	{
		void ClearBackpointers();
		void UpdateBackpointers(IRebindableParent parent);
	}
}
