/*
 * Builds a property node that reads Value from a .NET control reference of ClusterProxy and wires
 * the cluster output to a second property node. It then runs every property node decomposition
 * exported from the assembly of RefToSessionNode, after semantic analysis. It checks that the
 * original node is gone and that a tunnel now feeds the reader. Behind the tunnel is a
 * copy-data-to-wire method call, which takes its data from a new property node reading Value from
 * the same reference as the custom .NET property type.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.NativeTarget.VI.Dfir;
using Xunit;

namespace NationalInstruments.NativeTarget.VI.Tests
{
    /// <summary>
    /// A property node on a .NET control reference, decomposed by the part's exported property node decompositions as the
    /// compiler's step runs them: a read of the cluster control's Value is handed to the copy-data-to-wire callback.
    /// </summary>
    public class DotNetPropertyNodeDecompositionTests
    {
        [Fact]
        public void AClusterControlsValueReadIsCopiedToTheWireByTheCallback()
        {
            var root = DfirRoot.Create();
            var diagram = root.BlockDiagram;
            var referenceType = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(ClusterProxy), null, null, null);
            var cluster = PFTypes.Factory.DefineCluster();
            cluster.DefineField(PFTypes.Double, "x");
            cluster.DefineField(PFTypes.String, "name");
            var valueType = cluster.CreateType();
            // The two property nodes differ in the last argument: true for the node on the control
            // reference, false for the reader on the cluster type.
            var node = PropertyNode.Create(diagram, referenceType, true);
            var value = node.AddPropertyItem(NIFieldAccessPolicies.ReadOnly, valueType, "Value");
            var reader = PropertyNode.Create(diagram, valueType, false);
            WiringHelpers.WireTogether(value.Terminal, reader.InstanceInTerminal);
            // MEF gathers every IPropertyNodeDecomposition exported from that assembly, and the
            // step is given that whole list.
            var decompositions = new CompositionContainer(new AssemblyCatalog(typeof(RefToSessionNode).Assembly))
                .GetExportedValues<IPropertyNodeDecomposition>().ToList();

            // TestTarget comes from RefToSessionDecompositionTests and gives the fixed target
            // answers the step asks for.
            new CompoundDecomposition(DecomposeStrategy.AfterSemanticAnalysis,
                    new PropertyNodeDecompositionStep(decompositions, new RefToSessionDecompositionTests.TestTarget()))
                .ExecuteAsync(root, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.DoesNotContain(node, diagram.Nodes);
            // The reader's source is now a tunnel, so the replacement sits inside a structure and
            // its result crosses the boundary to reach the reader.
            var tunnel = Assert.IsType<Tunnel>(reader.InstanceInTerminal.GetImmediateSourceTerminal().ParentNode);
            var copy = Assert.IsType<MethodCall>(tunnel.Terminals.Single(t => t.IsInput).GetImmediateSourceTerminal().ParentNode);
            Assert.Equal(DotNetCustomTypeSupportHelpers.CopyDataToWireMethodType, copy.MethodSignature);
            // The new read lives in the copy call's own diagram, and Single shows there is exactly
            // one property node there.
            var read = copy.ParentDiagram.Nodes.OfType<PropertyNode>().Single();
            Assert.Same(copy, read.PropertyItems.Single().Terminal.GetImmediateSinkTerminals().Single().ParentNode);
            // The new read outputs the custom .NET property type rather than the cluster, and that
            // output goes only to the copy call.
            Assert.Equal(PropertyNodeSemanticAnalysis.CustomDotNetPropertyType, read.PropertyItems.Single().Terminal.DataType);
            Assert.Equal(referenceType, read.InstanceDataType);
            Assert.Equal("Value", read.PropertyItems.Single().Property.Path.ToString());
        }
    }
}
