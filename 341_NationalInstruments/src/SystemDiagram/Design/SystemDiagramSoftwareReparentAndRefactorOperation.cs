/*
 * Moves software envoys under a new parent in a system diagram, refactors their dependencies and
 * then reconnects the moved content. The constructor decides once whether the dependency search is
 * limited to absolute element references, and FindDependencyOptions applies that choice. When the
 * base operation finishes, OnReparentAndRefactorDoneAsync tells each duplicated envoy's management
 * service about its old owner and collects the matching diagram contents into the shared list. It
 * then runs the new owner's drop handlers with those contents tagged, and finally discards the
 * parent envoy's transactions.
 */
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel.Persistence;
using SystemModelEnvoys = NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
  internal class SystemDiagramSoftwareReparentAndRefactorOperation : ReparentAndRefactorOperation
  {
    /// <summary>
    /// The caller supplies this list and SendOnParentedNotification appends to it;
    /// HandleDropWithTransaction tags every entry, including any that were in the list before
    /// notification.
    /// </summary>
    private IList<ISystemDiagramContent> _reparentedContents;
    private IElementViewModel _newOwnerViewModel;
    /// <summary>
    /// Previous owning process for each envoy LinkId; a duplicated envoy with no entry here gets no
    /// OnParented call.
    /// </summary>
    private IReadOnlyDictionary<LinkId, IProcess> _oldOwners;
    private readonly bool _onlyRefactorAbsoluteDependencies;

    internal static readonly string InvalidRefactorInternalErrorMessage =
      "ReparentAndRefactor operations under SystemDiagram should never be under an automatically resolving up parent, " +
      "or only under a single target otherwise expect some non absolute dependencies to be incorrectly refactored.";

    public SystemDiagramSoftwareReparentAndRefactorOperation(
      Envoy parentEnvoy, IEnumerable<Envoy> envoysToReparent, IList<ISystemDiagramContent> reparentedContents,
      IElementViewModel newOwnerViewModel, IReadOnlyDictionary<LinkId, IProcess> oldOwners)
    : base(parentEnvoy, envoysToReparent)
    {
      _reparentedContents = reparentedContents;
      _newOwnerViewModel = newOwnerViewModel;
      _oldOwners = oldOwners;
      // True only when no envoy is under an auto-resolving scope or a single target; an empty
      // envoy list also yields true.
      _onlyRefactorAbsoluteDependencies =
          !envoysToReparent.Any(e => IsEnvoyUnderAutoResolveParent(e) || IsEnvoyUnderSingleTarget(e));
    }

    protected override FindDependencyFlags FindDependencyOptions
    {
      get
      {
        // The base flags are always kept, and the absolute-only flag is added just when the
        // constructor set it.
        var additionalFlags = _onlyRefactorAbsoluteDependencies ? FindDependencyFlags.UpdateOnlyAbsoluteElementReferences : FindDependencyFlags.None;
        return base.FindDependencyOptions | additionalFlags;
      }
    }

    protected override Task OnReparentAndRefactorDoneAsync(List<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
    {
      var parentContent = SystemModelEnvoys.EnvoyManagementUtilities.GetAssociatedContent(
        TargetScopeServiceHelpers.GetOwningTrueTargetScope(ParentEnvoy).Envoy);
      // Without content for the owning true target scope, nothing is notified, dropped or
      // discarded.
      if (parentContent == null)
      {
        return Task.CompletedTask;
      }
      // Notification must run first because it fills _reparentedContents, which the drop step
      // tags.
      SendOnParentedNotification(parentContent, lockedSourceFilesOfDuplicatedEnvoys);
      HandleDropWithTransaction();
      // Runs last, after the notification and drop transactions have been committed.
      ParentEnvoy.TransactionManager.DiscardAllTransactions();

      return Task.CompletedTask;
    }

    private void SendOnParentedNotification(ISystemModelContent parentContent,
      List<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
    {
      var systemDocumentContentManager = DocumentModelUtilities.FindSystemDocumentContentManager(parentContent);
      var linkIdsOfDuplicatedEnvoys = lockedSourceFilesOfDuplicatedEnvoys.Select(lsf => lsf.Envoy.LinkId);
      // Keeps only software content whose associated envoy has the LinkId of a duplicated envoy.
      var userContentsForDuplicatedEnvoys = parentContent.SelfAndDescendantContent
        .OfKind<SoftwareKind>()
        .Where(c => linkIdsOfDuplicatedEnvoys.Contains(SystemModelEnvoys.EnvoyManagementUtilities.GetAssociatedEnvoy(c).LinkId));

      var facadeEnvoyHelper = (SystemModelEnvoys.IEnvoyFacadeHelper)parentContent.FindSystemModelFacade();
      // All OnParented calls share one transaction, which is committed once after the loop.
      using (var transaction = facadeEnvoyHelper.TransactionManager.BeginTransaction("Notify envoy service on parent."))
      {
        foreach (var userContentForDuplicatedEnvoy in userContentsForDuplicatedEnvoys)
        {
          var inheritedLinkId = SystemModelEnvoys.EnvoyManagementUtilities.GetAssociatedEnvoy(userContentForDuplicatedEnvoy).LinkId;
          var envoyManagementService = userContentForDuplicatedEnvoy.QueryService<SystemModelEnvoys.IEnvoyManagementService>().FirstOrDefault();
          IProcess oldParentProcess;
          if (envoyManagementService != null && _oldOwners.TryGetValue(inheritedLinkId, out oldParentProcess))
          {
            envoyManagementService.OnParented(userContentForDuplicatedEnvoy, oldParentProcess, facadeEnvoyHelper);
          }

          IEnumerable<ISystemDocumentContent> systemDocumentContents;
          if (systemDocumentContentManager.TryGetSystemDocumentContent(userContentForDuplicatedEnvoy, out systemDocumentContents) &&
              systemDocumentContents.Any())
          {
            // Only the first system diagram content of each matching document content is
            // collected.
            _reparentedContents.Add(systemDocumentContents.OfType<ISystemDiagramContent>().First());
          }
        }
        transaction.Commit();
      }
    }

    private void HandleDropWithTransaction()
    {
      using (var transaction = _newOwnerViewModel.Element.TransactionManager.BeginTransaction("Call OnDrop Handlers", TransactionPurpose.Default))
      {
        foreach (var reparentedContent in _reparentedContents)
        {
          // Tags are added before HandleDrop so they sit on the same transaction the drop handlers
          // run in.
          transaction.AddTag(new ProcessReparentTag(reparentedContent));
        }
        SystemDiagramViewModelUtilities.HandleDrop(_newOwnerViewModel);
        transaction.Commit();
      }
    }

    private static bool IsEnvoyUnderAutoResolveParent(Envoy envoy)
    {
      return TargetScopeServiceHelpers.GetOwningTargetScope(envoy).TargetScope.AutomaticallyResolveUp;
    }

    private static bool IsEnvoyUnderSingleTarget(Envoy envoy)
    {
      var owningScopeMirrors = TargetScopeServiceHelpers.GetOwningTargetScope(envoy).MirroringScopes;
      // True when each linked envoy's owning scope is one of the mirrors of the envoy's own scope;
      // an envoy with no linked envoys also counts as under a single target.
      return !envoy.LinkedEnvoys.Select(e => TargetScopeServiceHelpers.GetOwningTargetScope(e))
        .Except(owningScopeMirrors).Any();
    }
  }
}
