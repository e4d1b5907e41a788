using System.Linq;
using NationalInstruments.RemoteNativeTarget.Compiler;

namespace NationalInstruments.Restricted.RealTime.Compiler
{
    /// <summary>
    /// Common constants related to built RealTime applications.
    /// </summary>
    internal static class RealTimeBuiltApplicationConstants
    {
        /// <summary>
        /// The RealTime controller's directory where built application is deployed.
        /// </summary>
        public const string BuiltApplicationDirectory = "/home/lvuser/brivevan/bin/builtapp";

        /// <summary>
        /// The RealTime controller's file owner for the built application.
        /// </summary>
        public const string BuiltApplicationFileOwner = "lvuser";

        /// <summary>
        /// The package description for IPK packages build from LabVIEW NXG RT application.
        /// </summary>
        public const string BuiltApplicationIpkPackageDescription = "NI LabVIEW NXG Real-Time Built Application.";

        /// <summary>
        /// The user defined field for the LabVIEW component name in IPK control file.
        /// </summary>
        public const string UserDefinedFieldForComponentRuntimeName = "XB-LabVIEWComponentName";

        /// <summary>
        /// The file permissions for the initialization script on RT controller.
        /// </summary>
        public const string InitializationScriptFilePermissions = "0755";

        /// <summary>
        ///  DebugSetting File Name - Interface for launcher for interrupt handling
        /// </summary>
        public const string DebugSettingFileName = "DebugSetting";
    }
}
