// Stand-in for the string table that these files read through the accessors below. The table hides its text from
// a reader and is not in the tree: no text is put in its place, and every accessor gives an empty string.
namespace App.Activation
{
    /// <summary>
    /// Holds only static, parameterless accessors, so nothing is cached and no state is shared
    /// between calls or callers. Licensing and Lookups each declare a ResourceStrings class of
    /// their own. Code inside App.Activation that writes the name unqualified gets this one,
    /// because a type in the enclosing namespace is found before any brought in by a using
    /// directive. A file that imports two of these namespaces has to qualify the name to avoid an
    /// ambiguity error.
    /// </summary>
    internal static class ResourceStrings
    {
        internal static string AcceptHeaderValue() => string.Empty;

        internal static string ActionKey() => string.Empty;

        internal static string ActionValue() => string.Empty;

        internal static string ActivationCodePath() => string.Empty;

        internal static string ActivationRequestFailed() => string.Empty;

        internal static string ActivationTypeKey() => string.Empty;

        internal static string ApplicationId() => string.Empty;

        /// <summary>
        /// Several names come in Element and Key pairs, such as ApplicationIdElement and
        /// ApplicationIdKey, or ComputerIdElement and ComputerIdKey. Each pair is two independent
        /// methods, so editing one leaves its partner as it is.
        /// </summary>
        internal static string ApplicationIdElement() => string.Empty;

        internal static string ApplicationIdKey() => string.Empty;

        /// <summary>
        /// ax, aY and ay differ only in letter case, and C# keeps them as three separate methods.
        /// Renaming one to another's spelling would clash with an existing member of the same
        /// signature.
        /// </summary>
        internal static string ax() => string.Empty;

        internal static string aY() => string.Empty;

        internal static string ay() => string.Empty;

        internal static string BatchPackagesElement() => string.Empty;

        /// <summary>
        /// cC, cI and ci are likewise three distinct members, with cI and ci told apart only by
        /// case.
        /// </summary>
        internal static string cC() => string.Empty;

        internal static string cI() => string.Empty;

        internal static string ci() => string.Empty;

        internal static string CodeKey() => string.Empty;

        internal static string ComputerIdElement() => string.Empty;

        internal static string ComputerIdKey() => string.Empty;

        internal static string CreatedLabel() => string.Empty;

        /// <summary>
        /// CultureName1 to CultureName3 are a numbered series of three. The class offers no
        /// collection of them, so code that wants all three must call each by name.
        /// </summary>
        internal static string CultureName1() => string.Empty;

        internal static string CultureName2() => string.Empty;

        internal static string CultureName3() => string.Empty;

        internal static string CustomerLabel() => string.Empty;

        internal static string CustomHeaderValue() => string.Empty;

        internal static string DataPathKey() => string.Empty;

        /// <summary>
        /// DC here, and Gb and GC below, are separate from similarly spelled accessors in the
        /// Licensing table, such as Gc, because each table is its own class.
        /// </summary>
        internal static string DC() => string.Empty;

        internal static string DefaultProductName() => string.Empty;

        internal static string DefaultProductVersion() => string.Empty;

        internal static string DefaultVendorCode() => string.Empty;

        internal static string DefaultVendorName() => string.Empty;

        internal static string DetailsElement() => string.Empty;

        internal static string EmailAddressKey() => string.Empty;

        internal static string EngineVersionElement() => string.Empty;

        internal static string EngineVersionKey() => string.Empty;

        internal static string EntitlementLineHashElement() => string.Empty;

        internal static string EntitlementLineIdElement() => string.Empty;

        internal static string EntitlementLineKey() => string.Empty;

        internal static string EvaluationKey() => string.Empty;

        internal static string EvaluationLabel() => string.Empty;

        internal static string EvaluationValue() => string.Empty;

        internal static string ExpirationDateElement() => string.Empty;

        internal static string ExpiresLabel() => string.Empty;

        internal static string FirstNameKey() => string.Empty;

        internal static string FloatingLabel() => string.Empty;

        internal static string Gb() => string.Empty;

        internal static string GC() => string.Empty;

        /// <summary>
        /// GroupFeature through GroupVersionTiny, along with KeyFormat, KeyNotValid, KeySeparator
        /// and VersionFormat, also exist under the same names in Lookups.ResourceStrings. The two
        /// sets are distinct methods, so changing one leaves the other unchanged.
        /// </summary>
        internal static string GroupFeature() => string.Empty;

        internal static string GroupProduct() => string.Empty;

        internal static string GroupVersion() => string.Empty;

