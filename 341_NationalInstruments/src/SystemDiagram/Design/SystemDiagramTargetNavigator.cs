using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SystemDiagram.Design;

/// <summary>
/// Provides similar funcionality to TargetNavigatorService, but doesn't require it be under the
/// same envoy as the hardware diagram target.  This supports the common pattern where the
/// hardware diagram is in a nested envoy but other services are attached to the project.
///
/// This implementation supports two main cases
/// - Click on More available hardware -> Select temporary hardware -> Flash the bound element
///     - This is because when the "more available hardware" is clicked, it locates the associated
///       target and flashes and selects the Temporary system root.
/// - Discovery -> navigate to the hardware/driver bound to the selected target
///     - The associated target may be the live hardware and the remote systems target itself
///       if already bound, or it may be the driver associated with a demand registered target.
///
/// Hooking to the selection changed is insufficient because it skips the intermediary steps.  Hooking
/// into the SelectedTargetChanged event of the environment is also problematic because the
/// remote systems target can move around, which changes the association of the temporary hardware root's
/// target as well.
/// </summary>
public abstract class SystemDiagramTargetNavigator : ProcessBackedEnvoyService, ITargetNavigator
{
    protected SystemDiagramTargetNavigator()
    {
    }

    /// <summary>
    /// Navigates to the remote system root associated with the target and flashes it.
    /// </summary>
    public async Task NavigateAndFlashAsync()
    {
        // This will appropriately discover the other hardware being examined in the system diagram.
        // It will show the actual systemDiagramContent.
        var targetContent = await GetTargetContentAsync().ConfigureAwait(true); // continues on main context & expects to be on it at SetSelectedViewModels
        // No target content means there is nothing to navigate to, so the method returns quietly.
        if (targetContent is null)
        {
            return;
        }

        // The content must belong to a system diagram definition; anything else is logged and
        // navigation stops.
        if (((Element)targetContent).Definition is not SystemDiagramDefinition definition)
        {
            Log.ReportErrorInternal(522362902, $"{AssociatedEnvoy.Name.Last} target definition is not a SystemDiagramDefinition.");
            return;
        }

        // Walks up from the content to the nearest ancestor that has a system document element.
        var systemDocumentElement = FindSystemDocumentElementForContent(definition, targetContent);
        if (systemDocumentElement == null)
        {
            // If no ancestor maps to a document element, nothing is opened or flashed.
            return;
        }

        //Sets the selection / opens the document if needed.
        var document = await OpenExistingOrNewEditorForDocumentAsync(definition).ConfigureAwait(true); // Does UXpathNavigator things that don't like being off the ui thread. This must be executed on the UI thread due to the flash animation.
        // All three options are turned on, so the search can select and flash the element.
        var options = new FindViewModelOptions(true, true, true);
        NITaskCompletionSource<bool> completionSource = new("NavigateAndFlashAsync");
        // The callback runs only when a view model is found; if none is found, the await below
        // never completes.
        document.FindViewModelForModelElement(systemDocumentElement, options, (vm) => completionSource.SetResult(true));
        // Resumes on the UI thread, matching the ConfigureAwait(true) calls above.
        await completionSource.Task.ConfigureAwait(true);
    }

    private static async Task<Document> OpenExistingOrNewEditorForDocumentAsync(Definition definition)
    {
        var documentManager = definition.Host.GetSharedExportedValue<IDocumentManager>();
        var activator = new SystemDiagramActivator(documentManager);
        return await activator.OpenExistingOrNewEditorForDocumentAsync(definition.ReferencingEnvoy).ConfigureAwait(true); // Does UX things that don't like being off the ui thread.
    }

    private static Element? FindSystemDocumentElementForContent(SystemDiagramDefinition definition, ISystemModelContent? content)
    {
        IEnumerable<MetaDiagram.SourceModel.ISystemDocumentContent>? systemDocumentContent = null;
        // Stops at the first ancestor the definition recognizes, or when the root's null parent is
        // reached.
        while (content is not null && !definition.TryGetSystemDocumentContent(content, out systemDocumentContent))
        {
            content = content.Parent;
        }

        // Only the first matching document content is used; a result that is not an Element
        // becomes null.
        return systemDocumentContent?.FirstOrDefault() as Element;
    }

    /// <summary>
    /// Finds or creates the live system envoy
    /// </summary>
    protected static async Task<Definition> FindLiveSystemDefinitionAsync(Project project)
    {
        var liveEnvoy = LiveSystemDefinition.FindOrCreateLiveSystem(project);
        // The load handle is disposed when the block ends, so the definition is read and adjusted
        // only while it is loaded.
        using (_ = await liveEnvoy.LoadAsync())
        {
            var liveSystem = (LiveSystemDefinition)liveEnvoy.ReferenceDefinition!;
            // Adjusts the live system before it is returned, so callers get it after any
            // discovered system has been dropped.
            liveSystem.DropDiscoveredSystemIfNeeded();
            return liveSystem;
        }
    }

    /// <summary>
    /// Override implementation should return the target system content (could be the remote system, simulated hardware, or the definitive driver)
    /// </summary>
    public abstract Task<ISystemModelContent?> GetTargetContentAsync();
}
