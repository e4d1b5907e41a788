/*
 * Lists kinds of border node. None comes first, so default(BorderNodeType) is None.
 */
namespace NationalInstruments.VI.SourceModel
{
    public enum BorderNodeType
    {              
        None,
        ExecutionSystem,
        TimingError,
        LeftTimingSource,
        RightTimingSource,
        TimingStatistics
    }
}
