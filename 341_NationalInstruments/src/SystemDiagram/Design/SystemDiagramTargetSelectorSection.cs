using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design;

/// <summary>
/// This target section allows selecting a target within the System Diagram to show the appropriate description.
/// </summary>
public abstract class SystemDiagramTargetSelectorSection : ITargetSelectorSection
{
    /// <summary>
    /// The tooltip describing the action to navigate to the targeted element
    /// </summary>
    public string NavigateToTargetToolTip { get; } = LocalizedStrings.SystemDesignerTargetSection_ShowInSystemDesigner;

    /// <summary>
    /// True if we should show a target in this selector.
    /// </summary>
    public virtual bool ShouldIncludeTarget(Envoy target)
    {
        return true;
    }

    /// <summary>
    /// Navigate to and flash the target provided
    /// </summary>
    public Task NavigateAndFlashAsync(Envoy target)
    {
        // Only the first navigator is used; a target with none makes navigation a no-op.
        var navigator = target.QueryService<ITargetNavigator>().FirstOrDefault();
        if (navigator is null)
        {
            return Task.CompletedTask;
        }

        return navigator.NavigateAndFlashAsync();
    }

    /// <summary>
    /// The name shown in this target selector section
    /// </summary>
    public abstract string DisplayName { get; }

    /// <summary>
    /// Gets the weight for the primary target selector
    /// </summary>
    public abstract double DisplayWeight { get; }

    /// <summary>
    /// Gets the export weight for the primary target selector
    /// </summary>
    public abstract double ExportWeight { get; }

    // Used in SD has target navigation
    /// <summary/>
    protected virtual Task<ISystemModelContent?> GetContentForToolTipAsync(Envoy target)
    {
        // Same lookup as in NavigateAndFlashAsync; with no navigator there is no tooltip content.
        var navigator = target.QueryService<ITargetNavigator>().FirstOrDefault();
        if (navigator is null)
        {
            return Task.FromResult<ISystemModelContent?>(null);
        }

        return navigator.GetTargetContentAsync();
    }

    /// <summary>
    /// Gets the tooltip info for the targeted element in the System Diagram
    /// </summary>
    public virtual async Task<IEnumerable<TargetToolTipLabelValuePair>> GetToolTipInfoAsync(Envoy target)
    {
        var systemDiagramContent = await GetContentForToolTipAsync(target);
        if (systemDiagramContent is null)
        {
            // Missing content gives an empty tooltip rather than a null one.
            return Enumerable.Empty<TargetToolTipLabelValuePair>();
        }

        // Internals or desktop-host content, or content whose parent is a system controller, is
        // shown as its parent. The parent is assumed non-null here.
        if (systemDiagramContent.IsInternalsOrDesktopHost() || DiscoveryUtilities.IsSystemController(systemDiagramContent.Parent!))
        {
            systemDiagramContent = systemDiagramContent.Parent!;
        }

        List<TargetToolTipLabelValuePair> toolTipLabelValuePairs = new List<TargetToolTipLabelValuePair>();

        // A system controller is labeled with the hostname; other hardware uses its own alias
        // label.
        var aliasLabel = DiscoveryUtilities.IsSystemController(systemDiagramContent) ? LocalizedStrings.SystemDiagramCommands_Hostname : HardwareAliasDisplayService.GetHardwareAliasLabel(systemDiagramContent);
        var hardwareAlias = DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(systemDiagramContent);
        // A null or empty alias is shown as "not available", so the row always has a value.
        var hardwareAliasValue = string.IsNullOrEmpty(hardwareAlias) ? LocalizedStrings.SystemDiagramCommands_NotAvailable : hardwareAlias!;
        toolTipLabelValuePairs.Add(new TargetToolTipLabelValuePair(aliasLabel, hardwareAliasValue));

        var modelLabel = LocalizedStrings.SystemDiagramCommands_Model;
        var modelName = systemDiagramContent.GetModelName();
        toolTipLabelValuePairs.Add(new TargetToolTipLabelValuePair(modelLabel, modelName));

        // The slot row is added only when the parent exists and has a slot number.
        if (systemDiagramContent.Parent?.TryGetValue(Symbols.SlotNumber, out int slotNumber) ?? false)
        {
            var slotNumberLabel = LocalizedStrings.SystemDiagramCommands_SlotNumberLabelTitle;
            // Formatted with the current culture because it is shown to the user.
            var slotNumberValue = slotNumber.ToString(CultureInfo.CurrentCulture);

            toolTipLabelValuePairs.Add(new TargetToolTipLabelValuePair(slotNumberLabel, slotNumberValue));
        }

        return toolTipLabelValuePairs;
    }
}
