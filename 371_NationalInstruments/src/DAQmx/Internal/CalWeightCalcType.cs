/*
 * Names three weight calculation kinds, numbered 0x3981 to 0x3983 by implicit increment from the
 * first.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalWeightCalcType
    {
        MeasuredVsExpected = 0x3981,
        ExpectedVsMeasured,
        ExpectedVsMeasuredNoNegativeIntercept
    }
}
