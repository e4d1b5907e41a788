/*
 * Summarizes whether required driver software is installed, for one package and for a set of
 * packages. RequiredSoftwarePackageDetails pairs a status with optional package info, is built
 * through static factories, and builds a localized message from the status unless a message has
 * been set. RequiredSoftwareDetails combines package details into one status and a set of distinct
 * messages, leaving out optional packages that are not installed. The static Format helpers build
 * the display strings and, on Linux, add the package name when it differs from the display name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
namespace NationalInstruments.SystemManagement
{
internal class RequiredSoftwareDetails
{
public RequiredSoftwareDetails(RequiredSoftwareStatus status) : this(status, Enumerable.Empty<string>())
{
}

public RequiredSoftwareDetails(RequiredSoftwareStatus status, IEnumerable<string> messages)
{
Status = status;
Messages = messages;
}

/// <summary>
/// Optional packages that are not installed affect neither the status nor the messages. The hash
/// set removes duplicates, so two packages with the same message give one entry.
/// </summary>
public RequiredSoftwareDetails(IEnumerable<RequiredSoftwarePackageDetails> packageDetails)
{
var missingSoftwareDetails = packageDetails.Where(p => p.Status != RequiredSoftwareStatus.OptionalNotInstalled);
UpdateStatus(missingSoftwareDetails);
Messages = missingSoftwareDetails.Select(p => p.Message).ToHashSet();
}

public RequiredSoftwareStatus Status { get; private set; }

public IEnumerable<string> Messages { get; protected set; }

/// <summary>
/// The last status in the sequence that is not Installed wins, not the most severe one. For
/// example, NotInstalled followed by NotMinimumRequiredVersion gives NotMinimumRequiredVersion, and
/// an empty sequence gives Installed.
/// </summary>
protected void UpdateStatus(IEnumerable<RequiredSoftwarePackageDetails> packageDetails)
{
var status = RequiredSoftwareStatus.Installed;
foreach (var result in packageDetails)
{
if (result.Status != RequiredSoftwareStatus.Installed)
{
status = result.Status;
}
}

Status = status;
}
}

internal sealed class RequiredSoftwarePackageDetails
{
/// <summary>
/// A separate flag marks the override, so setting Message to null still replaces the computed text.
/// </summary>
private string? _overriddenMessage;
private bool _messageIsOverridden;
/// <summary>
/// Read once, when the type initializes; the other format strings here are read on each call.
/// </summary>
private static readonly string _packageDisplayFormat = LocalizedStrings.DisplayInstalledDriverWithVersion;

public HardwareDriverPackageInfo? PackageInfo { get; }

public RequiredSoftwareStatus Status { get; }

/// <summary>
/// Computed on every read from Status and PackageInfo until the setter is used; after that the
/// stored value is always returned.
/// </summary>
public string? Message
{
get
{
if (_messageIsOverridden)
{
return _overriddenMessage;
}

switch (Status)
{
case RequiredSoftwareStatus.OptionalNotInstalled:
case RequiredSoftwareStatus.NotInstalled:
// Details made by NotInstalled() have no package and get the generic message, as does a package
// with no display name.
if (!string.IsNullOrEmpty(PackageInfo?.DisplayName))
{
return FormatDriverNotInstalled(PackageInfo!.DisplayName!, PackageInfo.PackageName);
}

return LocalizedStrings.SystemDiagramCommands_HardwareSupportNotInstalled;

case RequiredSoftwareStatus.NotMinimumRequiredVersion:
// Only the factory that takes a package creates this status, so PackageInfo is set here.
return FormatDriverNotRequiredVersion(PackageInfo!);

case RequiredSoftwareStatus.Installed:
// Version strings in oldstyle format have the revision counters appended to the version string (20.0.0.49664 (20.0f0)) Remove this extra data.
var displayVersion = PackageInfo!.SupportedPlatforms == PlatformSupportType.LinuxRealTime ? PackageManagementUtilities.GetShortPackageVersionString(PackageInfo.PackageVersion) : PackageInfo.DisplayVersion;
return FormatPackageNameWithVersion(PackageInfo.DisplayName!, PackageInfo.PackageName, displayVersion);

default:
// Covers None, which NotAvailable creates, and any other status.
return LocalizedStrings.SystemDiagramCommands_HardwareSupportNotAvailable;
}
}
set
{
_messageIsOverridden = true;
_overriddenMessage = value;
}
}

public static RequiredSoftwarePackageDetails NotAvailable()
{
return new RequiredSoftwarePackageDetails(RequiredSoftwareStatus.None);
}

public static RequiredSoftwarePackageDetails NotInstalled()
{
return new RequiredSoftwarePackageDetails(RequiredSoftwareStatus.NotInstalled);
}

public static RequiredSoftwarePackageDetails NotInstalled(HardwareDriverPackageInfo packageInfo)
{
// Packages that are not required become OptionalNotInstalled, which RequiredSoftwareDetails leaves
// out.
var status = packageInfo.Required ? RequiredSoftwareStatus.NotInstalled : RequiredSoftwareStatus.OptionalNotInstalled;
return new RequiredSoftwarePackageDetails(packageInfo, status);
}

public static RequiredSoftwarePackageDetails NotMinimumRequiredVersion(HardwareDriverPackageInfo packageInfo)
{
return new RequiredSoftwarePackageDetails(packageInfo, RequiredSoftwareStatus.NotMinimumRequiredVersion);
}

public static RequiredSoftwarePackageDetails Installed(HardwareDriverPackageInfo packageInfo)
{
return new RequiredSoftwarePackageDetails(packageInfo, RequiredSoftwareStatus.Installed);
}

/// <summary>
/// Every factory that takes a package goes through here, so a null package fails at creation rather
/// than later in Message.
/// </summary>
private RequiredSoftwarePackageDetails(HardwareDriverPackageInfo packageInfo, RequiredSoftwareStatus status)
{
if (packageInfo == null)
{
throw new ArgumentNullException(nameof(packageInfo));
}

PackageInfo = packageInfo;
Status = status;
}

private RequiredSoftwarePackageDetails(RequiredSoftwareStatus status)
{
Status = status;
}

public static string FormatPackageNameWithVersion(string driverDisplayName, string driverPackageName, string installedVersion)
{
var displayName = FormatDriverDisplayAndPackageName(driverDisplayName, driverPackageName);
return string.Format(CultureInfo.CurrentCulture, _packageDisplayFormat, displayName, installedVersion);
}

public static string FormatDriverNotInstalled(string driverDisplayName, string driverPackageName)
{
var displayName = FormatDriverDisplayAndPackageName(driverDisplayName, driverPackageName);
return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_AdditionalDriverNotInstalled, displayName);
}

public static string FormatDriverNotRequiredVersion(HardwareDriverPackageInfo packageInfo)
{
string driverVersion;
string requiredVersion;

// Short package versions are used when there is no minimum display version or the package targets
// only LinuxRealTime; otherwise both display versions are shown.
if (packageInfo.MinimumDisplayVersion == null || packageInfo.SupportedPlatforms == PlatformSupportType.LinuxRealTime)
{
// Version strings in oldstyle format have the revision counters appended to the version string (20.0.0.49664 (20.0f0)), need to remove this extra data.
driverVersion = PackageManagementUtilities.GetShortPackageVersionString(packageInfo.PackageVersion);
requiredVersion = PackageManagementUtilities.GetShortPackageVersionString(packageInfo.MinimumRequiredVersion);
}
else
{
driverVersion = packageInfo.DisplayVersion;
requiredVersion = packageInfo.MinimumDisplayVersion;
}

return FormatDriverNotRequiredVersion(packageInfo.DisplayName!, packageInfo.PackageName, driverVersion, requiredVersion);
}

public static string FormatDriverNotRequiredVersion(string driverDisplayName, string driverPackageName, string installedVersion, string requiredMinimumVersion)
{
var displayName = FormatDriverDisplayAndPackageName(driverDisplayName, driverPackageName);
return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_DriverIsNotRequiredMinimumVersion, displayName, installedVersion, requiredMinimumVersion);
}

public static string FormatDriverDisplayAndPackageName(string driverDisplayName, string driverPackageName)
{
// For example, on Linux a display name "Foo Driver" with package "foo-driver" gives "Foo Driver
// (foo-driver)"; on other systems, or when the two names are equal, only the display name is
// returned.
if (OSInformation.OSType == OSType.Linux && driverDisplayName != driverPackageName)
{
return driverDisplayName + " (" + driverPackageName + ")";
}

return driverDisplayName;
}
}
}
