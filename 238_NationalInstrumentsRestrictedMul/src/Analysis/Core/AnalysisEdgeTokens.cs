/*
 * Holds one run of tokens with consecutive timestamps, starting at TimeStamp and covering
 * NumTokens ticks.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal class AnalysisEdgeTokens
    {
        public AnalysisEdgeTokens(int timestamp, int numTokens)
        {
            TimeStamp = timestamp;
            NumTokens = numTokens;
        }

        /// <summary>
        /// Partial dequeues advance this and shrink NumTokens in place.
        /// </summary>
        public int TimeStamp { get; set; }

        public int NumTokens { get; set; }
    }
}
