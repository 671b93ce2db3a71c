// Stand-in for Xceed.Chart.Standard.ICustomXmlSerializationReader: the reader that the chart objects
// import a saved XML chart state from, one object (begin, values, end) at a time.
using System;

namespace Xceed.Chart.Standard
{
	public interface ICustomXmlSerializationReader
	{
		void ReadObjectBegin(out object value);
		object ReadValue();
		void ReadObjectEnd();
	}
}
