using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
  /// <summary>
  /// Pushes menu command state from the edit site to the shell for the HtmlVI DocumentEditControl.
  /// </summary>
  [ExportPushCommandContent]
  [BindsToKeyword("NationalInstruments.Shell.DocumentEditControl")]
  public class HtmlVIPushCommandContent : PushCommandContent
  {
    /// <summary>
    /// Returns true if a command can execute.
    /// </summary>
    /// <param name="command">Command to execute.</param>
    /// <param name="sender">Source of the event.</param>
    /// <param name="commandParameter">An object with a command parameter.</param>
    /// <param name="editSite">Current edit site.</param>
    /// <param name="handled">Whether or not the command was handled.</param>
    /// <returns>True if the command can be executed, otherwise false.</returns>
    public override bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
    {
      // Only documents whose model definition is overridden to the HTML VI keyword are affected,
      // and only for the automatic error handling command.
      if (editSite?.ActiveDocument?.Envoy?.OverridingModelDefinitionType == (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument"
          && command == DebuggingCommands.AutomaticErrorHandling)
      {
        // Automatic error handling is unavailable for HTML VIs; handled is left as the caller
        // passed it.
        return false;
      }
      // Every other command and document keeps the default answer.
      return base.CanExecuteCommand(command, sender, commandParameter, editSite, ref handled);
    }
  }
}
