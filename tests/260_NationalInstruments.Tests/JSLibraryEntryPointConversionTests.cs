using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VireoTarget.JSLibrary.Compiler;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using Xunit;

namespace NationalInstruments.VireoTarget.Tests
{
    /// <summary>
    /// The JS library entry point's DFIR build wires a data accessor to the call's terminal through a coercion node when the two types
    /// differ only by the JavaScript attribute (JSLibraryEntryPointMocPlugin.WireTogetherWithCorrectConversion).
    /// </summary>
    public class JSLibraryEntryPointConversionTests
    {
        // The plug-in's constructor looks up two shared services that this path does not use.
        private sealed class HostWithoutServices : CompositionHostProxy
        {
            public HostWithoutServices() : base(CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)))) { }
            public override T GetSharedExportedValue<T>() => default(T);
        }

        private sealed class Plugin : JSLibraryEntryPointMocPlugin
        {
            public Plugin() : base(new HostWithoutServices(), null) { }
            public void Wire(DataAccessor accessor, Terminal terminal) => WireTogetherWithCorrectConversion(accessor, terminal, null);
        }

        [Theory]
        [InlineData(false, true)]   // a plain Int32 terminal fed from a JavaScript Int32: coerced
        [InlineData(true, false)]   // a JavaScript Double terminal fed from a JavaScript Int32: not the same type without attributes
        public void AJavaScriptTypeMeetsItsPlainTypeThroughACoercionNode(bool terminalIsJavaScriptDouble, bool coerced)
        {
            var root = DfirRoot.Create(new CompilableDefinitionName(new QualifiedName(new[] { string.Empty, "Lib.jsli", "f" }), null));
            var accessor = DataAccessor.Create(root.BlockDiagram, root.CreateDataItem("x", JSTypes.Int32), Direction.Output);
            var terminal = IncrementPrimitive.Create(root.BlockDiagram).InputTerminals.First();
            terminal.DataType = terminalIsJavaScriptDouble ? JSTypes.Double : PFTypes.Int32;

            new Plugin().Wire(accessor, terminal);

            var coercion = root.BlockDiagram.Nodes.OfType<CoercionNode>().SingleOrDefault();
            Assert.Equal(coerced, coercion != null);
            if (coerced)
            {
                // Each connection runs through a DFIR wire: its source terminal is the upstream end.
                Assert.Same(accessor.Terminal, ((Wire)coercion.InputTerminal.ConnectedTerminal.ParentNode).SourceTerminal.ConnectedTerminal);
                Assert.Same(coercion.OutputTerminal, ((Wire)terminal.ConnectedTerminal.ParentNode).SourceTerminal.ConnectedTerminal);
            }
        }

        [Fact]
        public void AParameterWhoseTypesAlreadyMatchIsWiredStraightToTheCall()
        {
            var root = DfirRoot.Create(new CompilableDefinitionName(new QualifiedName(new[] { string.Empty, "Lib.jsli", "f" }), null));
            var accessor = DataAccessor.Create(root.BlockDiagram, root.CreateDataItem("x", PFTypes.Int32), Direction.Output);
            var terminal = IncrementPrimitive.Create(root.BlockDiagram).InputTerminals.First();
            terminal.DataType = PFTypes.Int32;

            new Plugin().Wire(accessor, terminal);

            Assert.Empty(root.BlockDiagram.Nodes.OfType<CoercionNode>());
            Assert.Same(accessor.Terminal, ((Wire)terminal.ConnectedTerminal.ParentNode).SourceTerminal.ConnectedTerminal);
        }
    }
}
