/*
 * Adapts system controller labels to use the hostname. It swaps the generic hardware-name label
 * options for hostname equivalents and expands the "$hostname" tokens into live values. The
 * default sub-label is the hostname and model name. Tokens it does not recognize, and any options
 * other than the two replaced ones, pass through unchanged and keep their order.
 */
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using static NationalInstruments.SystemDiagram.SourceModel.SystemDocumentContentUtilities;

namespace NationalInstruments.SystemDiagram.Design;

public class SystemControllerLabelService : LabelService
{
    public const string LiveHostname = "$hostname";
    public const string LiveHostnameAndModelName = "$hostname, $modelName";

    /// <summary>
    /// Options are produced lazily with `yield`, one output for each input option.
    /// </summary>
    protected override IEnumerable<LabelOption> GetLabelOptionsCore(ISystemModelContent content, IEnumerable<LabelOption> currentOptions)
    {
        foreach (LabelOption option in currentOptions)
        {
            if (option.RawValue.Equals(LiveHardwareNameAndModelName))
            {
                yield return new LabelOption(LiveHostnameAndModelName, LocalizedStrings.SystemDiagramCommands_Hostname + ", " + LocalizedStrings.SystemDiagramCommands_Model);
            }
            else if (option.RawValue.Equals(LiveHardwareName))
            {
                yield return new LabelOption(LiveHostname, LocalizedStrings.SystemDiagramCommands_Hostname);
            }
            else
            {
                yield return option;
            }
        }
    }

    /// <summary>
    /// A null alias for "$hostname" leaves the token text itself as the label.
    /// </summary>
    protected override string GetLabelStringCore(string currentLabelValue, ISystemModelContent content)
    {
        string? updatedLabel = null;
        switch (currentLabelValue)
        {
            case LiveHostnameAndModelName:
                updatedLabel = GetLiveHostnameAndModelNameLabelString(content);
                break;

            case LiveHostname:
                updatedLabel = content.GetDiscoveryContentHardwareAlias();
                break;
        }

        return updatedLabel ?? currentLabelValue;
    }

    protected override string GetDefaultSubLabelValueCore(ISystemModelContent content) => LiveHostnameAndModelName;

    /// <summary>
    /// With no alias, only the model name is shown. Otherwise both values go through the localized
    /// format with the alias first, and the invariant culture keeps the formatting independent of
    /// the user's locale.
    /// </summary>
    private string GetLiveHostnameAndModelNameLabelString(ISystemModelContent content)
    {
        string deviceModelName = content.GetModelName();
        string alias = content.GetDiscoveryContentHardwareAlias();

        if (string.IsNullOrEmpty(alias))
        {
            return deviceModelName;
        }

        return string.Format(CultureInfo.InvariantCulture, LocalizedStrings.SystemDiagramCommands_LabelSubLabelFormat, alias, deviceModelName);
    }
}
