using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using System.Windows;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.Resources;

namespace NationalInstruments.TextCode.Design
{
  /// <summary>
  /// Represents a static class that contains commands for the TextCodeEditor
  /// </summary>
  public static class TextCodeConfigurationCommands
  {
    /// <summary>
    /// Gets the <see cref="ICommandEx"/> that represents the code commands group 
    /// </summary>
    public static readonly ICommandEx CodeCommandsGroup = new ShellRelayCommand(new ShellRelayCommand.ExecuteHandler(ShellDocumentCommandHelpers.HandleNoop))
    {
      LabelTitle = TextCodeStrings.CodeCommandsGroup,
      UniqueId = "NI.TextCodeConfigurationCommands.CodeCommandsGroup"
    };
    
    /// <summary>
    /// Gets the <see cref="ICommandEx"/> that represents the edit commands group
    /// </summary>
    public static readonly ICommandEx EditorCommandGroup = new ShellRelayCommand(new ShellRelayCommand.ExecuteHandler(ShellDocumentCommandHelpers.HandleNoop))
    {
      LabelTitle = TextCodeStrings.EditorOperations,
      Weight = TextCodeEditorCommands.TerminalCommandGroup.Weight + 0.1,
      UniqueId = "NI.TextCodeConfigurationCommands.EditCommandGroup"
    };

    /// <summary>
    /// Gets the <see cref="ICommandEx"/> that represents the format commands group 
    /// </summary>
    public static readonly ICommandEx FormatCommandGroup = new ShellRelayCommand()
    {
      LabelTitle = TextCodeStrings.Format,
      UniqueId = "NI.TextCodeConfigurationCommands.FormatCommandGroup"
    };

    /// <summary>
    /// Gets the <see cref="ICommandEx"/> that represents the selection commands group 
    /// </summary>
    public static readonly ICommandEx SelectionCommandGroup = new ShellRelayCommand()
    {
      LabelTitle = TextCodeStrings.SelectionGroupName,
      UniqueId = "NI.TextCodeConfigurationCommands.SelectionCommandGroup"
    };

    /// <summary>
    /// Gets the <see cref="ICommandEx"/> that represents the cursor commands group 
    /// </summary>
    public static readonly ICommandEx InfoCommandGroup = new ShellRelayCommand(new ShellRelayCommand.ExecuteHandler(ShellDocumentCommandHelpers.HandleNoop))
    {
      LabelTitle = TextCodeStrings.InfoCommandGroup,
      UniqueId = "NI.TextCodeConfigurationCommands.InfoCommandGroup",
      LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), @"Images/CursorGroup_32x32.png"),
      SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TextCodeEditorCommands), @"Images/CursorGroup_16x16.png")
    };

    /// <summary>
    /// Gets the <see cref="ICommandEx"/> that represents the Change To command group
    /// </summary>
    public static readonly ICommandEx ChangeToCommandGroup = new ShellRelayCommand(new ShellRelayCommand.ExecuteHandler(ShellDocumentCommandHelpers.HandleNoop))
    {
      LabelTitle = TextCodeStrings.ChangeToInputOutput,
      UniqueId = "NI.TextCodeConfigurationCommands.ChangeToCommandGroup"
    };

    /// <summary>
    /// Gets the <see cref="ICommandEx"/> that represents the terminal operations command group
    /// </summary>
    public static readonly ICommandEx TerminalOperationCommandGroup = new ShellRelayCommand(new ShellRelayCommand.ExecuteHandler(ShellDocumentCommandHelpers.HandleNoop))
    {
      LabelTitle = TextCodeStrings.TerminalOperations,
      UniqueId = "NI.TextCodeConfigurationCommands.TerminalOperationsCommandGroup"
    };
  }
}
