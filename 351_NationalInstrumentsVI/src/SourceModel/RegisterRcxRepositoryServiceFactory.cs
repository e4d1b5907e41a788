using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory created envoy service for RegisterRcxRepositoryService on "BuildSpecification" keyword.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(EnvoyService))]
    [BindsToKeyword("BuildSpecification")]
    [BindsToKeyword("BuildSpecificationReference")]
    [ImmediateBind]
    public class RegisterRcxRepositoryServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService() => Host.CreateInstance<RegisterRcxRepositoryService>();
    }

    /// <summary>
    /// Envoy service for adding rcx.lib's RepositoryManagerDefinition embedded definition 
    /// when a diagram is attached to something that is target scoped rooted under a new target scope (i.e. an embedded
    /// host diagram).
    /// </summary>
    internal class RegisterRcxRepositoryService : EnvoyService
    {
        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            // From here on AssociatedEnvoy is used for the target check, while the target scope is
            // taken from the passed envoy.
            base.OnAttached(associatedEnvoy);

            // Only want to add this repository to VIs; VIs/library members outside of a project will not provide a target scope
            if (AssociatedEnvoy.IsUnderNullTarget())
            {
                // Without a target there is no scope to hold the repository manager, so nothing is
                // added.
                return;
            }
            var targetScopeService = associatedEnvoy.GetTargetScopeService();
            if (targetScopeService != null)
            {
                // In FPGA and RT teleporter case, target scope is changed and envoy is attached as subsequences. 
                // We need to check it first before we add rcx.lib repository into its scope.
                var repoManager = targetScopeService.Envoy.Envoys.FirstOrDefault(e 
                    => e.ModelDefinitionType == (BindingKeyword)"RepositoryManagerDefinition" 
                    && e.BindingKeywords.Contains((BindingKeyword)"RcxRepositoryManagerDefinition"));
                // Adds the manager only when none tagged with the RCX keyword exists yet, so
                // attaching several envoys to one scope adds a single manager.
                if (repoManager == null)
                {
                    // The transaction is top-level and discarded, so the addition is not recorded
                    // as a user edit that could be undone.
                    targetScopeService.Envoy.TransactionManager.TransactTopLevelAndDiscard(
                        "Add rcx.lib repository manager", () =>
                            {
                                // In certain cases (such as teleportation of a nested subvi) then an AssociatedEnvoy could have just been
                                // disposed.
                                if (AssociatedEnvoy != null && AssociatedEnvoy.Rooted)
                                {
                                    // The envoy is checked again inside the transaction because it
                                    // may have been disposed or unrooted by the time the
                                    // transaction runs.
                                    var referencedEnvoy = targetScopeService.Envoy.AddNewEmbeddedDefinitionReference((BindingKeyword)"RepositoryManagerDefinition", new QualifiedName("rcx.lib"));
                                    // Mark this embedded definition with some secondary binding keywords to make lookups easier later
                                    referencedEnvoy.AddBindingKeyword((BindingKeyword)"RcxRepositoryManagerDefinition");

                                    // rcx.lib 's RepositoryManagerDefinition is defined in a MembersEnv, so its Location occasionally gets set to MembersEnv
                                    // which breaks extending UDR with rcx.lib in some cases.
                                    var repositoryManagerDefinition = (RepositoryManagerDefinition) referencedEnvoy.ReferenceDefinition;
                                    // Clearing Location keeps the embedded definition from
                                    // pointing into the members environment it is defined in.
                                    repositoryManagerDefinition.Location = string.Empty;
                                    // Marked non-reparentable so the manager stays under this
                                    // target scope.
                                    referencedEnvoy.Reparentable = false;
                                }
                            });
                }
            }
        }
    }
}
