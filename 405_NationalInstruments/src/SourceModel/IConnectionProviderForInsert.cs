/*
 * Contract each insertion provider implements: terminal choice, reporting extra connections, and
 * the two scores used for ranking.
 */
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
    public interface IConnectionProviderForInsert
    {
        InputOutputTerminalPair GetTerminalsForInsert(Node node, WireSegment wireSegment);
        double GetMatchScoreForTerminals(Node node);
        void ReportAdditionalConnections(IInsertionContext insertionContext);
        double GetMatchScoreForAdditionalConnections(Node node);
    }
}
