/*
 * Moves software envoys on the system diagram under a new process and refactors their
 * dependencies. The public service records each envoy's current owner by link id, builds a private
 * operation around the new parent's default build spec envoy, yields to the UI and then prompts
 * the user. After the base operation has run, the operation notifies envoy services about any
 * duplicated software and then makes the new owner's view model handle the drop with tagged
 * contents.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.ProjectExplorer;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal sealed class ReparentAndRefactorSoftwareService : IReparentAndRefactorSoftwareService
    {
        internal static readonly string InvalidRefactorInternalErrorMessage = "ReparentAndRefactor operations under SystemDiagram should never be under an automatically resolving up parent, or only under a single target otherwise expect some non absolute dependencies to be incorrectly refactored.";

        /// <summary>
        /// ToDictionary throws if two envoys share a link id, so each envoy passed in must be
        /// distinct.
        /// </summary>
        public async Task<bool> ReparentAndRefactorSoftwareAsync(IEnumerable<Envoy> softwareEnvoys, IEnumerable<ISystemDiagramContent> reparentedContents, ISystemDocumentContentViewModel targetViewModel, IProcess newParent)
        {
            var facade = newParent.FindSystemModelFacade();
            // Each step is null-conditional, so parentEnvoy is null when newParent has no
            // associated envoy, no self-owning target scope or no default build spec.
            Envoy parentEnvoy = newParent.GetAssociatedEnvoy()?.GetSelfOwningTargetScope()?.GetDefaultBuildSpecEnvoy();

            // Get old owners from source models
            var oldOwners = softwareEnvoys.ToDictionary(envoy => envoy.LinkId, envoy => envoy.GetAssociatedContent().Parent);

            var operation = new SystemDiagramSoftwareReparentAndRefactorOperation(parentEnvoy, softwareEnvoys, reparentedContents, targetViewModel, oldOwners);

            // Yielding here lets the UI process pending work before the prompt is shown.
            await ActivityHelpers.YieldToUI(facade.Curator.Host, nameof(ReparentAndRefactorSoftwareAsync));

            return await ReparentAndRefactorProjectItemHelper.PromptToReparentAndRefactorAsync(parentEnvoy, softwareEnvoys, operation, targetViewModel.EditSite);
        }

        private sealed class SystemDiagramSoftwareReparentAndRefactorOperation : ReparentAndRefactorOperation
        {
            private readonly IList<ISystemDiagramContent> _reparentedContents;
            private readonly IElementViewModel _newOwnerViewModel;
            private readonly IReadOnlyDictionary<LinkId, IProcess> _oldOwners;
            private readonly bool _onlyRefactorAbsoluteDependencies;

            public SystemDiagramSoftwareReparentAndRefactorOperation(
                Envoy parentEnvoy,
                IEnumerable<Envoy> envoysToReparent,
                IEnumerable<ISystemDiagramContent> reparentedContents,
                IElementViewModel newOwnerViewModel,
                IReadOnlyDictionary<LinkId, IProcess> oldOwners)
                : base(parentEnvoy, envoysToReparent)
            {
                // The contents are copied into a list of our own because
                // SendOnParentedNotification appends the duplicated contents to it later.
                _reparentedContents = new List<ISystemDiagramContent>(reparentedContents);
                _newOwnerViewModel = newOwnerViewModel;
                _oldOwners = oldOwners;
                // True only when no envoy is under an automatically resolving parent and none is
                // under a single target. One envoy matching either test switches the whole
                // operation to default dependency search.
                _onlyRefactorAbsoluteDependencies = !envoysToReparent.Any(e => IsEnvoyUnderAutoResolveParent(e) || IsEnvoyUnderSingleTarget(e));
            }

            protected override FindDependencyFlags FindDependencyOptions
            {
                get
                {
                    var options = _onlyRefactorAbsoluteDependencies ? FindDependencyFlags.OnlyAbsolute : FindDependencyFlags.Default;
                    // The chosen flag is combined with the base options rather than replacing
                    // them.
                    return base.FindDependencyOptions | options;
                }
            }

            protected override Task OnReparentAndRefactorDoneAsync(List<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
            {
                var parentContent = ParentEnvoy.GetOwningTrueTargetScope().Envoy.GetAssociatedContent();

                // Do not proceed further if the parent content could not be found.
                if (parentContent == null)
                {
                    return Task.CompletedTask;
                }

                // The notification must come first: it adds the duplicated contents to
                // _reparentedContents, and the drop step then tags every entry in that list.
                SendOnParentedNotification(parentContent, lockedSourceFilesOfDuplicatedEnvoys);
                HandleDropWithTransaction();

                // This runs after both transactions above have been committed.
                ParentEnvoy.TransactionManager.DiscardAllTransactions();
               
                return Task.CompletedTask;
            }

            private void SendOnParentedNotification(ISystemModelContent parentContent, List<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
            {
                var documentContentManager = DocumentModelUtilities.FindSystemDocumentContentManager(parentContent);

                // This projection is lazy and is evaluated again on every Contains call below.
                var linkIdsOfDuplicatedEnvoys = lockedSourceFilesOfDuplicatedEnvoys.Select(lsf => lsf.Envoy.LinkId);
                // Only software content in the parent's subtree whose envoy link id belongs to a
                // duplicated source file is kept.
                var reparentedSoftware = parentContent.SelfAndDescendantContent
                                                      .OfKind<SoftwareKind>()
                                                      .Where(c => linkIdsOfDuplicatedEnvoys.Contains(c.GetAssociatedEnvoy().LinkId));

                // The envoyNotification service should only be called on instances of reparented software created due to duplication.
                var systemModelFacade = (IEnvoyFacadeHelper)parentContent.FindSystemModelFacade();

                using (var transaction = systemModelFacade.TransactionManager.BeginTransaction("Notify envoy service on parent.", TransactionPurpose.Layout))
                {
                    foreach (var reparentedContent in reparentedSoftware)
                    {
                        var associatedEnvoy = reparentedContent.GetAssociatedEnvoy();
                        var envoyLinkId = associatedEnvoy.LinkId;
                        var envoyManagementService = reparentedContent.QueryService<IEnvoyManagementService>().FirstOrDefault();
                        // OnParented is called only when the content offers an envoy management
                        // service and an old owner was recorded under the same link id. Software
                        // added by duplication without a recorded owner is skipped here, but it is
                        // still added to the drop list below.
                        if (envoyManagementService != null && _oldOwners.TryGetValue(envoyLinkId, out var oldOwner))
                        {
                            envoyManagementService.OnParented(reparentedContent, oldOwner, systemModelFacade);
                        }

                        if (documentContentManager.TryGetSystemDocumentContent(reparentedContent, out var reparentedDocumentContents)
                            && reparentedDocumentContents.Any())
                        {
                            // Only the first system diagram content of the document contents is
                            // added. First throws if that content has document contents but none
                            // of them is a system diagram content.
                            _reparentedContents.Add(reparentedDocumentContents.OfType<ISystemDiagramContent>().First());
                        }
                    }

                    transaction.Commit();
                }
            }

            private void HandleDropWithTransaction()
            {
                // Add tags to reparented contents to notify the diagram policies
                using (var transaction = _newOwnerViewModel.Element.TransactionManager.BeginTransaction("Call OnDrop Handlers", TransactionPurpose.UiEdit))
                {
                    // The tags are added inside the same transaction as HandleDrop, so the drop
                    // handlers and diagram policies can read them from it.
                    foreach (var reparentedContent in _reparentedContents)
                    {
                        ((ITagCollectionOwner)transaction).AddTag(new ProcessReparentTag((ISystemDocumentContent)reparentedContent));
                    }

                    _newOwnerViewModel.HandleDrop();
                    transaction.Commit();
                }
            }

            /// <summary>
            /// This depends only on the flag of the envoy's own owning target scope.
            /// </summary>
            private static bool IsEnvoyUnderAutoResolveParent(Envoy envoy) => envoy.GetOwningTargetScope().TargetScope.AutomaticallyResolveUp;

            private static bool IsEnvoyUnderSingleTarget(Envoy envoy)
            {
                var targetPathMirroringScopes = envoy.GetOwningTargetScope().MirroringScopes;

                // Returns true when every linked envoy's owning target scope is one of this
                // envoy's mirroring scopes. An envoy with no linked envoys also counts as under a
                // single target. For example, if one linked envoy belongs to a scope outside the
                // mirroring set, Except leaves that scope behind and the method returns false.
                return !envoy.LinkedEnvoys.Select(e => e.GetOwningTargetScope())
                                          .Except(targetPathMirroringScopes)
                                          .Any();
            }
        }
    }
}
