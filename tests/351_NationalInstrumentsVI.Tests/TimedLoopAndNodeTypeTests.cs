/*
 * Each node is created on its own with ElementCreateInfo.ForNew, outside any VI or transaction,
 * and checked right after creation. The asserted types are therefore the ones the nodes set up
 * themselves, not ones inferred from wiring.
 */
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The timed loop diagram's arrange behavior and the terminal types of conversion and file nodes.
    /// </summary>
    public class TimedLoopAndNodeTypeTests
    {
        [Fact]
        public void ATimedLoopDiagramAnswersAQueryForItsOwnArrangeBehavior()
        {
            var diagram = TimedLoopDiagram.Create(ElementCreateInfo.ForNew);

            // Querying the diagram's services for the timed loop arrange behavior yields exactly
            // one instance.
            Assert.Single(diagram.QueryService<TimedLoopArrangeBehavior>());
        }

        [Fact]
        public void NodesDeclareTheTypesTheyConvertToAndCarry()
        {
            var toTimestamp = ToTimestamp.Create(ElementCreateInfo.ForNew);
            Assert.Equal(SolvaNia.Double, toTimestamp.InputTerminal.DataType);
            Assert.Equal(SolvaNia.Timestamp, toTimestamp.OutputTerminal.DataType);
            Assert.Equal(SolvaNia.Int16, ToSigned16BitInteger.Create(ElementCreateInfo.ForNew).OutputTerminal.DataType);
            var maxAndMin = WaveformMaxAndMin.Create(ElementCreateInfo.ForNew);
            Assert.Equal(SolvaNia.Double, maxAndMin.MinValueTerminal.DataType);
            Assert.Equal(SolvaNia.Double, maxAndMin.MaxValueTerminal.DataType);
            // The error in terminal is found among the node terminals by the identifier that the
            // DFIR write to measurement file declares, so the model and the compiler share that
            // name.
            var errorIn = WriteToMeasurementFile.Create(ElementCreateInfo.ForNew).Terminals.OfType<NodeTerminal>()
                .Single(t => t.TerminalIdentifier == NationalInstruments.VI.Dfir.WriteToMeasurementFile.ErrorInTerminalName);
            Assert.Equal(SolvaNia.Error, errorIn.DataType);
        }
    }
}
