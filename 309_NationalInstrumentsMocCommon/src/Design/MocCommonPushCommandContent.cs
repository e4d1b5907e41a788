/*
 * Decides, for the document edit control, whether debugging and execution commands may run.
 * Multi-document commands and an edit site with no active document are always allowed. Breakpoint,
 * probe, pause, highlight, retain-wire-values and step commands go to
 * DebuggingCommands.CanExecuteDebuggingCommands. Run and Abort go to a check on the active
 * document's envoy. Every other command is allowed.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
namespace NationalInstruments.MocCommon.Design
{
  [ExportPushCommandContent]
  [BindsToKeyword("NationalInstruments.Shell.DocumentEditControl")]
  public class MocCommonPushCommandContent : PushCommandContent
  {
    public override bool CanExecuteCommand(
      ICommandEx command,
      object sender,
      object commandParameter,
      DocumentEditSite editSite,
      ref bool handled)
    {
      if (this.IsMultiDocumentCommand(commandParameter))
        return true;
      // Later checks read editSite.ActiveDocument, so this must come before them.
      if (editSite == null || (object) editSite.ActiveDocument == null)
        return true;
      if (command == DebuggingCommands.ToggleBreakpoint || command == DebuggingCommands.AddBreakpoint || (command == DebuggingCommands.Pause || command == DebuggingCommands.HighlightExecution) || (command == DebuggingCommands.RetainWireValues || command == DebuggingCommands.ToggleProbe || (command == DebuggingCommands.AddProbe || command == DebuggingCommands.StepIn) || command == DebuggingCommands.StepOver) || command == DebuggingCommands.StepOut)
        return DebuggingCommands.CanExecuteDebuggingCommands(sender, commandParameter, editSite);
      if (command == DebuggingCommands.Run || command == DebuggingCommands.Abort)
        return DebuggingCommands.CanExecuteExecutionCommandsForEnvoy(editSite.ActiveDocument.Envoy);
      return true;
    }

    /// <summary>
    /// True only when the parameter is an ICommandParameter whose Parameter is a boxed bool set to
    /// true; null, other types or false give false.
    /// </summary>
    private bool IsMultiDocumentCommand(object commandParameter)
    {
      ICommandParameter commandParameter1 = commandParameter as ICommandParameter;
      if (commandParameter1 == null)
        return false;
      object parameter = commandParameter1.Parameter;
      if (!(parameter is bool))
        return false;
      return (bool) parameter;
    }
  }
}
