/*
 * Extension helper that reads the folder kind from an envoy whose definition is a
 * ProjectFolderData.
 */
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.ProjectFolder
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal static class ProjectFolderItemHelpers
    {
        /// <summary>
        /// Casts the envoy's Definition to ProjectFolderData and returns its FolderType, so callers
        /// should pass only folder envoys.
        /// </summary>
        internal static ProjectFolderContainerType GetFolderTypeFromProjectItem(this Envoy item)
        {
            ProjectFolderData folder = item.Definition as ProjectFolderData;
            return folder.FolderType;
        }
    }
}
