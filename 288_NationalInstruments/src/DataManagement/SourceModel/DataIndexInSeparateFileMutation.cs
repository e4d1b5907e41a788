using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// The mutation factory for the conversion from the Research and Development Data Depot to the Core Data Pane Item Depot
    /// Will only determine a mutation is needed if there exists items that need to be moment around.
    /// </summary>
    [ExportProjectMutationFactory("http://www.ni.com/Data", "6.2.0d0")]
    public class DataIndexInSeparateFileMutationFactory : IProjectMutationFactory
    {
        /// <inheritdoc />
        public IProjectMutation CreateMutation(Project project, IParsableVersionInformation parsedVersionInformation)
        {
            // The factory always returns a mutation; whether any work happens is decided by the
            // mutation itself through NumberOfMutationSteps.
            return new DataIndexInSeparateFileMutation(project);
        }
    }

    /// <summary>
    /// This converts LabVIEW saved state, now stored within a Research and Development "Data Depot" to the Core "Data Depot", which uses the data pane.
    /// This will be run on a TDMS library file going from serialize write 6.2 to 6.3.
    /// </summary>
    internal sealed class DataIndexInSeparateFileMutation : IProjectMutation
    {
        /// <summary>
        /// Captured when the mutation is constructed, before MutateAsync runs; null when the
        /// project has no legacy data depot.
        /// </summary>
        private readonly Envoy _oldDataDepotScope;
        private readonly bool _anyEnvoysToMove;

        public DateTime DateAdded => new DateTime(2018, 5, 31);

        /// <summary>
        /// Zero steps when there is nothing to move, so the host can skip this mutation entirely.
        /// </summary>
        public uint NumberOfMutationSteps
        {
            get
            {
                if (!ShouldRunMutation)
                {
                    return 0;
                }

                return 1;
            }
        }

        private bool ShouldRunMutation
        {
            get
            {
                return _anyEnvoysToMove;
            }
        }

        public DataIndexInSeparateFileMutation(Project project)
        {
            _oldDataDepotScope = GetLegacyEmbeddedDataScope(project);
            // With no legacy scope the item query yields an empty sequence, so this is false and
            // the mutation does nothing.
            _anyEnvoysToMove = GetDataPaneItemsToReparent(_oldDataDepotScope).Any();
        }

        public async Task<bool> MutateAsync(Project project, IProgress<IShowProgress> progress)
        {
            if (!ShouldRunMutation)
            {
                return false;
            }

            // Duplicate the old data pane items under the new data scope within a transaction.
            var newDataScope = await DataPaneProjectExtensions.GetOrCreateDataScopeAsync(project);

            // The items are queried again here so the merge uses the scope's current contents, not
            // the snapshot taken at construction.
            var envoysToMove = GetDataPaneItemsToReparent(_oldDataDepotScope);
            using (var txn = newDataScope.TransactionManager.BeginTransaction("duplicate old data pane items under new data depot scope", TransactionPurpose.Persistent))
            {
                // The items are duplicated into the new scope instead of moved, so the old scope
                // can be deleted afterwards without losing them.
                MergeScriptBuilder.Create(envoysToMove, project.Host).CreateResult(true).MergeInto(newDataScope);
                txn.Commit();
            }

            // Remove the old Data Depot. Must be after we merge all the aliases into the new scope
            using (var txn = _oldDataDepotScope.TransactionManager.BeginTransaction("remove old data depot scope", TransactionPurpose.Persistent))
            {
                // This must come after the merge commit; deleting first would drop the items
                // before their copies exist.
                _oldDataDepotScope.Delete();
                txn.Commit();
            }

            // All data pane item source have been modified and moved to a separate file. Must save now or the assets point to sources that no longer load.
            await project.SaveAsync();
            // Must save the new data file right away, since the mutation context will not account for its existence.
            await newDataScope.File.ReferencingEnvoy.SaveAsync();

            // True tells the caller the project changed and both files have already been saved.
            return true;
        }

        public bool ShouldMutationAbortLoad(Project project, out string customErrorMessage)
        {
            customErrorMessage = string.Empty;
            return false;
        }

        /// <summary>
        /// Only root items are picked; groups and data items are assumed to come along as their
        /// children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Envoy> GetDataPaneItemsToReparent(Envoy oldDataDepotScope)
        {
            return oldDataDepotScope?.Envoys.Where(e => e.IsDataPaneRootItem()) ?? Enumerable.Empty<Envoy>();
        }

        /// <summary>
        /// Looks for the Data Depot saved in LabVIEW projects.
        /// </summary>
        /// <param name="project">The LabVIEW project file to check.</param>
        /// <returns>The LabVIEW Data Depot envoy if found, null otherwise.</returns>
        internal static Envoy GetLegacyEmbeddedDataScope(Project project)
        {
            // Only the first matching envoy is migrated if more than one exists.
            return project.Envoys.FirstOrDefault(IsLegacyEmbeddedDataScope);
        }

        /// <summary>
        /// Determines if an envoy is the LabVIEW Data Depot saved in LabVIEW projects.
        /// </summary>
        /// <remarks>This is also used as a filter for a LINQ expression.</remarks>
        /// <param name="envoy">The envoy under examination.</param>
        /// <returns>True if the input envoy is the LabVIEW Data Depot, false otherwise</returns>
        internal static bool IsLegacyEmbeddedDataScope(Envoy envoy)
        {
            return envoy.ModelDefinitionType == (BindingKeyword)"DataDepot";
        }
    }
}
