namespace NationalInstruments.Core
{
    /// <summary>
    /// Enables you to determine the default value that NIExceptionHandler uses for the EnableSimpleCrashReporting setting.
    /// </summary>
    /// <remarks>
    /// OnWhenNotRelease -- EnableSimpleCrashReporting defaults to false if the product is a shipping product (executables and assemblies are tagged Release); Otherwise it defaults to true.
    /// Use this setting if your development team configures its executables and assemblies (within Debug Configurations and Release Configurations) such that Contiguous mode can be properly detected.
    /// AlwaysOn -- EnableSimpleCrashReporting defaults to true.
    /// AlwaysOff -- EnableSimpleCrashReporting defaults to false.
    /// </remarks>
    public enum ProductSimpleCrashReportingDefault
    {
        /// <summary>
        /// EnableSimpleCrashReporting defaults to false if the product is a shipping product (executables and assemblies are tagged Release); Otherwise it defaults to true.
        /// </summary>
        OnWhenNotRelease,

        /// <summary>
        /// EnableSimpleCrashReporting defaults to true.
        /// </summary>
        AlwaysOn,

        /// <summary>
        /// EnableSimpleCrashReporting defaults to false.
        /// </summary>
        AlwaysOff
    }
}
