/*
 * Gives VISA content a hardware alias label and an editable text box for its alias; for any other
 * content the label is an empty string and the display settings are left as passed in.
 */
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Visa.SystemDesign.Resources;
using NationalInstruments.Visa.SystemDesign.SystemManagement;
using NationalInstruments.Visa.SystemDesign.SystemModel;
using static NationalInstruments.SystemDiagram.Design.HardwareAliasDisplayService;

namespace NationalInstruments.Visa.SystemDesign.SystemDiagram;

internal sealed class VisaResourceHardwareAliasDisplayService : HardwareAliasDisplayService
{
    protected override string GetHardwareAliasLabelCore(ISystemModelContent content)
    {
        return VisaSystemManagementUtilities.IsVisaContent(content) ? LocalizedStrings.VisaAliasName : string.Empty;
    }

    protected override void GetHardwareAliasDisplaySettingsCore(ISystemModelContent content,
        HardwareAliasDisplaySettings settings)
    {
        // Only DisplayType is changed here, and only for VISA content; every other field of the
        // settings keeps whatever value the caller supplied.
        if (VisaSystemManagementUtilities.IsVisaContent(content)) settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.WritableTextBox;
    }
}
