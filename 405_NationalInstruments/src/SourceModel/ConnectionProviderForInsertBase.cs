/*
 * Base for insertion providers: subclasses give the terminal match score, and terminals are picked
 * by the selector strategy for the wire's data type, exact match by default. Additional
 * connections default to none, with a NoMatch score.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    public abstract class ConnectionProviderForInsertBase : IConnectionProviderForInsert
    {
        protected const double NoMatch = 0.0;
        protected const double BestMatch = 1.0;

        public abstract double GetMatchScoreForTerminals(Node node);

        public InputOutputTerminalPair GetTerminalsForInsert(Node node, WireSegment wireSegment)
        {
            var type = wireSegment.Wire.DataType;
            InputOutputTerminalPair terminals;
            // The selector's success flag is ignored; the pair returned is whatever it left in the
            // out value.
            GetTerminalSelectorStrategies().TrySelectInputOutputTerminalPair(node, type, out terminals);
            return terminals;
        }

        public virtual void ReportAdditionalConnections(IInsertionContext insertionContext)
        {
        }
        
        public virtual double GetMatchScoreForAdditionalConnections(Node node)
        {
            return NoMatch;
        }

        protected virtual ITerminalSelector GetTerminalSelectorStrategies()
        {
            return new ExactMatchTerminalSelectorStrategy();
        }
    }
}
