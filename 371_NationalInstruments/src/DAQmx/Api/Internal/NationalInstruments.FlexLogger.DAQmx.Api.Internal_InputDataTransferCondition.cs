/*
 * Lists four input data transfer conditions with fixed, non-sequential numbers that casts must
 * keep exactly.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum InputDataTransferCondition
    {
        OnBoardMemoryMoreThanHalfFull = 10237,
        OnBoardMemoryNotEmpty = 10241,
        OnBoardMemoryCustomThreshold = 12577,
        WhenAcquisitionComplete = 12546
    }
}
