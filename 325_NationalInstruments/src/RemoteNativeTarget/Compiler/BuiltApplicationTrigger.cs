namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Specifies the application trigger modes.
    /// </summary>
    public enum BuiltApplicationTrigger
    {
        /// <summary>
        /// The application is not triggered when the application has finished loading.
        /// </summary>
        None,
        /// <summary>
        /// Indicates the built application is triggered when the application has finished loading.
        /// </summary>
        Startup
    }
}
