// Stand-in for Xceed.Chart.Utilities.UniqueNumberCounter: hands out numbers that are unique in the process.
using System;
using System.Threading;

namespace Xceed.Chart.Utilities
{
	public class UniqueNumberCounter
	{
		private static int s_nLastNumber = 0;

		private UniqueNumberCounter()
		{
		}

		public static int GetNextUniqueNumber()
		{
			return Interlocked.Increment(ref s_nLastNumber);
		}
	}
}
