namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Indicates how to compile eagerly at Project Explorer commit time.
    /// </summary>
    public enum EagerCompileMode
    {
        /// <summary>
        /// Use the project eager compile user setting.
        /// This is the default mode.
        /// </summary>
        UseProjectUserSetting,

        /// <summary>
        /// Force disable eager compile for the compile cache.
        /// </summary>
        ForceDisableEagerCompile
    }
}
