/*
 * Defines a statistics editor over BaseAnalysisEditor and four subclasses of it: single-channel,
 * multiple-channel, array and 2D array. None adds fields or logic, and every constructor forwards
 * its BaseAnalysisNode model to the base, so the variants differ only by type.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class StatisticsEditor : BaseAnalysisEditor
    {
        public StatisticsEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class StatisticsSingleChannelEditor : StatisticsEditor
    {
        public StatisticsSingleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class StatisticsMultipleChannelEditor : StatisticsEditor
    {
        public StatisticsMultipleChannelEditor(BaseAnalysisNode model) : base(model) { }
    }

    /// <summary>
    /// The array and 2D-array variants derive from StatisticsEditor directly, not from a
    /// channel-specific subclass.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class StatisticsArrayEditor : StatisticsEditor
    {
        public StatisticsArrayEditor(BaseAnalysisNode model) : base(model) { }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Statistics2DArrayEditor : StatisticsEditor
    {
        public Statistics2DArrayEditor(BaseAnalysisNode model) : base(model) { }
    }
}
