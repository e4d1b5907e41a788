/*
 * Runs NodeDecompositionUsingVITemplate over a small diagram that holds an IncrementPrimitive,
 * with two test hooks. TemplateSupport hands back whatever template it was given and records
 * whether the pass cancelled. IncrementByTemplate names the template, accepts every node and
 * passes the implementation through unchanged. NegateTemplate builds a template whose data items
 * carry the node's terminal identifiers. The pass is expected to match those names to the node's
 * wires. The first test checks that the template's negate replaces the node on the same wires. The
 * second leaves Template null and checks that the pass cancels and keeps the node.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler.Transforms;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native compile's VI-template decomposition: a node is replaced by its template's nodes, wired where the node's
    /// wires were (the template's data items carry the node's terminal names); a template the repository lacks cancels the
    /// compile and leaves the node.
    /// </summary>
    public class VITemplateDecompositionTests
    {
        // The tree ships no template VIs: the test's own template stands in for the repository's.
        private sealed class TemplateSupport : ICompilerSupportForVITemplate
        {
            /// <summary>
            /// Returned for any name and diagram; left null, the pass receives no template, which
            /// the cancellation test relies on.
            /// </summary>
            public DfirRoot Template { get; set; }
            /// <summary>
            /// Changed only by CancelCompilation, so a test can see whether the pass gave up.
            /// </summary>
            public bool Cancelled { get; private set; }
            public Task<DfirRoot> GetImplementationAsync(QualifiedName templateVIName, Diagram diagram) => Task.FromResult(Template);
            public void CancelCompilation() => Cancelled = true;
        }

        /// <summary>
        /// Accepts every node and returns the implementation unchanged, so the pass splices in
        /// exactly what NegateTemplate built.
        /// </summary>
        private sealed class IncrementByTemplate : IVITemplateInstance<IncrementPrimitive>
        {
            public QualifiedName VITemplateName => TemplateHelper.GetNativeTargetTemplateVIName("node_template_Increment.gvi");
            public bool IsValidState(IncrementPrimitive prim, ICompilerSupportForVITemplate compilerSupport) => true;
            public DfirRoot UpdateImplementation(IncrementPrimitive prim, DfirRoot implementation) => implementation;
        }

        /// <summary>
        /// The data item names come from this node's XTerminal and XPlus1Terminal, so the template
        /// only fits the node it was built for. The body negates instead of incrementing, so the
        /// diagram afterwards shows the template's nodes rather than the original node.
        /// </summary>
        private static DfirRoot NegateTemplate(IncrementPrimitive node)
        {
            // A template comes from the repository under its name (the calling graph records a dependency on it).
            var template = DfirRoot.Create(new CompilableDefinitionName(TemplateHelper.GetNativeTargetTemplateVIName("node_template_Increment.gvi"), null));
            var x = template.CreateDataItem(node.XTerminal.Identifier, SolvaNia.Double, null, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed, 0);
            var result = template.CreateDataItem(node.XPlus1Terminal.Identifier, SolvaNia.Double, null, NIParameterPassingRule.NotAllowed, NIParameterPassingRule.Required, 1);
            var negate = NegatePrimitive.Create(template.BlockDiagram);
            // An accessor with Direction.Output supplies x's value inside the template; result's
            // accessor below uses Direction.Input because it is written.
            Wire.Create(template.BlockDiagram, DataAccessor.Create(template.BlockDiagram, x, Direction.Output).Terminal, negate.InputTerminal);
            Wire.Create(template.BlockDiagram, negate.OutputTerminal, DataAccessor.Create(template.BlockDiagram, result, Direction.Input).Terminal);
            return template;
        }

        [Fact]
        public async Task ANodeIsReplacedByItsTemplatesNodesWiredInItsPlace()
        {
            var root = DfirRoot.Create();
            var constant = Constant.Create(root.BlockDiagram, 2.0, SolvaNia.Double);
            var increment = IncrementPrimitive.Create(root.BlockDiagram);
            var indicator = DataAccessor.Create(root.BlockDiagram, root.CreateDataItem("out", SolvaNia.Double), Direction.Input);
            Wire.Create(root.BlockDiagram, constant.OutputTerminal, increment.XTerminal);
            Wire.Create(root.BlockDiagram, increment.XPlus1Terminal, indicator.Terminal);
            // Built from this increment so its data item names match the terminals the constant
            // and indicator are wired to.
            var support = new TemplateSupport { Template = NegateTemplate(increment) };

            // The token can't cancel, so giving up shows only through support.Cancelled.
            await new NodeDecompositionUsingVITemplate<IncrementPrimitive>(new IncrementByTemplate(), support).ExecuteAsync(root, CompileCancellationToken.NonCancellableToken);

            var nodes = root.BlockDiagram.GetAllNodes().ToList();
            Assert.DoesNotContain(increment, nodes);
            var negate = nodes.OfType<NegatePrimitive>().Single();
            // Same on the immediate source means no template accessor is left between the constant
            // and the negate.
            Assert.Same(constant.OutputTerminal, negate.InputTerminal.GetImmediateSourceTerminal());
            Assert.Same(negate.OutputTerminal, indicator.Terminal.GetImmediateSourceTerminal());
            Assert.False(support.Cancelled);
        }

        [Fact]
        public async Task AMissingTemplateCancelsTheCompileAndLeavesTheNode()
        {
            var root = DfirRoot.Create();
            var increment = IncrementPrimitive.Create(root.BlockDiagram);
            // Template stays null, so GetImplementationAsync yields null.
            var support = new TemplateSupport();

            await new NodeDecompositionUsingVITemplate<IncrementPrimitive>(new IncrementByTemplate(), support).ExecuteAsync(root, CompileCancellationToken.NonCancellableToken);

            Assert.True(support.Cancelled);
            Assert.Contains(increment, root.BlockDiagram.Nodes);
        }
    }
}
