/*
 * Exception type for license key errors, based on ApplicationException. It offers the usual
 * message and inner-exception constructors.
 */
using System;

namespace Xceed.Utils.Licensing
{
	internal class XceedLicenseManagerException : ApplicationException
	{
		/// <summary>
		/// With no message given, the text says the license key could not be read.
		/// </summary>
		public XceedLicenseManagerException() : base("Error reading the license key")
		{
		}
		
		public XceedLicenseManagerException(string message) : base(message)
		{
		}
		
		public XceedLicenseManagerException( LicenseErrorCode errorCode )
		{
		}
		
		/// <summary>
		/// Keeps the underlying exception as InnerException.
		/// </summary>
		public XceedLicenseManagerException(string message, Exception inner) : base(message, inner )
		{
		}
		
	}
}
