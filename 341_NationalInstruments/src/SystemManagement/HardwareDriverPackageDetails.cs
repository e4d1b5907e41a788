/*
 * Holds the result of checking one hardware driver package and turns it into a user-facing
 * message. Instances come only from the static factories, and each factory fixes a status.
 * Factories that take package info reject null, while NotAvailable and the parameterless
 * NotInstalled carry no package. Message is rebuilt from the status and package info on every read
 * until the setter overrides it. The format helpers fill localized templates using the current
 * culture.
 */
using System;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemManagement
{
	internal class HardwareDriverPackageDetails
	{
		/// <summary>
		/// The display template is read once, when the type is initialized.
		/// </summary>
		private static readonly string _packageDisplayFormat = LocalizedStrings.DisplayInstalledDriverWithVersion;

		private string _overriddenMessage;
		/// <summary>
		/// A separate flag lets an assigned null or empty string still count as an override.
		/// </summary>
		private bool _messageIsOverridden;

		public HardwareDriverPackageInfo PackageInfo { get; }
		public HardwareDriverStatus Status { get; }

		public string Message
		{
			get
			{
				if (_messageIsOverridden)
				{
					return _overriddenMessage;
				}
				switch (Status)
				{
					case HardwareDriverStatus.OptionalNotInstalled:
					case HardwareDriverStatus.NotInstalled:
						// The null-conditional is needed because the parameterless NotInstalled
						// leaves PackageInfo null. In that case, or when the display name is
						// empty, the generic not-installed text is used.
						if (!String.IsNullOrEmpty(PackageInfo?.DisplayName))
							return FormatDriverNotInstalled(PackageInfo.DisplayName);

						return LocalizedStrings.SystemDiagramCommands_HardwareSupportNotInstalled;
					// This branch and Success dereference PackageInfo directly; their factories
					// always supply it through the checking constructor.
					case HardwareDriverStatus.NotMinimumRequiredVersion:
						return FormatDriverNotRequiredVersion(PackageInfo.DisplayName,
																	PackageInfo.DisplayVersion,
																	PackageInfo.MinimumRequiredVersion);
					case HardwareDriverStatus.Success:
						return FormatPackageNameWithVersion(PackageInfo.DisplayName,
															PackageInfo.DisplayVersion);
					// NotAvailable's status, None, lands here.
					default:
						return LocalizedStrings.SystemDiagramCommands_HardwareSupportNotAvailable;
				}
			}
			set
			{
				_messageIsOverridden = true;
				_overriddenMessage = value;
			}
		}

		public static HardwareDriverPackageDetails NotAvailable()
		{
			return new HardwareDriverPackageDetails(HardwareDriverStatus.None);
		}

		public static HardwareDriverPackageDetails NotInstalled()
		{
			return new HardwareDriverPackageDetails(HardwareDriverStatus.NotInstalled);
		}

		public static HardwareDriverPackageDetails NotInstalled(HardwareDriverPackageInfo packageInfo)
		{
			// Required only chooses between the two not-installed statuses, and both produce the
			// same message text.
			var status = packageInfo.Required
						? HardwareDriverStatus.NotInstalled
						: HardwareDriverStatus.OptionalNotInstalled;
			return new HardwareDriverPackageDetails(packageInfo, status);
		}

		public static HardwareDriverPackageDetails NotMinimumRequiredVersion(HardwareDriverPackageInfo packageInfo)
		{
			return new HardwareDriverPackageDetails(packageInfo, HardwareDriverStatus.NotMinimumRequiredVersion);
		}

		public static HardwareDriverPackageDetails Installed(HardwareDriverPackageInfo packageInfo)
		{
			return new HardwareDriverPackageDetails(packageInfo, HardwareDriverStatus.Success);
		}

		private HardwareDriverPackageDetails(HardwareDriverPackageInfo packageInfo, HardwareDriverStatus status)
		{
			// This guard is why every factory that receives package info throws on null.
			if (packageInfo == null)
			{
				throw new ArgumentNullException(nameof(packageInfo));
			}

			PackageInfo = packageInfo;
			Status = status;
		}

		private HardwareDriverPackageDetails(HardwareDriverStatus status)
		{
			Status = status;
		}

		public static string FormatPackageNameWithVersion(string driverDisplayName, string installedVersion)
		{
			return String.Format(System.Globalization.CultureInfo.CurrentCulture, _packageDisplayFormat, driverDisplayName, installedVersion);
		}

		public static string FormatDriverNotInstalled(string driverDisplayName)
		{
			return String.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_AdditionalDriverNotInstalled, driverDisplayName);
		}

		/// <summary>
		/// The minimum version is passed as an object, so the template shows its own string
		/// conversion.
		/// </summary>
		public static string FormatDriverNotRequiredVersion(string driverDisplayName, string installedVersion, PackageManagement.PackageVersion requiredMinimumVersion)
		{
			return String.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_DriverIsNotRequiredMinimumVersion,
								   driverDisplayName, installedVersion, requiredMinimumVersion);
		}
	}
}
