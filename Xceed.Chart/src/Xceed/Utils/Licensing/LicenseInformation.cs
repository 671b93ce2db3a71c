/*
 * Defines the numeric codes and choices used while checking a license: error codes, the command
 * the analyzer returns after any dialog, and which notification dialog to show.
 */
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Xceed.Utils.Licensing
{
	/// <summary>
	/// The underlying type is uint because these codes are above int.MaxValue. Their order here
	/// does not follow their numeric order.
	/// </summary>
	internal enum LicenseErrorCode : uint
	{
		InvalidProductCode = 0x80040300,
		InvalidOriginCode = 0x80040301,
		InvalidVersion = 0x80040302,
		BufferTooSmall = 0x80040303,
		UnsupportedKey = 0x80040304,
		InvalidKeyLength = 0x80040305,
		ProductMismatch = 0x80040307,
		ReadRegistry = 0x8004030A,
		WriteRegistry = 0x80040309,
		ChecksumFailed = 0x80040306,
		VersionMismatch = 0x80040308
	}

	/// <summary>
	/// Tells the analyzer what actions to do after it analyses the license.
	/// It might show a dialog box telling the user something about the license. In this
	/// case it returns a value from this enum indicating what the user clicked and what to do.
	/// </summary>
	internal enum LicenseAnalyzerCommand
	{
		/// <summary>
		/// StartEvaluation has the explicit value 1001, so it never equals DoNothingCommand.
		/// </summary>
		DoNothingCommand = 0,			// Controls have already been unlocked. Continue as always.
		StartEvaluation = 1001			// This is the user's first trial with this version. Continue with the evaluation.
	};

	/// <summary>
	/// This enum defines the different dialog boxes that the license analyzer
	/// can show when it is reading the license.
	/// </summary>
	internal enum LicenseInformationType
	{
		/// <summary>
		/// The values are explicit, so they stay the same if members are reordered.
		/// </summary>
		NoNotification = 0,				// No notification needs to be shown.
		TrialWelcome = 1,				// Shows a trial welcome dialog.
		FirstTrial = 2,					// This is the first trial for this version.
		Trial = 3,						// This is NOT the first trial for the current version.
		TrialExpired = 4,				// A trial of the current version has expired.
		RegisteredOlderVersion = 5,		// The license is valid but is for an older version.
		FeatureRequireUpgrade = 6		// The license is not valid for a control within this version.
	};
}
