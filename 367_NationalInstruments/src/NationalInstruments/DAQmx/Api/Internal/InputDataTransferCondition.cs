/*
 * Gives each transfer condition an explicit, non-sequential integer, so listed order doesn't match
 * numeric order.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum InputDataTransferCondition : int
{
OnBoardMemoryMoreThanHalfFull = 10237,
OnBoardMemoryNotEmpty = 10241,
OnBoardMemoryCustomThreshold = 12577,
WhenAcquisitionComplete = 12546,
}
}
