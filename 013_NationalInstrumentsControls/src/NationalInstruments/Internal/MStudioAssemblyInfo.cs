namespace NationalInstruments.Internal
{
    /// <summary>
    /// MStudio Assembly Info
    /// This class defines the major and minor version of mstudio.  
    /// </summary>
    internal class MStudioAssemblyInfo
    {
        /// <summary>
        /// Hardcoded Major version
        /// </summary>
        public const int MajorVersion = 19;
        /// <summary>
        /// Hard coded minor version
        /// </summary>
        public const int MinorVersion = 0;
        /// <summary>
        /// Hardcoded major.minor version
        /// </summary>
        public const string MajorMinorVersion = "19.0";
    }
}
