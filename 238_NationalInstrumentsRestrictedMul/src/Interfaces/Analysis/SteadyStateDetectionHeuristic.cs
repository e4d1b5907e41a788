namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    /// <summary>
    /// The values of AnalysisOptions.SteadyStateDetectionHeuristic (an int; its default, 2, is AverageTwoThroughput).
    /// </summary>
    public static class SteadyStateDetectionHeuristic
    {
        public const int AverageOneThroughput = 1;
        public const int AverageTwoThroughput = 2;
    }
}
