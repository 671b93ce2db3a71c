using System;
using Xceed.Utils.Licensing;
using Xceed.Utils.Exceptions;

namespace Xceed.Chart
{
  /// <summary>
  /// License class for the Toolkit
  /// </summary>
  /// <remarks>
  /// You MUST call Licenser.LicenseKey = "XXXXX" before calling any method or touching any property of the Chart
  /// Toolkit.
  /// </remarks>
  public class Licenser
  {
    private static XceedLicense _license = null;
    private static string       _licenseKey = string.Empty;

    [ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
    [ System.ComponentModel.Browsable( false ) ]
    public static void Unlock()
    {
      m_fullyUnlock = true;
    }

    private static bool m_fullyUnlock=false;

    internal static void VerifyLicense()
    {
      if(!m_fullyUnlock)
      {
        XceedLicense license=_license;
      }
    }

    internal static void VerifyLicense(FeatureID featureId)
    {
      if(!m_fullyUnlock)
        VerifyLicense();
    }

    /// <summary>
    /// Gets the XceedLicense object.
    /// </summary>
    /// <remarks>This XceedLicense object determines the enabled features</remarks>
    internal static XceedLicense License
    {
      get
      {
        return _license;
      }
    }

    /// <summary>
    /// Set the license key before calling methods or touching 
    /// properties of the Toolkit.
    /// </summary>
    public static string LicenseKey
    {
      set
      {
        if( value == null )
          throw new ArgumentNullException( "LicenseKey" );

        if( (_license != null) && (_license.IsFromRegistry) )
        {
          ThrowException.ThrowLicenseException( null, null, typeof( Licenser ).FullName + ".LicenseKey must be set to a valid license key before InitializeComponent is called.  Please refer to the Licensing topic in the documentation for specific instructions on how to avoid this exception." );
        }

        _license = ChartLicense.CreateLicense( value, typeof( Licenser ) );
        _licenseKey = value;
      }

      get
      {
        return _licenseKey;
      }
    }
  }
}
