/*
 * Holds a software dialog's result as one flag that records whether launching the firmware dialog
 * was requested.
 */
namespace NationalInstruments.SystemDiagram.Design
{
  public class ManageSoftwareDialogOperationResults
  {
    public ManageSoftwareDialogOperationResults(bool launchFirmwareDialogRequested)
    {
      LaunchFirmwareDialogRequested = launchFirmwareDialogRequested;
    }

    public bool LaunchFirmwareDialogRequested { get; }
  }
}
