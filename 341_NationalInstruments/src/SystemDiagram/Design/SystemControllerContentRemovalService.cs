/*
 * Removes a system controller from a remote system by unregistering it. The unregister starts
 * under a deployment operation scope, a spinning progress display is awaited until it finishes,
 * and no resource change descriptor is returned. `CanRemove` checks the matching discovery
 * controller, so the service applies only when that controller exists, is in a remote system and
 * allows system operations.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design;

public class SystemControllerContentRemovalService : ContentRemovalService
{
    /// <summary>
    /// Returning null means no further resource change is produced; the removal is the unregister
    /// itself.
    /// </summary>
    protected override async Task<ResourceChangeDescriptor?> CreateRemoveResourceChangeDescriptorCoreAsync(ISystemModelContent diagramContent, DocumentEditSite site)
    {
        OperationTrackingInfo info = BeginUnregisterSystem(site.Host, diagramContent);
        using (OperationProgressInfo progressInfo = AdvancedCommands.CreateProgressInfoForRemoval(info, site))
        {
            await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);
        }

        return null;
    }

    public override bool CanRemove(ISystemModelContent content)
    {
        // RemoveResourceChangeDescriptorBehavior also normally passes recursive content.
        // By finding the SC here, we can determine if this service should be called at all
        // and prevent it from being called for recursive content later
        ISystemModelContent? systemController = DiagramDiscoveryUtilities.FindMatchingDiscoverySystemController(content);

        return systemController is not null
            && systemController.IsContentInRemoteSystem()
            && content.CanPerformSystemOperationForContent();
    }

    /// <summary>
    /// The operation scope opened here is handed, together with the unregister task, to
    /// `OperationTrackingInfo`. If starting the unregister throws, the scope is disposed at once
    /// and the exception is rethrown, so the operation is never left marked as running.
    /// </summary>
    private static OperationTrackingInfo BeginUnregisterSystem(ICompositionHost host, ISystemModelContent discoveryController)
    {
        string persistentId = discoveryController.GetPersistentSystemIdForContent();

        IDisposable operationScope = DeploymentOperationStatusTracker.Instance.BeginSystemOperation(discoveryController);
        try
        {
            Task task = UnregisterRemoteSystemHelper.UnregisterRemoteSystemAsync(persistentId, host);
            return new OperationTrackingInfo(discoveryController, task, operationScope);
        }
        catch
        {
            operationScope.Dispose();
            throw;
        }
    }
}
