// Stand-in for Xceed.Chart.Utilities.IUserControlSupport: an object that has an editing user control.
using System;

namespace Xceed.Chart.Utilities
{
	public interface IUserControlSupport
	{
		UserControlBase GetUserControl();
	}
}
