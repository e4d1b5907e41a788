/*
 * Names the states of a conversion package; Uninitialized is zero, so a default value starts
 * there.
 */
using Microsoft.Win32;

namespace NationalInstruments.Conversion.Classic.Runner
{
    public enum ConversionPackageState
    {
        Uninitialized = 0,
        Initialized,
        DoneWithLoadPhase,
        ReportingIndividualEntryState,
        Linking,
        Saved,
        Failed,
        WritingReportsToDisk
    }
}
