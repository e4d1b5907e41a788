/*
 * Builds the configuration pane commands for DMM system model content. A soft front panel launcher
 * is added first, and only when the content is not in a remote system. Then a configuration pane
 * content scope is opened, and an interchangeability status button and an IVI configuration entry
 * are added inside it. The launcher command is built once as a static. It locates its executable
 * through a registry path and executable name, and it requires the Windows keyword. Its arguments
 * come from GetSoftFrontPanelArguments.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Dmm.SystemDesign.Resources;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Dmm.SystemDesign.SystemDiagram
{
  internal sealed class DmmCommandContentService : CommandContentService
  {
    /// <summary>
    /// DomainId prefixes the help id, the command unique id and the not-installed help id, so all
    /// DMM command and help ids share one domain.
    /// </summary>
    private const string DomainId = "DMM";
    internal const string SoftFrontPanelKey = @"SOFTWARE\National Instruments\SELBEDOR\SFP";
    internal const string SoftFrontPanelExecutable = "SELBEDOR Soft Front Panel.exe";

    internal static readonly string IviConfigurationUniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "IviConfiguration");

    internal static readonly ICommandEx SoftFrontPanel =
      new UtilityLauncherCommandBuilder()
      .WithUniqueId(DomainId, "LaunchLaunchSoftFrontPanelCommand")
      .WithNotInstalledHelpId(DomainId, "SELBEDORSoftFrontPanelNotInstalled")
      .WithLabelTitle(LocalizedStrings.SoftFrontPanel)
      .WithRequiredKeywords(OSInformation.WindowsKeyword)
      .WithRegistryPath(SoftFrontPanelKey)
      .WithWindowsExecutableName(SoftFrontPanelExecutable)
      .WithArgumentSelector(GetSoftFrontPanelArguments)
      .ToCommand();

    protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
    {
        // The launcher is added only for content that is not in a remote system, and it sits
        // outside the configuration pane scope below.
        if (!content.IsContentInRemoteSystem())
        {
            SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, new[] {SoftFrontPanel});
        }

      using (context.AddConfigurationPaneContent())
      {
        SystemDocumentCommands.AddStatusButtonContent(context, content, MonitorDataTypes.InterchangeabilityStatus);
        AdvancedCommands.AddIviConfigurationContent(context, content, IviConfigurationUniqueId);
      }
    }

    private static string GetSoftFrontPanelArguments(ISystemModelContent discoveryContent)
    {
      string arguments = string.Empty;

      string resourceName;
      // For example, an alias of "Dmm1" gives "/device:Dmm1". With no alias, the argument string
      // stays empty.
      if (discoveryContent.TryGetValue(DiscoverySymbols.HardwareAlias, out resourceName))
      {
        arguments = $"/device:{resourceName}";
      }

      return arguments;
    }
  }
}
