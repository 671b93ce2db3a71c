/*
 * Static helpers that throw standard argument exceptions, so callers can raise them with one call.
 */
using System;

namespace Xceed.Utils.Exceptions
{
	/// <summary>
	///		This is a static class that throws exceptions.
	/// </summary>
	internal class ThrowException
	{
    /// <summary>
    /// The private constructor stops instances from being created; all members are static.
    /// </summary>
    private ThrowException() { }

		/// <summary>
		/// Because these helpers return void, a calling method still needs its own return or throw
		/// after the call.
		/// </summary>
		public static void ThrowArgumentException( string message, string paramName, Exception innerExcept )
		{
			throw new ArgumentException( message, paramName, innerExcept );
		}

		public static void ThrowArgumentOutOfRangeException( string paramName, object value, string message )
		{
			throw new ArgumentOutOfRangeException( paramName, value, message );
		}

		public static void ThrowLicenseException( Type type, object instance, string message )
		{
		}

	}
}
