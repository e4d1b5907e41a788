// Stand-in for the string table that these files read through the accessors below. The table hides its text from
// a reader and is not in the tree: no text is put in its place, and every accessor gives an empty string.
namespace NationalInstruments.LicenseManagement.Engine
{
    /// <summary>
    /// Each accessor is a parameterless static method with no field behind it, so its result is the
    /// same whatever the call order, thread or culture. Because they are methods, not const fields,
    /// their results cannot be used in switch case labels, attribute arguments or other constant
    /// expressions.
    /// </summary>
    internal static class ResourceStrings
    {
        internal static string ActivationCodeErrorMessage() => string.Empty;

        internal static string ActivationErrorMessage() => string.Empty;

        internal static string AdminEmailKey() => string.Empty;

        internal static string AdminNameKey() => string.Empty;

        internal static string AdminPhoneKey() => string.Empty;

        internal static string AdminUrlKey() => string.Empty;

        internal static string BlockedPackageKey() => string.Empty;

        internal static string BorrowExpiredKey() => string.Empty;

        internal static string BorrowTooLongKey() => string.Empty;

        internal static string BorrowUnsupportedKey() => string.Empty;

        internal static string ClockDifferenceKey() => string.Empty;

        internal static string ClockRollbackKey() => string.Empty;

        internal static string DefaultServersChangedMessage() => string.Empty;

        internal static string DefaultServersKey() => string.Empty;

        internal static string DefaultServersSection() => string.Empty;

        internal static string DescriptionSeparator() => string.Empty;

        internal static string DongleMissingKey() => string.Empty;

        internal static string EnvironmentServersErrorMessage() => string.Empty;

        internal static string FamilyNotFoundMessage() => string.Empty;

        internal static string FamilyRequestAssertMessage() => string.Empty;

        internal static string FeatureNotFoundKey() => string.Empty;

        internal static string FeatureNotFoundNamedKey() => string.Empty;

        internal static string GeneralFailureKey() => string.Empty;

        internal static string IncompatibleServerKey() => string.Empty;

        internal static string InitializingActivatorMessage() => string.Empty;

        internal static string InitializingConfigMessage() => string.Empty;

        internal static string InvalidLicenseFileKey() => string.Empty;

        internal static string LicenseExpiredKey() => string.Empty;

        internal static string ListSeparator() => string.Empty;

        internal static string LoadServersErrorMessage() => string.Empty;

        internal static string LockedForDifferentMachineKey() => string.Empty;

        internal static string LockedForDifferentUserKey() => string.Empty;

        internal static string MalformedHelpLinkMessage() => string.Empty;

        internal static string NoPermissionKey() => string.Empty;

        internal static string NoSeatsKey() => string.Empty;

        internal static string PackageNotFoundMessage() => string.Empty;

        internal static string PackageRequestAssertMessage() => string.Empty;

        internal static string PortGroupName() => string.Empty;

        internal static string PrimaryServerVariable() => string.Empty;

        internal static string SaveServerInfoErrorMessage() => string.Empty;

        internal static string SecondaryServerVariable() => string.Empty;

        internal static string SerialNumberErrorMessage() => string.Empty;

        /// <summary>
        /// This accessor applies no culture. Whoever formats with its text chooses the culture, as
        /// StringUtils.FormatInternal does with the invariant culture and StringUtils.A with the
        /// current one.
        /// </summary>
        internal static string ServerFormat() => string.Empty;

        internal static string ServerGroupName() => string.Empty;

        internal static string ServerListChangedErrorMessage() => string.Empty;

        /// <summary>
        /// ServerListSeparator, ServerSeparator, ListSeparator and DescriptionSeparator are
        /// separate accessors, so changing one leaves the callers of the others untouched.
        /// </summary>
        internal static string ServerListSeparator() => string.Empty;

        internal static string ServerNamesKey() => string.Empty;

        internal static string ServerPattern() => string.Empty;

        internal static string ServerSectionPrefix() => string.Empty;

        internal static string ServerSeparator() => string.Empty;

        internal static string ServerUnavailableKey() => string.Empty;

        internal static string SettingUpActivatorMessage() => string.Empty;

        internal static string UnactivatedKey() => string.Empty;

        internal static string UserInfoErrorMessage() => string.Empty;

        internal static string VersionTooHighKey() => string.Empty;

        internal static string WriteDefaultServersErrorMessage() => string.Empty;
    }
}
