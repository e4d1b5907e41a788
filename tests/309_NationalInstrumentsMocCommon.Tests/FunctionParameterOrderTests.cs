/*
 * Checks the direction tests and the canonical order on a minimal parameter type. Each parameter
 * has a name, a direction and an index, and the tests read only the booleans of the direction
 * checks and the order of names.
 */
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.MocCommon.CommonModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // The direction rules of a function's parameters: In and Out are flags and a pass-through parameter holds both; the
    // canonical order puts inputs and pass-throughs first, then outputs, then parameters of no direction, each group by
    // side index.
    public class FunctionParameterOrderTests
    {
        /// <summary>
        /// Minimal IFunctionParameter whose name, direction and side index are fixed at
        /// construction and never change.
        /// </summary>
        private sealed class Parameter : IFunctionParameter
        {
            public Parameter(string name, ParameterCallDirection direction, int index)
            {
                Name = name;
                CallDirection = direction;
                // Every parameter is put on the left side, so only direction and index differ
                // between parameters.
                SideIndex = new SideIndex(TerminalSide.Left, index);
            }

            public string Name { get; }

            public ParameterCallDirection CallDirection { get; }

            public SideIndex SideIndex { get; }
        }

        [Fact]
        public void DirectionTestsTellPureFromPassThroughParameters()
        {
            var input = new Parameter("in", ParameterCallDirection.Input, 0);
            var output = new Parameter("out", ParameterCallDirection.Output, 0);
            var passthrough = new Parameter("inout", ParameterCallDirection.Passthrough, 0);
            var none = new Parameter("none", ParameterCallDirection.None, 0);

            // IsIn is true only for Input, and Passthrough does not count as a pure input.
            Assert.Equal(new[] { true, false, false, false }, new[] { input, output, passthrough, none }.Select(p => p.IsIn()));
            // IsInOrInOut adds Passthrough to Input, and None is false for every check.
            Assert.Equal(new[] { true, false, true, false }, new[] { input, output, passthrough, none }.Select(p => p.IsInOrInOut()));
            // IsOut mirrors IsIn: true only for Output.
            Assert.Equal(new[] { false, true, false, false }, new[] { input, output, passthrough, none }.Select(p => p.IsOut()));
            Assert.Equal(new[] { false, true, true, false }, new[] { input, output, passthrough, none }.Select(p => p.IsOutOrInOut()));
        }

        [Fact]
        public void CanonicalOrderIsInputsAndPassThroughsThenOutputsThenTheRestBySideIndex()
        {
            // Listed out of order, so that the result can only come from sorting by direction
            // group and then by index.
            var parameters = new[]
            {
                new Parameter("none", ParameterCallDirection.None, 0),
                new Parameter("out2", ParameterCallDirection.Output, 2),
                new Parameter("inout3", ParameterCallDirection.Passthrough, 3),
                new Parameter("out1", ParameterCallDirection.Output, 1),
                new Parameter("in1", ParameterCallDirection.Input, 1),
            };

            // Trace: in1 (Input, 1) and inout3 (Passthrough, 3) come first, then out1 and out2,
            // and none comes last even though its index 0 is the lowest, so the direction group
            // outranks the side index.
            Assert.Equal(new[] { "in1", "inout3", "out1", "out2", "none" }, parameters.CanonicalFunctionParameterOrder().Select(p => p.Name));
        }
    }
}
