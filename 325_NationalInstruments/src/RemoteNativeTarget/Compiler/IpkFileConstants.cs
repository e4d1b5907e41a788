namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Constants used when dealing with IPK files, including the file extension.
    /// </summary>
    public static class IpkFileConstants
    {
        /// <summary>
        /// Includes the leading dot, e.g. "app" plus this gives "app.ipk".
        /// </summary>
        public static readonly string IpkFileExtension = ".ipk";
    }
}
