namespace NationalInstruments.Fgen.SystemDesign.Resources
{
    // Written new: the warning and error message provider (SystemModel/FgenWarningAndErrorMessageProvider.SEMDEC.cs) hands this
    // string table to the message translator; only the member it reads. Its texts are in LocalizedWarningsAndErrors.resx.

    /// <summary>
    /// The string table of the plug-in's warning and error messages, looked up by message key.
    /// </summary>
    internal static class LocalizedWarningsAndErrors
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Gets the resource manager of this string table.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.Fgen.SystemDesign.Resources.LocalizedWarningsAndErrors", typeof(LocalizedWarningsAndErrors).Assembly));
            }
        }
    }
}
