/*
 * Lists the contexts an error can arise in, mostly as single-bit values.
 */
namespace NationalInstruments.CWIMAQControls
{
	public enum CWIMAQErrorContexts
	{
		cwimaqStarting = 1,
		cwimaqStopping = 2,
		cwimaqResetting = 4,
		cwimaqConfiguring = 8,
		cwimaqAcquiring = 0x10,
		cwimaqConfiguringTriggers = 0x20,
		/// <summary>
		/// cwimaqSignalIO shares 0x20 with cwimaqConfiguringTriggers, so the two compare equal and
		/// cannot be told apart.
		/// </summary>
		cwimaqSignalIO = 0x20,
		cwimaqPlottingImage = 0x40,
		cwimaqInitializing = 0x100,
		cwimaqCameraAttribute = 0x200,
		cwimaqPropertyRead = 0x400,
		cwimaqLoading = 0x800,
		cwimaqSaving = 0x1000,
	}
}
