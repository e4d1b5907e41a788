using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Tests
{
    public class BehavioralSimulationUtilitiesTests
    {
        // The initial value of a shift register feeds its left register's outer terminal, which the first iteration reads.
        [Fact]
        public void AShiftRegistersInitialValueFeedsItsLeftRegister()
        {
            var diagram = DfirRoot.Create().BlockDiagram;
            var loop = ForLoop.Create(diagram);
            var initialValue = Constant.Create(diagram, 5, PFTypes.Int32);

            var leftShift = BehavioralSimulationUtilities.CreateShiftRegister(loop, 1, initialValue.OutputTerminal, PFTypes.Int32);

            Assert.Same(initialValue.OutputTerminal, leftShift.GetOuterTerminal(0).GetImmediateSourceTerminal());
        }
    }
}
