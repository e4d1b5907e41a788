/*
 * Holds constant help-page addresses for target setup, the Linux recovery USB tool, and supported
 * hardware, as string constants.
 */
namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class OnlineHelpLink
    {
        public const string SetupTargetForUseHelpLink = "http://help.example/r/nxgrttargetsetup";
        public const string LinuxRecoveryUsbToolHelpLink = "http://help.example/r/linuxrtrecoveryusb";
        public const string SupportedHardwareHelpLink = "http://help.example/r/nxgrtsupportedhardware";
    }
}
