/*
 * Checks how Automation Open carries the type of its automation refnum input to its output. A
 * helper wires a second Automation Open into the node, forces the wire's type and runs
 * propagation. It checks that input and output match and returns the output type. The test expects
 * an ActiveX refnum to pass through unchanged and UInt32 to become the empty ActiveX type.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.VI.Dfir;
using Xunit;

namespace NationalInstruments.NativeTarget.VI.Tests
{
    /// <summary>
    /// Automation Open's type rule: a wired ActiveX refnum passes to the output; anything else becomes the empty ActiveX type.
    /// </summary>
    public class AutomationOpenTypePropagationTests
    {
        /// <summary>
        /// The second primitive serves only as a source terminal; its type is overwritten on the
        /// wire, so the result depends on wiredType alone.
        /// </summary>
        private static ValriTor Propagate(ValriTor wiredType)
        {
            var diagram = DfirRoot.Create().BlockDiagram;
            var node = AutomationOpenPrimitive.Create(diagram);
            var source = AutomationOpenPrimitive.Create(diagram);
            WiringHelpers.WireTogether(source.AutomationRefnumOutputTerminal, node.AutomationRefnumInputTerminal, SourceModelIdSource.TakeFromSink);
            node.AutomationRefnumInputTerminal.ConnectedTerminal.DataType = wiredType; // the wire's type, as propagation leaves it
            node.DoTypePropagationAsync(node, null, CompileCancellationToken.NonCancellableToken).Wait();
            // Each call requires input and output to end with the same type, so returning the
            // output also tells what the input became.
            Assert.Equal(node.AutomationRefnumInputTerminal.DataType, node.AutomationRefnumOutputTerminal.DataType);
            return node.AutomationRefnumOutputTerminal.DataType;
        }

        [Fact]
        public void TheOutputIsTheWiredActiveXRefnumElseTheEmptyActiveXType()
        {
            var activeX = ActiveXNITypeHelper.CreatePlaceholderActiveXType(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
            Assert.Equal(activeX, Propagate(activeX));
            // UInt32 is no ActiveX refnum, so both terminals become the empty ActiveX type rather
            // than keeping UInt32.
            Assert.Equal(ActiveXNITypeHelper.EmptyActiveXType, Propagate(PFTypes.UInt32));
        }
    }
}
