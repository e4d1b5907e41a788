namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// The form of package control-file fields (259's package builder writes its control file with it).
    /// Written new: declared in no part of this namespace.
    /// </summary>
    public static class PackageAttributeKey
    {
        /// <summary>
        /// Gives a yes/no control-file field's value ("yes" or "no", as <see cref="Package"/> reads its user-visible field).
        /// </summary>
        public static string BoolToDebianValue(bool value)
        {
            return value ? "yes" : "no";
        }
    }
}
