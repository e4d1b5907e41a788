using System.ComponentModel.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
  public static class MocCommonCommands
  {
    /// <summary>
    /// Both command ids are built from this prefix, so changing it changes the UniqueId of every
    /// command here.
    /// </summary>
    private static readonly string _mocCommonCommandsUniqueIdPrefix = "NI.CommonCommands:";
    /// <summary>
    /// Written new: the configuration pane's settings group, which the data-comms settings and the URL image's
    /// alternate text are put in; it heads the pane, before the control settings command.
    /// </summary>
    public static readonly ICommandEx SettingsRibbonGroupCommand = (ICommandEx) new ShellRelayCommand()
    {
      LabelTitle = LocalizedStrings.MocCommonCommands_ControlSettingsCommandName,
      UniqueId = _mocCommonCommandsUniqueIdPrefix + "SettingsRibbonGroup",
      Weight = 0.1f
    };
    /// <summary>
    /// Weight orders the command among its neighbours; 0.51 places settings before design at 0.6.
    /// </summary>
    public static readonly ICommandEx ControlSettingsCommand = (ICommandEx) new ShellRelayCommand()
    {
      LabelTitle = LocalizedStrings.MocCommonCommands_ControlSettingsCommandName,
      UniqueId = _mocCommonCommandsUniqueIdPrefix + "ControlSettings",
      Weight = 0.51f,
      LargeImageSource = ResourceHelpers.LoadImage(typeof (MocCommonCommands), "Resources/Settings_32x32.png")
    };
    /// <summary>
    /// Shares the prefix and loading pattern of ControlSettingsCommand; only the label, id suffix,
    /// weight and image differ.
    /// </summary>
    public static readonly ICommandEx ControlDesignCommand = (ICommandEx) new ShellRelayCommand()
    {
      LabelTitle = LocalizedStrings.MocCommonCommands_ControlDesignCommandName,
      UniqueId = _mocCommonCommandsUniqueIdPrefix + "ControlDesign",
      Weight = 0.6f,
      LargeImageSource = ResourceHelpers.LoadImage(typeof (MocCommonCommands), "Resources/Design_32x32.png")
    };
  }
}
