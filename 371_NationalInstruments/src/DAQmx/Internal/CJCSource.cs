/*
 * Gives each CJC source an explicit code that is not in declaration order; BuiltIn shares 0x27d8
 * with CurrentShuntResistorLocation.Internal.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CJCSource
    {
        BuiltIn = 0x27d8,
        ConstantUserValue = 0x2784,
        ScannableChannel = 0x2781
    }
}
