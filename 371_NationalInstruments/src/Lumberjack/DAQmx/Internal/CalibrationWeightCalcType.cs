/*
 * Three consecutive weight calculation codes, 14721 to 14723. A zero value names no member.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum CalibrationWeightCalcType
    {
        MeasuredVsExpected = 14721,
        ExpectedVsMeasured = 14722,
        ExpectedVsMeasuredNoNegativeIntercept = 14723,
    }
}
