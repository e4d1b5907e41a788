/*
 * Supplies the configuration-pane command that launches a separately installed pattern editor for
 * a digital instrument. The command object is built once, when the type is initialized, and every
 * pane request hands that same object to the soft front panel helper. The command's argument
 * selector turns the selected item's hardware alias into a command-line switch.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.Digital.SystemDesign.Resources;

namespace NationalInstruments.Digital.SystemDesign.SystemDiagram
{
    internal class DigitalCommandContentService : CommandContentService
    {
        internal const string DigitalPatternEditorKey = @"SOFTWARE\National Instruments\UIXML\LaunchableApps\{1DF98769-BDED-4282-AF0C-C9FC749A542A}";
        private const string DomainId = "Digital";

        internal static readonly ICommandEx DigitalPatternEditor =
            new UtilityLauncherCommandBuilder()
            .WithUniqueId(DomainId, "LaunchDigitalPatternEditorCommand")
            .WithNotInstalledHelpId(DomainId, "DigitalPatternEditorNotInstalled")
            .WithLabelTitle(LocalizedStrings.Digital_Pattern_Editor)
            .WithRequiredKeywords(OSInformation.WindowsKeyword)
            .WithRegistryPath(DigitalPatternEditorKey)
            .WithArgumentSelector(GetDigitalPatternEditorArguments)
            .ToCommand();

        
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, DigitalPatternEditor);
        }

        /// <summary>
        /// Returns an empty string when the content has no hardware alias, so the editor gets no
        /// device switch. With alias PXI1Slot2 the result is /device:PXI1Slot2.
        /// </summary>
        private static string GetDigitalPatternEditorArguments(ISystemModelContent discoveryContent)
        {
            string launchAppParam = string.Empty;
            string hardwareAlias;
            if(discoveryContent.TryGetValue(DiscoverySymbols.HardwareAlias, out hardwareAlias))
            {
                launchAppParam = "/device:" + hardwareAlias;
            }
            return launchAppParam;
        }
    }
}
