using System.Diagnostics.CodeAnalysis;
using System.IO;

using Microsoft.Win32;

using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Describes a <see cref="CommandAction"/> to be used for launching an assistant application.
    /// </summary>
    public class LaunchAction : CommandAction
    {

        /// <summary>
        /// The application ID is added to this path to find the key for that application.
        /// </summary>
        internal const string RegistryPath = @"Software\National Instruments\UIXML\LaunchableApps\";

        private System.Collections.Generic.List<ArgSegmentDefinition> _argumentSegments;
        private string _appID;

        /// <summary>
        /// Initializes a new instance of the <see cref="LaunchAction" /> class.
        /// </summary>
        /// <param name="appID">The application ID.</param>
        /// <param name="argumentSegments">The argument segments.</param>
        public LaunchAction(string appID, System.Collections.Generic.List<ArgSegmentDefinition> argumentSegments)
        {
            _appID = appID;
            _argumentSegments = argumentSegments;
            InitializePath();
        }

        /// <summary>
        /// Gets the path of the executable being launched.  It reads the path from the registry at 
        /// HKEY_LOCAL_MACHINE Software/National Instruments/UIXML/LaunchableApps[AppID]/Path
        /// </summary>
        /// <value>The path of the executable being launched.</value>
        public string Path
        { 
            get; 
            private set; 
        }

        /// <summary>
        /// Gets the arguments to be passed into the executable process.
        /// </summary>
        /// <param name="bag">The property bag to use when values for segments need to be dynamically populated.</param>
        /// <returns>The arguments</returns>
        public string GetArguments(PropertyBag bag)
        {
            string args = string.Empty;
            foreach (var segment in _argumentSegments)
            {
                // Each segment receives this action's application ID, and the segments are joined
                // in list order.
                args += segment.GetValue(_appID, bag);
            }
            return args;
        }
        
        /// <summary>
        /// Initializes the path.
        /// </summary>
        private void InitializePath()
        {
            // The 64-bit registry view is read whatever the bitness of the process.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (RegistryKey key = baseKey.OpenSubKey(RegistryPath + _appID))
            {
                // When the key is missing, Path stays null. When the value is missing, Path is empty.
                if (key != null)
                {
                    var outPut = key.GetValue("Path");
                    Path = outPut == null ? string.Empty : outPut.ToString();
                }
            }
        }
    }
}
