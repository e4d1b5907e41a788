using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.Licensing;
using LicenseDefinition = NationalInstruments.MocCommon.Components.SourceModel.LicenseDefinition; // the component's own (390), which its licensing envoy holds; 309's MocCommon.Licensing one has the same name
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.ComponentEditor.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    // The component's user settings cache file (moved here from ComponentExtensions.cs; left out, see the project file).
    public static partial class ComponentExtensions
    {
        /// <summary>
        /// Gets the path to the cache file associated with this explicit component reference, or an empty string if one does not exist.
        /// </summary>
        public static string GetCacheFile(this ComponentDefinition componentDefinition)
        {
            // Only an explicit component has a referenced file service. The default component
            // throws here.
            if (componentDefinition.ReferencingEnvoy.GetReferencedFileService() == null)
            {
                throw new ArgumentException("componentDefinition must be an explicit source file (not the default component)");
            }

            string settingsFilePath = UserSettingsSerializer.GetSettingsFilePath(componentDefinition.EnvoyManager);
            // An empty string, not null, means no settings file exists.
            return LongPathFile.Exists(settingsFilePath) ? settingsFilePath : string.Empty;
        }
    }
}
