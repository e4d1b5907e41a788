/*
 * Gathers into one internal enum the event kinds that the public per-session event enums below
 * expose in subsets. Like-named members share the same integer, so a public event value cast to
 * EventType keeps its identity.
 */
namespace NationalInstruments.VisaNS.Internal
{
    internal enum EventType
    {
        Trigger = -1073799158,
        VxiVmeInterrupt = -1073799135,
        Custom = -1,
        /// <summary>
        /// IOCompletion has no counterpart in any of the public event enums in this document.
        /// </summary>
        IOCompletion = 1073684489,
        ServiceRequest = 1073684491,
        Clear = 1073684493,
        GpibControllerInCharge = 1073684498,
        GpibTalk = 1073684499,
        GpibListen = 1073684500,
        VxiVmeSystemFail = 1073684509,
        VxiVmeSystemReset = 1073684510,
        VxiSignalProcessor = 1073684512,
        PxiInterrupt = 1073684514,
        SerialBreak = 1073684515,
        SerialTerminationCharacterReceived = 1073684516,
        SerialClearToSend = 1073684521,
        SerialDataSetReady = 1073684522,
        SerialDataCarrierDetect = 1073684524,
        SerialRingIndicator = 1073684526,
        SerialAnyCharacterReceived = 1073684533,
        UsbInterrupt = 1073684535,
        AllEnabledEvents = 1073709055
    }
}
