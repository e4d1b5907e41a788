using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.WireRouting.HighTowerRouting;
using Dfir = NationalInstruments.LabVIEW.DFIR;

// Mono's dependency-property registry is not thread-safe and the VI model registers its properties as it loads, so
// the test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation.Tests
{
    /// <summary>
    /// A VI made through composition in a source file, as the editor makes one, in a host that holds the translation's
    /// parts (the builder provider the translation hands itself to); translated, analysed and reflected back the way the compiler service (048) does.
    /// The VI is made off the host's thread, as a file loaded in the background is (Mono has no WPF for its panel).
    /// </summary>
    internal sealed class VirtualInstrumentHarness : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "dfirvi" + Guid.NewGuid().ToString("N"));
        private readonly SourceFile _file;

        public VirtualInstrumentHarness()
        {
            Directory.CreateDirectory(_directory);
            Host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            Host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser), typeof(VirtualInstrumentWiringBehavior),
                typeof(HightowerRouter), typeof(HightowerRoutingAlgorithm)));
            // The translation's assembly, catalogued as the host catalogs a component's (its builder provider).
            Host.AddToComposition(typeof(DFIRBuilder).Assembly);
            _file = Host.CreateInstance<SourceFile>();
            VirtualInstrument vi = null;
            var thread = new System.Threading.Thread(() => vi = Host.CreateInstance<VirtualInstrument>());
            thread.Start();
            thread.Join();
            VI = vi;
            Edit(() =>
            {
                var ns = new Namespace { Name = new QualifiedName("VIs") };
                ns.Definitions.Add(VI);
                _file.Namespaces.Add(ns);
            });
        }

        public ICompositionHost Host { get; }

        public VirtualInstrument VI { get; }

        public void Dispose()
        {
            Host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        public void Edit(Action change)
        {
            using (var transaction = _file.TransactionManager.BeginTransaction("edit", TransactionPurpose.User))
            {
                change();
                transaction.Commit();
            }
        }

        public T Add<T>(Diagram diagram, T node, double left, double top) where T : Node
        {
            Edit(() =>
            {
                diagram.Children.Add(node);
                node.Left = left;
                node.Top = top;
            });
            return node;
        }

        public void Wire(WireableTerminal from, WireableTerminal to)
        {
            Edit(() => VI.BlockDiagram.WireBetween(from, to));
        }

        public static WireableTerminal Input(Node node, int index = 0) => node.WireableTerminals.Where(t => t.Direction == Direction.Input).ElementAt(index);

        public static WireableTerminal Output(Node node) => node.WireableTerminals.First(t => t.Direction == Direction.Output);

        /// <summary>The builder's walk of the VI, as the compiler service starts it.</summary>
        public DFIRBuilder Translate()
        {
            var builder = new DFIRBuilder();
            builder.VisitVirtualInstrument(VI);
            return builder;
        }

        /// <summary>The semantic analysis of the builder's graph.</summary>
        public static SemanticAnalyzer Analyze(DFIRBuilder builder)
        {
            var analyzer = new SemanticAnalyzer(builder.DFIRVI, new AnalyzerTarget());
            analyzer.CheckSemantics();
            return analyzer;
        }

        /// <summary>The analysis's types and messages put back on the model, in a transaction of its own.</summary>
        public void Reflect(DFIRBuilder builder, SemanticAnalyzer analyzer)
        {
            using (var transaction = _file.TransactionManager.BeginTransaction("Semantic Analysis", TransactionPurpose.NonUser))
            {
                new SemanticAnalysisReflectionVisitor(VI, builder.Map, analyzer).VisitVirtualInstrument(VI);
                transaction.Commit();
            }
        }

        public IEnumerable<Message> TypePropagationMessages =>
            VI.MessageScope.AllMessages.Where(m => m.Category == SemanticAnalysisReflectionVisitor.TypePropCategoryString);

        /// <summary>The compile target the compiler hands the analyzer: names kept, copies compared by the model's rules.</summary>
        internal sealed class AnalyzerTarget : IAnalyzerTarget
        {
            public string ConvertToValidCompiledName(string name) => name;

            public IEnumerable<string> GetReservedPropertyNames() => Enumerable.Empty<string>();

            public void TargetCheckNode(Dfir.Node node, InternalTypePropagationVisitor typePropagationVisitor)
            {
            }

            public bool IsRecursionSupported() => false;

            public CopyCompareResult CompareTypesForCopy(IDataType sourceType, IDataType destinationType) =>
                CompareDataTypes.CompareTypesForCopy(sourceType, destinationType);
        }
    }
}
