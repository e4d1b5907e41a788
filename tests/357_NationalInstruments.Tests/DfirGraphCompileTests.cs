using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel.Envoys;
using Definition = NationalInstruments.SourceModel.Definition;
using Element = NationalInstruments.SourceModel.Element;
using IReflectableModel = NationalInstruments.SourceModel.IReflectableModel;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;
using SourceFile = NationalInstruments.SourceModel.SourceFile;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    /// <summary>
    /// A small DFIR graph built through the compiler's own API (a root, constants, an add primitive and wires), analyzed
    /// by the semantic analyzer (direction verification, cycle marking, execution order, type propagation, sanity check)
    /// and run through the transforms that collect its messages, reflect them onto the model and record its
    /// dependencies; and the error paths of the same passes (a wire with no source, a data cycle, a type that breaks a
    /// wire).
    /// </summary>
    public class DfirGraphCompileTests
    {
        /// <summary>A target with the default copy rules and no restrictions of its own.</summary>
        internal sealed class TestTarget : ISemanticAnalysisTargetInfo
        {
            public string TargetKind => "Test";

            public ValriTor GetDefaultNumericType(Terminal terminal, ValriTor defaultType) => defaultType;

            public string ConvertToValidCompiledName(string name) => name;

            public IEnumerable<string> GetReservedPropertyNames() => Enumerable.Empty<string>();

            public Task TargetCheckNodeAsync(Node targetDfirNode) => Task.CompletedTask;

            public bool IsRecursionSupported() => false;

            public CopyCompareResult CompareTypesForCopy(ValriTor sourceType, ValriTor destinationType) =>
                CompareDataTypes.CompareTypesForCopy(sourceType, destinationType);

            public bool SupportsErrorTerminalsOnPropertyNode => true;

            public bool SupportsDebugging => false;

            public int MaximumInferredFixedSizeArraySize => 64;

            public ITargetTypeSerializer TargetTypeSerializer => null;
        }

        /// <summary>The compiled model: a definition whose compile messages are placed on itself.</summary>
        internal sealed class TestModel : Definition, IReflectableModel
        {
            private readonly Envoy _envoy = new EmbeddedDefinitionReference();

            public override IEnumerable<Element> Components => Enumerable.Empty<Element>();

            public override XName XmlElementName => XName.Get("TestModel", "http://tests.example/Compiler");

            public bool NeedsLoading => false;

            public Envoy ModelReference => _envoy;

            public IQualifiedScope Scope => null;

            public Element TopLevelMessageTarget => this;

            public System.IDisposable AcquireReadLock() => AcquireModelReadLock();
        }

        /// <summary>The reflector a model of computation's plug-in sets on its graphs; the base places the messages.</summary>
        internal sealed class TestReflector : MocReflector
        {
            public TestReflector(IReflectableModel model)
                : base(model, new ReflectionCancellationToken(), null, null, null, null)
            {
            }

            protected internal override MocReflector CopyMocReflector() => new TestReflector((IReflectableModel)SourceModel);
        }

        private static SemanticAnalyzer CreateAnalyzer(DfirRoot root)
        {
            return new SemanticAnalyzer(root, new TestTarget(), null, null, CompileCancellationToken.NonCancellableToken);
        }

        private static IEnumerable<DfirMessage> AllMessages(DfirRoot root)
        {
            foreach (var node in root.BlockDiagram.GetAllNodes())
            {
                foreach (var message in node.GetDfirMessages())
                {
                    yield return message;
                }
                foreach (var message in node.Terminals.SelectMany(terminal => terminal.GetDfirMessages()))
                {
                    yield return message;
                }
            }
        }

        [Fact]
        public async Task AnIntegerAddedToADoubleWidensToADoubleAndTheGraphCompilesThroughItsTransforms()
        {
            var root = DfirRoot.Create();
            var diagram = root.BlockDiagram;
            var integer = Constant.Create(diagram, 3, SolvaNia.Int32);
            var real = Constant.Create(diagram, 2.5, SolvaNia.Double);
            var add = AddPrimitive.Create(diagram);
            var integerWire = Wire.Create(diagram, integer.OutputTerminal, add.XTerminal);
            Wire.Create(diagram, real.OutputTerminal, add.YTerminal);

            bool broken = await CreateAnalyzer(root).CheckSemanticsAndSanityAsync();

            // Type propagation: the sum of an Int32 and a Double is a Double; the integer input keeps its wire's type and
            // is coerced, which is the graph's only message: a warning (a coercion dot), not an error.
            Assert.False(broken);
            Assert.Equal(SolvaNia.Double, add.OutputTerminal.DataType);
            Assert.Equal(SolvaNia.Int32, integerWire.SourceTerminal.DataType);
            var message = Assert.Single(AllMessages(root));
            Assert.Same(message, add.XTerminal.GetDfirMessages().Single());
            Assert.Equal(MessageSeverity.Warning, message.Severity);
            Assert.Equal(AllModelsOfComputationErrorMessages.TypeCoercionWarning, message.Descriptor);

            // Execution order: both constants come before the add.
            var nodes = diagram.Nodes.ToList();
            Assert.True(nodes.IndexOf(integer) < nodes.IndexOf(add));
            Assert.True(nodes.IndexOf(real) < nodes.IndexOf(add));

            // The transforms that follow analysis run on the analyzed graph and leave it unbroken; the graph's reflector
            // places its warning on the model as a message of the phase.
            var model = new TestModel();
            SourceFile.Create(null, model);
            root.SetReflector(new TestReflector(model));
            var token = CompileCancellationToken.NonCancellableToken;
            new ComputeErrorsToReflectTransform().Execute(root, token);
            new ReflectErrorsTransform(CompilePhase.SemanticAnalysis).Execute(root, token);
            new ReflectCompileDependenciesTransform(CompilePhase.SemanticAnalysis).Execute(root, token);
            Assert.False(root.CalculateIsBroken());
            Assert.Equal(MessageSeverity.Warning, root.CalculateHighestMessageSeverity());
            var reflected = Assert.Single(model.GetMessages().OfType<FrontOrBackEndCompilerMessage>());
            Assert.Equal(AllModelsOfComputationErrorMessages.TypeCoercionWarning, reflected.Descriptor);
            Assert.Equal(CompilePhase.SemanticAnalysis, reflected.Phase);
            Assert.Equal(MessageSeverity.Warning, reflected.Severity);
        }

        [Fact]
        public async Task AWireWithoutASourceADataCycleAndAWireOfTypesThatDontCopyBreakTheGraph()
        {
            // A wire between two inputs has no source.
            var unsourced = DfirRoot.Create();
            var firstAdd = AddPrimitive.Create(unsourced.BlockDiagram);
            var secondAdd = AddPrimitive.Create(unsourced.BlockDiagram);
            var wire = Wire.Create(unsourced.BlockDiagram, firstAdd.XTerminal, secondAdd.XTerminal);
            Assert.True(await CreateAnalyzer(unsourced).CheckSemanticsAndSanityAsync());
            Assert.Contains(wire.GetDfirMessages(), message => message.Descriptor == AllModelsOfComputationErrorMessages.WireNoSource);

            // Two adds feeding each other form a data cycle: both are marked, and the wire the search came back through
            // is the back edge.
            var cyclic = DfirRoot.Create();
            var left = AddPrimitive.Create(cyclic.BlockDiagram);
            var right = AddPrimitive.Create(cyclic.BlockDiagram);
            Wire.Create(cyclic.BlockDiagram, left.OutputTerminal, right.XTerminal);
            Wire.Create(cyclic.BlockDiagram, right.OutputTerminal, left.XTerminal);
            Assert.True(await CreateAnalyzer(cyclic).CheckSemanticsAndSanityAsync());
            Assert.Contains(left.GetDfirMessages(), message => message.Descriptor == CommonNodeUserMessages.MemberOfDataCycle.Descriptor);
            Assert.Contains(right.GetDfirMessages(), message => message.Descriptor == CommonNodeUserMessages.MemberOfDataCycle.Descriptor);

            // A string wired to an add breaks the wire with an error on the add's input.
            var mistyped = DfirRoot.Create();
            var text = Constant.Create(mistyped.BlockDiagram, "text", SolvaNia.String);
            var number = Constant.Create(mistyped.BlockDiagram, 1.0, SolvaNia.Double);
            var add = AddPrimitive.Create(mistyped.BlockDiagram);
            Wire.Create(mistyped.BlockDiagram, text.OutputTerminal, add.XTerminal);
            Wire.Create(mistyped.BlockDiagram, number.OutputTerminal, add.YTerminal);
            Assert.True(await CreateAnalyzer(mistyped).CheckSemanticsAndSanityAsync());
            Assert.Equal(MessageSeverity.Error, mistyped.CalculateHighestMessageSeverity());
        }
    }
}
