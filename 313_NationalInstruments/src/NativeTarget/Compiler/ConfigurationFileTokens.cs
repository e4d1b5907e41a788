/*
 * String keys used to read and write entries in the runtime configuration file.
 */
namespace NationalInstruments.NativeTarget.Compiler
{
    public static class ConfigurationFileTokens
    {
        public const string EnableRemoteDebugTokenName = "RTMode";
        public const string RTProtocolPortTokenName = "RT_FPProtocol.Port";
        public const string DebugServerWaitOnLaunchTokenName = "DebugServerWaitOnLaunch";
        public const string ServiceLocatorPortTokenName = "ServiceLocatorPort";

        /// <summary>
        /// Names for an INI section and for a key, kept apart from the settings tokens above.
        /// </summary>
        public const string RuntimeEngineIniSectionName = "LVRT";
        public const string DllPathIniTokenName = "DLLPath";
    }
}
