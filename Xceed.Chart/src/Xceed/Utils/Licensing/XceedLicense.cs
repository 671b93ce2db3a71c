/*
 * Base of the product licenses: keeps the key and the licenser type it was created with. A
 * derived license tells which product versions it allows and which type it licenses.
 */
using System;

namespace Xceed.Utils.Licensing
{
	internal abstract class XceedLicense
	{
		/// <summary>
		/// One product and version number that a license may be accepted for.
		/// </summary>
		public struct ProductVersion
		{
			public ProductVersion( LicenseProduct product, int nMajor, int nMinor )
			{
				m_Product = product;
				m_nMajor = nMajor;
				m_nMinor = nMinor;
			}

			private LicenseProduct m_Product;
			private int m_nMajor;
			private int m_nMinor;
		}

		protected XceedLicense( string licenseKey, Type licenserType )
		{
			m_sLicenseKey = licenseKey;
			m_LicenserType = licenserType;
		}

		protected abstract ProductVersion[] AllowedVersions { get; }

		protected abstract Type LicenseeType { get; }

		/// <summary>
		/// A license here is only made from the key given to Licenser.LicenseKey, never read from
		/// the registry.
		/// </summary>
		public bool IsFromRegistry
		{
			get { return false; }
		}

		private string m_sLicenseKey;
		private Type m_LicenserType;
	}
}
