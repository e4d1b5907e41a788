/*
 * Builds the startup info for the LabVIEW standalone application, choosing Comms or NXG branding
 * from the current product. A splash screen is created and shown only when the caller asks for
 * one, and its image also follows the Comms choice. Whether this is a Comms product can also be
 * decided separately from add-on license files.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Licensing;
using NationalInstruments.Shell;
using System.Windows;
using NationalInstruments.Restricted.LabVIEW.Application;

namespace NationalInstruments.LabVIEW.Application
{
	/// <summary>
	/// LabVIEW version
	/// </summary>
	[ExportProductInformation]
	public class LabVIEWDeclareProductInformation : LabVIEWProductInformationBase
	{
		/// <inheritdoc />
		public override StartupInfo CreateStartupInfo()
		{
			// Passing false means no splash screen is created for this path.
			return CreateLabVIEWStartupInfo(false);
		}
		
		/// <summary>
		/// Creates a startup info for LabVIEW NXG standalone app.
		/// </summary>
		/// <param name="showSplashScreen">If true connect the splash screen to the startup info. </param>
		internal static StartupInfo CreateLabVIEWStartupInfo(bool showSplashScreen)
		{
			var isComms = LabVIEWProductManager.Product == LabVIEWProduct.Comms;

			// When no splash screen is requested, null is passed to the startup info.
			var splashScreen = showSplashScreen ? GetSplashScreen(isComms) : null;
			return new LabVIEWThemedStartupInfo(
				default(CodeReadiness),
				splashScreen,
				isComms
			);
		}

		private static SplashScreen GetSplashScreen(bool isComms)
		{
			var splashScreen = new SplashScreen(isComms ? "Resources/SplashScreen_Comms_Lynx.png" : "Resources/SplashScreen_NXG_Lynx.png");
			// With autoClose false, the screen stays visible until Close is called on it.
			splashScreen.Show(autoClose: false);
			return splashScreen;
		}

		/// <inheritdoc />
		public override bool IsCommsProduct()
		{
			// Yields true only when the license folder exists and holds at least one file matching
			// the pattern; the existence check runs first, so files are listed only in a folder
			// that exists.
			var licenseFile = AddonLicenseHelper.GetAddonLicenseFolderLocation(new LabVIEWApplicationLicenseInfo());
			return LongPathDirectory.Exists(licenseFile)
			       && LongPathDirectory.EnumerateFiles(licenseFile, "LVCOMMS_STE*.ali").Any();
		}
	}
}
