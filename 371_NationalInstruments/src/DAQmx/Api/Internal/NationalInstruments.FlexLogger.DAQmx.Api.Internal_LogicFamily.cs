/*
 * Lists three logic voltage families, 2.5, 3.3 and 5 volts, with non-sequential numbers.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum LogicFamily
    {
        TwoPointFiveVolts = 14620,
        ThreePointThreeVolts = 14621,
        FiveVolts = 14619
    }
}
