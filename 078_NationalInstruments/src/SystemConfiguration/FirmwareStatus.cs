/*
 * Firmware states numbered -4 through 5; the negative members count up implicitly from
 * ReadyPendingAutoRestart at -4 to UpdateModeWaitingForImage at -1.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum FirmwareStatus
	{
		ReadyPendingAutoRestart = -4,
		VerifyingNewImage,
		WritingFlashingNewImage,
		UpdateModeWaitingForImage,
		CorruptCannotRun = 0,
		NoneInstalled = 1,
		InstalledNormalOperation,
		ReadyPendingUserRestart,
		ReadyPendingUserAction,
		FirmwareUpdateAttemptFailed
	}
}
