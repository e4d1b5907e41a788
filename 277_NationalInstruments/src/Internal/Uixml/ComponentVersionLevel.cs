namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Represent the various possible versioning comparison levels.  Always assume
    /// a minimum level of Major.
    /// </summary>
    public enum ComponentVersionLevel
    {
        /// <summary>
        /// Only the major version number is taken into consideration when considering
        /// version equality.
        /// </summary>
        Major = 0,

        /// <summary>
        /// Only the major and minor version numbers are taken into consideration when considering
        /// version equality.
        /// </summary>
        Minor = 1,

        /// <summary>
        /// Only the major, minor and update version numbers are taken into consideration when considering
        /// version equality.
        /// </summary>
        Update = 2
    }
}
