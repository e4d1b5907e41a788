namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Contains strings that describe the strings we pass in commands
    /// </summary>
    public static class SharedStrings
    {
        /// <summary>
        /// Prefix for projects on the brick.
        /// </summary>
        public const string PrettyProjectPrefix = "Projects/";
        /// <summary>
        /// Prefix for projects on the brick.
        /// </summary>
        public const string PrettyProjectName = "Projects";
        /// <summary>
        /// Prefix for applications on the brick.
        /// </summary>
        public const string PrettyAppPrefix = "Applications/";
        /// <summary>
        /// Prefix for applications on the brick.
        /// </summary>
        public const string PrettyAppName = "Applications";
        /// <summary>
        /// UnknownUserProgram may be the name of a program that doesn't have a pretty name (it was made outside
        /// LV or BP.
        /// </summary>
        public const string UnknownUserProgramName = "UnknownUserProgram";
    }
}
