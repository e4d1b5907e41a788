using System;
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using Xunit;
using static NationalInstruments.LabVIEW.DFIRVIModelTranslation.Tests.VirtualInstrumentHarness;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation.Tests
{
    /// <summary>
    /// What the analysis finds, told on the model: a type conflict on the terminal it is wired to, as a type mismatch of
    /// the type propagation's category; each reflection replaces the messages of the one before.
    /// </summary>
    public sealed class ReflectionTests : IDisposable
    {
        private readonly VirtualInstrumentHarness _harness = new VirtualInstrumentHarness();

        public void Dispose() => _harness.Dispose();

        private void Compile()
        {
            var builder = _harness.Translate();
            _harness.Reflect(builder, Analyze(builder));
        }

        [Fact]
        public void ATypeConflictIsToldOnTheWiredTerminalUntilTheNextReflectionFindsItGone()
        {
            var vi = _harness.VI;
            var literal = _harness.Add(vi.BlockDiagram, new Literal(), 10, 40);
            var convert = _harness.Add(vi.BlockDiagram, new Primitive(), 120, 40);
            _harness.Edit(() =>
            {
                literal.Data = "text";
                convert.Kind = PrimitiveKind.ToDoublePrecisionFloat;
            });
            _harness.Wire(literal.OutputTerminal, Input(convert));

            Compile();
            Compile();

            var message = Assert.Single(_harness.TypePropagationMessages);
            Assert.IsType<TypeMismatchMessage>(message);
            Assert.Same(Input(convert), message.ReportingElement);
            Assert.Equal(MessageSeverity.Error, message.Severity);

            _harness.Edit(() => literal.Data = 2.5);
            Compile();

            Assert.Empty(_harness.TypePropagationMessages);
            Assert.Same(BuiltinDataType.Double, Output(convert).DataType);
        }
    }
}
