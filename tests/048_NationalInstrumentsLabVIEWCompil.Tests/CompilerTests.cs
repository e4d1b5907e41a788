/*
 * Builds a VI in the source model through a test harness, then compiles, deploys and runs it with
 * the CLR target's compiler services. Every model change goes through the harness's Edit, Add and
 * Wire calls. The tests run a sum VI and a while loop to their results, and inspect the compiled
 * method's signature. They also cover refusal of a type conflict, the compile cache, the
 * transaction events of an edit and its undo, and how names become valid compiled names. Each test
 * gets its own harness and disposes it.
 */
using System;
using System.Linq;
using System.Threading;
using NationalInstruments.LabVIEW.DFIRVIModelTranslation.Tests;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using Xunit;
using static NationalInstruments.LabVIEW.DFIRVIModelTranslation.Tests.VirtualInstrumentHarness;

namespace NationalInstruments.LabVIEW.Compiler.Tests
{
    /// <summary>
    /// A VI made through the VI model in a source file (178's harness: a host that holds the translation's parts),
    /// compiled, deployed and run through the CLR target's services as the VI compiler service does.
    /// </summary>
    public sealed class CompilerTests : IDisposable
    {
        /// <summary>
        /// Holds the host and the VI; one per test instance, disposed in Dispose.
        /// </summary>
        private readonly VirtualInstrumentHarness _harness = new VirtualInstrumentHarness();
        private readonly VirtualInstrument _vi;

        public CompilerTests()
        {
            _vi = _harness.VI;
            // The compiled VI is found by this name, and it becomes the compiled method name Sum.
            _harness.Edit(() => _vi.Name = new QualifiedName("Sum.vix"));
        }

        public void Dispose() => _harness.Dispose();

        /// <summary>
        /// Creates the data item inside an edit and passes the same value for both value arguments.
        /// </summary>
        private DataAccessor Data(string name, IDataType type, bool isControl, object value)
        {
            DataAccessor accessor = null;
            // The accessor is captured out of the lambda that Edit runs.
            _harness.Edit(() => accessor = DataAccessor.Create(_vi, _vi.BlockDiagram, name, type, isControl, value, value));
            return accessor;
        }

        /// <summary>
        /// Single fails unless the accessor has exactly one wireable terminal.
        /// </summary>
        private static WireableTerminal Terminal(DataAccessor accessor) => accessor.WireableTerminals.Single();

