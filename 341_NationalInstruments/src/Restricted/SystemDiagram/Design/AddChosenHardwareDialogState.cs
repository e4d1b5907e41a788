/*
 * Lists the states, from initial to failure, of an add-hardware dialog.
 */
namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  internal enum AddChosenHardwareDialogState
  {
    Initial,
    Connecting,
    PromptForPassword,
    Authenticating,
    ReadyToAdd,
    Adding,
    AddFailed,
  }
}
