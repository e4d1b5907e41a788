// Stand-in for the string table that these files read through the accessors below. The table hides its text from
// a reader and is not in the tree: no text is put in its place, and every accessor gives an empty string.
namespace Licensing
{
    /// <summary>
    /// Code declared in namespace Licensing that names ResourceStrings unqualified gets this class,
    /// not the ones in App.Activation or Lookups, because a type in the enclosing namespace is
    /// found before imported ones. All members are static and take no input, so no state is shared
    /// between calls.
    /// </summary>
    internal static class ResourceStrings
    {
        /// <summary>
        /// BK and bw, like the other one- and two-letter names here, are separate from any
        /// same-spelled accessor in the other two tables, since each table is its own class.
        /// </summary>
        internal static string BK() => string.Empty;

        internal static string bw() => string.Empty;

        internal static string CallFailedMessage() => string.Empty;

        internal static string CallingMessage() => string.Empty;

        internal static string CallingWithArgumentsMessage() => string.Empty;

        internal static string CallingWithoutArgumentsMessage() => string.Empty;

        /// <summary>
        /// Accessors ending in Function, from CheckComponentFunction to SetServerListFunction, are
        /// grouped only by name. Nothing in this class ties one to another.
        /// </summary>
        internal static string CheckComponentFunction() => string.Empty;

        internal static string CheckoutCallingMessage() => string.Empty;

        internal static string CheckoutLicenseFunction() => string.Empty;

        internal static string CheckoutReturnedMessage() => string.Empty;

        internal static string ConnectServerFunction() => string.Empty;

        internal static string CoreLibraryName() => string.Empty;

        internal static string CoreLoadFailedMessage() => string.Empty;

        internal static string CoreVerificationFailedMessage() => string.Empty;

        internal static string CoreVerifiedMessage() => string.Empty;

        internal static string CY() => string.Empty;

        /// <summary>
        /// DE and De, DF and Df, and so on up to DJ and Dj, differ only by case, and C# keeps each
        /// as a distinct method. Renaming one to its partner's spelling would clash with an
        /// existing member of the same signature.
        /// </summary>
        internal static string DE() => string.Empty;

        internal static string De() => string.Empty;

        internal static string DF() => string.Empty;

        internal static string Df() => string.Empty;

        internal static string DG() => string.Empty;

        internal static string Dg() => string.Empty;

        internal static string DH() => string.Empty;

        internal static string Dh() => string.Empty;

        internal static string DI() => string.Empty;

        internal static string Di() => string.Empty;

        internal static string DisconnectServerFunction() => string.Empty;

        internal static string DJ() => string.Empty;

        internal static string Dj() => string.Empty;

        internal static string DK() => string.Empty;

        internal static string dn() => string.Empty;

        internal static string dO() => string.Empty;

        /// <summary>
        /// The method is named do. The @ prefix lets a C# keyword serve as an identifier, so
        /// callers must write ResourceStrings.@do().
        /// </summary>
        internal static string @do() => string.Empty;

        internal static string EG() => string.Empty;

        internal static string Eg() => string.Empty;

        internal static string EmptyText() => string.Empty;

        internal static string EnumerationStartFailedMessage() => string.Empty;

        internal static string EnumerationStartMessage() => string.Empty;

        internal static string fZ() => string.Empty;

        /// <summary>
        /// Gc is distinct from GC in App.Activation.ResourceStrings. They live in different classes
        /// and also differ in case.
        /// </summary>
        internal static string Gc() => string.Empty;

        internal static string GetComponentInfoFunction() => string.Empty;

        internal static string GetInstalledProductsFunction() => string.Empty;

        internal static string GetLicenseInfoCallingMessage() => string.Empty;

        internal static string GetLicenseInfoFailedMessage() => string.Empty;

        internal static string GetLicenseInfoFunction() => string.Empty;

        internal static string GetLicenseStringFunction() => string.Empty;

        /// <summary>
        /// HE through HK pair names by case the same way as the D series above, from HE and He to
        /// HJ and Hj, with HK standing alone.
        /// </summary>
        internal static string HE() => string.Empty;

        internal static string He() => string.Empty;

        internal static string HF() => string.Empty;

        internal static string Hf() => string.Empty;

        internal static string HG() => string.Empty;

        internal static string Hg() => string.Empty;

        internal static string HH() => string.Empty;

        internal static string Hh() => string.Empty;

        internal static string HI() => string.Empty;

        internal static string Hi() => string.Empty;

        internal static string HJ() => string.Empty;

        internal static string Hj() => string.Empty;

        internal static string HK() => string.Empty;

        internal static string KeyValueFormat() => string.Empty;

        internal static string LicenseInfoMessage() => string.Empty;

        internal static string NameVersionFormat() => string.Empty;

        internal static string NotEmptyText() => string.Empty;

        internal static string ProcessBufferFunction() => string.Empty;

        internal static string QueryLicenseAvailableFunction() => string.Empty;

        internal static string QueryLicenseCallingMessage() => string.Empty;

        internal static string QueryLicenseFailedMessage() => string.Empty;

        internal static string QueryLicenseReturnedMessage() => string.Empty;

        internal static string ReleaseHandleFunction() => string.Empty;

        internal static string ReturnedMessage() => string.Empty;

        internal static string SetLicenseOptionFunction() => string.Empty;

        internal static string SetServerListFunction() => string.Empty;

        internal static string SucceededMessage() => string.Empty;

        internal static string UnknownCheckoutResultMessage() => string.Empty;

        /// <summary>
        /// Like the App.Activation table, this one runs in case-insensitive alphabetical order with
        /// upper case first on ties (dO before do).
        /// </summary>
        internal static string z() => string.Empty;
    }
}