        /// <summary>x + y -> sum, with x and y controls of the given types.</summary>
        private void MakeSum(IDataType xType, object x)
        {
            // Only x's type varies, so the conflict test can make x a string while y and sum stay
            // Int32.
            var xAccessor = Data("x", xType, true, x);
            var y = Data("y", BuiltinDataType.Int32, true, 2);
            var sum = Data("sum", BuiltinDataType.Int32, false, 0);
            // Add's terminals, as the palette's merge script gives them.
            var add = _harness.Add(_vi.BlockDiagram, new Primitive(), 120, 40);
            // The terminals start as Void and are added in the order x, y, then output.
            _harness.Edit(() =>
            {
                add.Kind = PrimitiveKind.Add;
                add.Terminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Void, "x", PrimitiveGeometries.Input1TerminalGeometry));
                add.Terminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Void, "y", PrimitiveGeometries.Input2TerminalGeometry));
                add.Terminals.Add(new NodeTerminal(Direction.Output, BuiltinDataType.Void, "x+y", PrimitiveGeometries.Output1TerminalGeometry));
            });
            _harness.Wire(Terminal(xAccessor), Input(add, 0));
            _harness.Wire(Terminal(y), Input(add, 1));
            _harness.Wire(Output(add), Terminal(sum));
        }

        /// <summary>The compile as the VI compiler service runs it: compiled, deployed, the VI got by its name.</summary>
        private IExecutionVI CompileAndDeploy(ITargetCompilerServices services)
        {
            // Compile the VI, deploy the package, then find the VI in the deployment by its name
            // as a string.
            var package = services.CompileTarget.Compile(new VICompileSpec(_vi, services.CompileTarget));
            var deployed = services.DeployTarget.Deploy(package);
            return services.ExecutionTarget.GetVI(deployed, _vi.Name.ToString());
        }

        /// <summary>Runs the VI with the inputs set on its data context and waits for its result.</summary>
        private static void RunTo(IExecutionVI executionVI, string resultName, object result, params Tuple<string, object>[] inputs)
        {
            // The data context's properties come from the compile and carry the compiled names, so
            // inputs are set by reflection.
            IDataContext context = executionVI.GetDataContext();
            foreach (var input in inputs)
            {
                // A misspelled name makes GetProperty return null, and the call then throws.
                context.GetType().GetProperty(input.Item1).SetValue(context, input.Item2);
            }

            executionVI.StartRun(context);
            // The diagram's values reach the data context's properties when the UI thread refreshes the bindings.
            var resultProperty = context.GetType().GetProperty(resultName);
            // Polls for up to 10 s until the result property holds the expected value and the VI
            // has stopped. The values are compared with Equals, so an expected int matches only a
            // boxed int.
            Assert.True(SpinWait.SpinUntil(
                () =>
                {
                    context.FireDataContextChangedEvents();
                    return result.Equals(resultProperty.GetValue(context)) && !executionVI.IsRunning;
                },
                10000));
            // A run that ended in an exception fails here even if the result matched.
            Assert.Null(executionVI.Exception);
        }

        [Fact]
        public void AVIMadeInTheModelIsCompiledDeployedAndRunToItsResult()
        {
            MakeSum(BuiltinDataType.Int32, 1);
            // The services are created by the harness host, so their imports are composed.
            var services = _harness.Host.CreateInstance<CLRTargetCompilerServices>();

            var executionVI = CompileAndDeploy(services);

            // The data items' compiled names are the target's valid names.
            RunTo(executionVI, "Sum", 42, Tuple.Create("X", (object)40), Tuple.Create("Y", (object)2));
        }

        [Fact]
        public void AWhileLoopStopsWhenItsStopIfTrueConditionTurnsTrue()
        {
            // i -> i >= limit -> stop; i -> tunnel -> last: the loop runs for i = 0 .. limit.
            var limit = Data("limit", BuiltinDataType.Int32, true, 4);
            var last = Data("last", BuiltinDataType.Int32, false, 0);
            // The loop goes on the top-level diagram, and the comparison goes on the loop's nested
            // diagram.
            var loop = new WhileLoop();
            _harness.Edit(() =>
            {
                _vi.BlockDiagram.Children.Add(loop);
                loop.Bounds = new System.Windows.Rect(100, 10, 300, 200);
            });
            var compare = _harness.Add(loop.NestedDiagram, new IsGreaterOrEqual(), 120, 120);
            // Tunnels are made inside an edit and captured out of it. One carries limit in and the
            // other carries the iteration count out.
            LoopTunnel into = null, outOf = null;
            _harness.Edit(() =>
            {
                into = loop.MakeSimpleTunnel<LoopTunnel>();
                outOf = loop.MakeSimpleTunnel<LoopTunnel>();
            });
            _harness.Wire(Terminal(limit), into.PrimaryOuterTerminal);
            // The comparison's inputs are y, then x.
            _harness.Wire(into.InnerTerminal, Input(compare, 0));
            _harness.Wire(Output(loop.Iteration), Input(compare, 1));
            // The comparison drives the loop condition. With limit 4 it turns true at i = 4.
            _harness.Wire(Output(compare), Input(loop.Condition));
            _harness.Wire(Output(loop.Iteration), outOf.InnerTerminal);
            // The out tunnel passes the last iteration's value, so last ends at 4.
            _harness.Wire(outOf.PrimaryOuterTerminal, Terminal(last));

            var executionVI = CompileAndDeploy(_harness.Host.CreateInstance<CLRTargetCompilerServices>());

            RunTo(executionVI, "Last", 4);
        }

        [Fact]
        public void TheConnectorPanesInputsAreTheCompiledMethodsParametersAndItsOutputAnOutParameter()
        {
            MakeSum(BuiltinDataType.Int32, 1);
            // Marking sum as output and x and y as input decides the compiled method's parameters.
            _harness.Edit(() =>
            {
                foreach (var item in _vi.DataItems)
                {
                    item.CallDirection = item.Name.ToString() == "sum" ? ParameterCallDirection.Output : ParameterCallDirection.Input;
                }
            });
            // Compiling with the target directly gives a package whose generated assembly can be
            // inspected.
            var target = new CLRCompileTarget(_harness.Host);

            var package = (NationalInstruments.LabVIEW.ExecutionFramework.CLRBuiltPackage)target.Compile(new VICompileSpec(_vi, target));

            // The method a subVI call calls: x and y by value, sum by reference and out only.
            var method = package.GeneratedAssembly.GetType("VIs.MyClass").GetMethod("Sum");
            var parameters = method.GetParameters();
            Assert.Equal(new[] { typeof(int), typeof(int), typeof(int).MakeByRefType() }, parameters.Select(p => p.ParameterType));
            Assert.True(parameters[2].IsOut);
            // Invoke copies by-reference results back into the arguments array, so the out slot's
            // 0 is replaced by the sum.
            var arguments = new object[] { 40, 2, 0 };
            // The target is null because the method is static.
            method.Invoke(null, arguments);
            Assert.Equal(42, arguments[2]);
        }

        [Fact]
        public void AVIWithATypeConflictIsRefusedWithItsMessages()
        {
            // x is the string "forty", and adding it to Int32 y is a type conflict.
            MakeSum(BuiltinDataType.String, "forty");
            var target = new CLRCompileTarget(_harness.Host);

            var refused = Assert.Throws<SemanticAnalysisException>(() => target.Compile(new VICompileSpec(_vi, target)));

            Assert.Contains("We cannot compile the VI named Sum.vix", refused.Message);
            Assert.Contains(refused.MessagesList, pair => pair.Message.Severity == SemanticUserMessageSeverity.Error);
            // A null spec is refused with NotImplementedException.
            Assert.Throws<NotImplementedException>(() => target.Compile(null));
        }

        [Fact]
        public void TheCompileCacheGivesAFreshCopyOfANamedVIsDFIRAndNothingForAnUnknownName()
        {
            MakeSum(BuiltinDataType.Int32, 1);
            var spec = new VICompileSpec(_vi, new CLRCompileTarget(_harness.Host));
            var cache = new CompileCache(spec);

            // Each call returns a fresh copy, so the two results and the spec's own DFIR are three
            // distinct objects. An unknown name gives null.
            var first = cache.GetSourceDFIRFor("Sum.vix");
            var second = cache.GetSourceDFIRFor("Sum.vix");

            Assert.Equal("Sum.vix", first.Name);
            Assert.NotSame(first, second);
            Assert.NotSame(spec.DFIRVI, first);
            Assert.Null(cache.GetSourceDFIRFor("Other.vix"));
        }

        [Fact]
        public void AnEditOfTheVIAndItsUndoAreToldToTheCompilerServiceAsSemanticChangesOfTheFile()
        {
            var changes = new System.Collections.Generic.List<TransactionEventArgs>();
            // Subscribed before the edit, so the handler sees both the commit of Data's edit and
            // its undo.
            _vi.File.TransactionManager.TransactionStateChanged += (sender, e) => changes.Add(e);

            Data("x", BuiltinDataType.Int32, true, 1);
            _vi.File.TransactionManager.RollbackLastCommittedTransaction();

            // Exactly two events, commit then undo. Both are outer, and each has a transaction
            // that carries the Semantic hint.
            Assert.Equal(new[] { TransactionChangeReason.Completed, TransactionChangeReason.Undone }, changes.Select(e => e.Reason).ToArray());
            Assert.All(changes, e => Assert.Equal(TransactionScope.Outer, e.Scope));
            Assert.All(changes, e => Assert.Contains(e.Transactions, item => (item.Hints & TransactionHints.Semantic) != 0));
        }

        [Theory]
        [InlineData("3d plot-data", "_3DPlotData")]
        [InlineData("--", "_")]
        public void CompiledNamesStartWithALetterOrUnderscoreAndCapitalizeEachWord(string name, string compiledName)
        {
            // For "3d plot-data" the leading digit gets an underscore in front, and each word is
            // capitalized with the space and dash dropped. "--" has no letters and becomes a
            // single underscore.
            Assert.Equal(compiledName, CLRCompileTarget.ConvertToValidCompiledName(name));
        }
    }
}
