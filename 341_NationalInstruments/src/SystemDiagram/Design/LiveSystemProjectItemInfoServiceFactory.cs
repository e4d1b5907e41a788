/*
 * Supplies project item information for "SystemManagementDefinition" envoys. The service shows the
 * live system document name and reports no backing file: an empty full path, no additional paths,
 * and nothing to update when a path changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [ProvidedInterface(typeof(IProjectItemFileSupport))]
    [BindsToModelDefinitionType("SystemManagementDefinition")]
    [PartMetadata("ExportIdentifier", "{5226982D-8FED-47BE-93B5-A29EFF9D5E05}")]
    internal sealed class LiveSystemProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Each call creates a new, stateless service instance.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new LiveSystemProjectItemInfoService();
        }

        private sealed class LiveSystemProjectItemInfoService :
            SystemDiagramProjectItemInfoService,
            IProjectItemFileSupport
        {
            public override string DisplayName => LocalizedStrings.LiveSystemDocumentName;
            /// <summary>
            /// The empty path and empty additional paths mean no file is reported for the live
            /// system item.
            /// </summary>
            public string FullPath => String.Empty;
            public IEnumerable<string> AdditionalFullPaths => Enumerable.Empty<string>();

            public void OnPathChanged(
                string newPath,
                string oldPath,
                out IEnumerable<KeyValuePair<string, string>> additionalPathsToChange)
            {
                // The out parameter must be assigned, so it gets an empty set, and no other paths
                // follow a path change.
                additionalPathsToChange = Enumerable.Empty<KeyValuePair<string, string>>();
            }
        }
    }
}
