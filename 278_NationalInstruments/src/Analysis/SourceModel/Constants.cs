namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The grid distances the analysis nodes place their terminals at (a node is 50 wide; its terminals stand 10 apart, the
    /// first 5 from the edge).
    /// </summary>
    internal static class Constants
    {
        public const float Five = 5;
        public const float Ten = 10;
        public const float Fifteen = 15;
        public const float Twenty = 20;
        public const float Thirty = 30;
        public const float Forty = 40;
    }
}
