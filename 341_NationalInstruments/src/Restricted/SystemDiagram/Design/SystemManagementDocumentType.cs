/*
 * Registers a document type that creates SystemManagementDocument editors for the
 * SystemManagementDefinition model definition. It also registers an envoy service factory that
 * gives envoys of that model type a project-tree item. The item inherits the system diagram item
 * behavior, so opening goes through SystemDiagramActivator and the item cannot be renamed or
 * deleted. It shows a localized display name and reports no file paths and no extra path changes
 * when its path moves.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    [ExportDocumentAndFileType(typeof(SystemManagementDocument),
                               "SystemManagementDefinition",
                               typeof(SystemManagementDocumentType),
                               null,
                               null,
                               false,
                               "",
                               "{1}",
                               0.9,
                               "",
                               true,
                               false,
                               true,
                               "openDocument {0}",
                               "SystemDiagram/Design/Images/Document/SE_16x16.xml",
                               "SystemDiagram/Design/Images/Document/SE_32x32.xml",
                               "",
                               false,
                               default(UserAddableState),
                               true,
                               false,
                               "SystemDiagram/Design/Images/Document/placeholder.png",
                               "SystemDiagram/Design/Images/Document/placeholder.png",
                               true,
                               true,
                               default(CodeReadiness),
                               null,
                               default(CodeReadiness),
                               true,
                               false)]
    [PartMetadata(Metadata.ExportIdentifier, "{D6F66B7F-F614-42FB-93C3-3C1A5D5DBD29}")]
    class SystemManagementDocumentType : SystemManagementSourceFileType, IDocumentType
    {
        // MEF fills this through the Import attribute, and CreateDocument needs it set before any
        // call.
        [Import]
        public ICompositionHost Host { get; set; }

        public Document CreateDocument(Envoy envoy)
        {
            // The envoy argument is not used. The host is asked for a non-shared
            // SystemManagementDocument export.
            return Host.GetNonSharedExportedValue<SystemManagementDocument>();
        }

        public Envoy SelectAlternateEnvoyForDocument(Envoy envoy)
        {
            // Always returns the given envoy unchanged, so no alternate envoy is ever chosen.
            return envoy;
        }
    }

    /// <summary>
    /// Provides IProjectItemInfo for envoys bound to the SystemManagementDefinition model type and
    /// advertises IProjectItemFileSupport as well.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
	[ProvidedInterface(typeof(IProjectItemFileSupport))]
	[BindsToModelDefinitionType("SystemManagementDefinition")]
    [PartMetadata(Metadata.ExportIdentifier, "{5226982D-8FED-47BE-93B5-A29EFF9D5E05}")]
    class SystemManagementProjectItemInfoServiceFactory : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			// Every call returns a new service instance.
			return new SystemManagementProjectItemInfoService();
		}

		private class SystemManagementProjectItemInfoService : SystemDiagramProjectItemInfoService, IProjectItemFileSupport
        {
            public override string DisplayName
            {
                get
                {
                    return LocalizedStrings.SystemExplorerDocumentName;
                }
            }

			/// <summary>
			/// An empty path means the item has no backing file.
			/// </summary>
			public string FullPath => string.Empty;

			public System.Collections.Generic.IEnumerable<string> AdditionalFullPaths
			{
				get { return Enumerable.Empty<string>(); }
			}

			public void OnPathChanged(string newPath, string oldPath, out System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> additionalPathsToChange)
			{
				// A path change never asks for further paths to change; the out list is always
				// empty.
				additionalPathsToChange = Enumerable.Empty<System.Collections.Generic.KeyValuePair<string, string>>();
			}
		}
	}
}
