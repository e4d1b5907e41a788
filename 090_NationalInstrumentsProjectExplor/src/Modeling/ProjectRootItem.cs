/*
 * Represents the project root in the explorer tree. Its one override takes the transaction manager
 * used for dirty tracking from the root's own envoy.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.ProjectExplorer.Modeling
{
    /// <summary>
    /// ProjectRootItem type
    /// </summary>
    public class ProjectRootItem : ProjectExplorerItem
    {
        internal ProjectRootItem(ProjectRootDataItem rootItem, ProjectManager projectManager) : base (rootItem, projectManager)
        {
        }

        /// <inheritdoc />
        internal override ITransactionManager TransactionManagerForDirty
        {
            // Dirty state for the root is tracked through the root envoy's transaction manager.
            get { return Envoy.TransactionManager; }
        }
    }
}
