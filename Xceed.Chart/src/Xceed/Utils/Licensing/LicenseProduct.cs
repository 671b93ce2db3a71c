/*
 * The products a license key names; ChartLicense allows versions of the chart product.
 */
namespace Xceed.Utils.Licensing
{
	internal enum LicenseProduct
	{
		XceedChartNET
	}
}
