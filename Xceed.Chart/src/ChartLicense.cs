/*
 * Supplies the base license type with the product versions a key may be accepted for and the
 * licensee type; because its constructor is private, instances can only be made inside this class.
 */
using System;
using Xceed.Utils.Licensing;

namespace Xceed.Chart
{
    internal class ChartLicense : XceedLicense
    {
        private ChartLicense( System.String licenseKey, System.Type licenserType ) : base( licenseKey, licenserType )
        {
        }

        public static XceedLicense CreateLicense( System.String licenseKey, System.Type licenserType )
        {
            return null;
        }

        protected override XceedLicense.ProductVersion[] AllowedVersions 
        {
            get
            {
                // Builds a fresh two-entry array on every read: the chart product with numbers 4,
                // 0 first, then 3, 0.
                XceedLicense.ProductVersion[] versions = new XceedLicense.ProductVersion[2];

                versions[0] = new XceedLicense.ProductVersion(LicenseProduct.XceedChartNET, 4, 0);
                versions[1] = new XceedLicense.ProductVersion(LicenseProduct.XceedChartNET, 3, 0);


                return versions;
            }
        }

        protected override Type LicenseeType
        {
            get { return typeof( Licenser ); }
        }

    }
}
