using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// For a given en exapnded VI envoy, if it doesn't have a repository manager envoy
    /// embedded in it, add one so that the rcx.lib references get automatically added
    /// </summary>
    internal class RegisterRcxRepositoryService : EnvoyService
    {
        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // Envoys under a null target have no target scope to add a repository manager to, so
            // nothing is done.
            if (AssociatedEnvoy.IsUnderNullTarget())
            {
                return;
            }

            var targetScopeService = TargetScopeServiceHelpers.GetTargetScopeService(associatedEnvoy);
            if (targetScopeService == null)
            {
                return;
            }

            // A match needs both the repository manager model type and the Rcx binding keyword;
            // other repository managers on the target do not count, so only an Rcx one prevents
            // adding another.
            bool hasRcxRepositoryManager = targetScopeService.Envoy.Envoys.FirstOrDefault(e =>
                e.ModelDefinitionType == (BindingKeyword)"RepositoryManagerDefinition" &&
                e.BindingKeywords.Contains("RcxRepositoryManagerDefinition"))
                != null;

            if (!hasRcxRepositoryManager)
            {
                var transMgr = targetScopeService.Envoy.TransactionManager;
                // The transaction is top level and discarded, so adding the reference leaves no
                // undo step for the user.
                transMgr.TransactTopLevelAndDiscard("Add rcx.lib repository manager", () =>
                {
                    // If the AssociatedEnvoy has a root, meaning that its not
                    // an indirectly added build spec, we should add the
                    // RepositoryManagerDefinition and set the properties.
                    if (AssociatedEnvoy?.Rooted == true)
                    {
                        // Only rooted envoys add the reference; an indirectly added build spec
                        // leaves the target unchanged, and the empty transaction still runs.
                        var repositoryManagerDefinition = targetScopeService.Envoy.AddNewEmbeddedDefinitionReference(
                            (BindingKeyword)"RepositoryManagerDefinition",
                            new QualifiedName("rcx.lib"));
                        repositoryManagerDefinition.AddBindingKeyword(
                            (BindingKeyword)"RcxRepositoryManagerDefinition", true);
                        ((RepositoryManagerDefinition)repositoryManagerDefinition.ReferenceDefinition).Location = string.Empty;
                        // Reparentable is set false so the embedded reference stays on this
                        // target.
                        repositoryManagerDefinition.Reparentable = false;
                    }
                });
            }
        }
    }
}
