/*
 * An event argument that carries a PrintDocument, captured once in the constructor and held in a
 * protected field that derived classes can read.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Design;

using Xceed.Chart.Core;
using Xceed.Chart.Utilities;

namespace Xceed.Chart
{
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class PrintEventArgs : EventArgs
	{
		protected PrintDocument m_printDocument;
		public PrintEventArgs( PrintDocument printDocument ) : base()
		{
			m_printDocument = printDocument;
		}
		public PrintDocument Document { get{ return m_printDocument; } }
	}
}
