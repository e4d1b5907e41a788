/*
 * Builds a diagram root with three Int32 ports, wires two of them together, and checks that the
 * throughput constraint built from a name-to-rate map holds a single entry keyed by that wire.
 */
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Tests
{
    public class ThroughputConstraintTests
    {
        // A port left unwired on the diagram gets no constraint; the wired ones are still constrained.
        [Fact]
        public void AnUnwiredPortTakesNoThroughputConstraint()
        {
            var root = DfirRoot.Create();
            DataAccessor Port(string name, Direction direction) => DataAccessor.Create(root.BlockDiagram, root.CreateDataItem(name, PFTypes.Int32), direction);
            // This port is created but never wired, so its rate of 10 in the map must not show up.
            Port("unwired", Direction.Output);
            var wire = Wire.Create(root.BlockDiagram, Port("in", Direction.Output).Terminal, Port("out", Direction.Input).Terminal);

            var constraint = ThroughputConstraint.Create(root, new Dictionary<string, int> { ["unwired"] = 10, ["in"] = 20, ["out"] = 20 });

            // The map names three ports but only one wire exists, so there is exactly one entry,
            // and it carries the wired ports' rate of 20.
            var only = Assert.Single(constraint.Constraints);
            Assert.Same(wire, only.Key);
            Assert.Equal(20, only.Value);
        }
    }
}