        internal static string GroupVersionMajor() => string.Empty;

        internal static string GroupVersionMinor() => string.Empty;

        internal static string GroupVersionTiny() => string.Empty;

        internal static string HttpCodeElement() => string.Empty;

        internal static string IncompleteEntitlementMessage() => string.Empty;

        internal static string InvalidHttpCodeMessage() => string.Empty;

        internal static string InvalidResultCodeElementMessage() => string.Empty;

        internal static string InvalidResultCodeMessage() => string.Empty;

        internal static string InvalidStatusCodeMessage() => string.Empty;

        internal static string InvalidWindowSizeMessage() => string.Empty;

        internal static string KeycodeElement() => string.Empty;

        internal static string KeycodeKey() => string.Empty;

        internal static string KeycodeRequestElement() => string.Empty;

        internal static string KeyFormat() => string.Empty;

        internal static string KeyNotValid() => string.Empty;

        internal static string KeySeparator() => string.Empty;

        internal static string LabelSeparator() => string.Empty;

        /// <summary>
        /// LanguageCode1 to LanguageCode6 and the LocaleCode1 to LocaleCode6 accessors below form
        /// two series of six each. The number is part of each name, so a seventh entry means a new
        /// method here.
        /// </summary>
        internal static string LanguageCode1() => string.Empty;

        internal static string LanguageCode2() => string.Empty;

        internal static string LanguageCode3() => string.Empty;

        internal static string LanguageCode4() => string.Empty;

        internal static string LanguageCode5() => string.Empty;

        internal static string LanguageCode6() => string.Empty;

        internal static string LastNameKey() => string.Empty;

        internal static string LicenseVersionElement() => string.Empty;

        internal static string LocaleCode1() => string.Empty;

        internal static string LocaleCode2() => string.Empty;

        internal static string LocaleCode3() => string.Empty;

        internal static string LocaleCode4() => string.Empty;

        internal static string LocaleCode5() => string.Empty;

        internal static string LocaleCode6() => string.Empty;

        internal static string LocaleKey() => string.Empty;

        internal static string LogPathKey() => string.Empty;

        internal static string MissingEntitlementLineMessage() => string.Empty;

        internal static string MissingKeycodeMessage() => string.Empty;

        internal static string MissingStatusMessage() => string.Empty;

        internal static string NameElement() => string.Empty;

        internal static string NoPackagesMessage() => string.Empty;

        internal static string OrganizationKey() => string.Empty;

        internal static string PackageElement() => string.Empty;

        internal static string PackagesElement() => string.Empty;

        internal static string PathSuffix() => string.Empty;

        internal static string PermanentLabel() => string.Empty;

        internal static string ProfileIdElement() => string.Empty;

        internal static string ProfileIdKey() => string.Empty;

        /// <summary>
        /// These are eight keys, RequestField1Key to RequestField8Key. ActivationRequest has eight
        /// GetRequestField methods numbered the same way, and each of them returns null.
        /// </summary>
        internal static string RequestField1Key() => string.Empty;

        internal static string RequestField2Key() => string.Empty;

        internal static string RequestField3Key() => string.Empty;

        internal static string RequestField4Key() => string.Empty;

        internal static string RequestField5Key() => string.Empty;

        internal static string RequestField6Key() => string.Empty;

        internal static string RequestField7Key() => string.Empty;

        internal static string RequestField8Key() => string.Empty;

        /// <summary>
        /// ResponseLineSeparator and ResponseSeparator, like KeySeparator and LabelSeparator above,
        /// are independent accessors, and nothing in this class relates one separator to another.
        /// </summary>
        internal static string ResponseLineSeparator() => string.Empty;

        internal static string ResponseSeparator() => string.Empty;

        internal static string ResultCodeElement() => string.Empty;

        internal static string ResultCodeKey() => string.Empty;

        internal static string SourceKey() => string.Empty;

        internal static string StatusCodeElement() => string.Empty;

        internal static string StatusKey() => string.Empty;

        internal static string TransactionIdElement() => string.Empty;

        internal static string TrialLabel() => string.Empty;

        internal static string UnexpectedFileTypeMessage() => string.Empty;

        internal static string UnknownLabel() => string.Empty;

        internal static string VersionElement() => string.Empty;

        internal static string VersionFormat() => string.Empty;

        /// <summary>
        /// The table runs in case-insensitive alphabetical order, with upper case first where names
        /// tie (aY before ay). A new accessor therefore has one obvious place.
        /// </summary>
        internal static string WindowSizeElement() => string.Empty;
    }
}
