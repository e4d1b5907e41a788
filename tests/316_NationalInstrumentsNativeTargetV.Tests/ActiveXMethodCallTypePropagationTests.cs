/*
 * Runs type propagation on ActiveX method call DFIR nodes built from explicit terminal lists. The
 * first test wires a UInt32 constant into the instance input. It expects both instance terminals
 * to become the generic refnum, with a single ActiveX-reference-expected message on the input,
 * while error out stays Error. The second test copies a node whose "count" terminal starts as Void
 * and wires an ActiveX refnum into the copy. It then propagates the copy alone and expects only
 * the copy's terminal to take the method's Int32 type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.VI.Dfir;
using NationalInstruments.VI.Dfir;
using Xunit;

namespace NationalInstruments.NativeTarget.VI.Tests
{
    /// <summary>
    /// An ActiveX method call's type rule: an instance input that is no ActiveX refnum breaks the wire (both instance
    /// terminals become the generic refnum and the input carries the "ActiveX reference expected" message); a copy of the
    /// node types its own parameter terminals from the method.
    /// </summary>
    public class ActiveXMethodCallTypePropagationTests
    {
        /// <summary>
        /// Shapes one terminal description; the order of the list handed to Create is the order of
        /// the node's terminals, which is why the fifth description, "count", is read back as
        /// Terminals[4].
        /// </summary>
        private static CommonPluginNodeTerminalInfo Info(string name, Direction direction, ValriTor type) =>
            new CommonPluginNodeTerminalInfo { Name = name, Direction = direction, DataType = type };

        [Fact]
        public void AnInstanceThatIsNoActiveXRefnumBreaksTheWire()
        {
            var diagram = DfirRoot.Create().BlockDiagram;
            // The placeholder method and a list with no parameter entries leave the node with only
            // the error and reference pairs, with both references typed UInt32.
            var node = ActiveXMethodCallDfir.Create(diagram, new PluginNodeTerminalInfo(new List<CommonPluginNodeTerminalInfo>
            {
                Info("error in", Direction.Input, PFTypes.Error),
                Info("error out", Direction.Output, PFTypes.Error),
                Info("reference in", Direction.Input, PFTypes.UInt32),
                Info("reference out", Direction.Output, PFTypes.UInt32),
            }), ActiveXNITypeHelper.PlaceholderMethod, new ActiveXLibraryManager());
            var instance = Constant.Create(diagram, 0u, PFTypes.UInt32);
            WiringHelpers.WireTogether(instance.OutputTerminal, node.InstanceInTerminal, SourceModelIdSource.TakeFromSink);
            // The wire's type is set by hand rather than by propagating the constant, so the node
            // sees a UInt32 source when it propagates.
            node.InstanceInTerminal.ConnectedTerminal.DataType = PFTypes.UInt32;

            // Wait blocks until the asynchronous propagation finishes, so the asserts below see
            // its results; the token cannot be cancelled.
            node.DoTypePropagationAsync(node, null, CompileCancellationToken.NonCancellableToken).Wait();

            // UInt32 is rejected as an instance, so both instance terminals fall back to the
            // generic refnum instead of keeping UInt32, while error out keeps its Error type.
            Assert.Equal(PFTypes.GenericRefnum, node.InstanceInTerminal.DataType);
            Assert.Equal(PFTypes.GenericRefnum, node.InstanceOutTerminal.DataType);
            Assert.Equal(PFTypes.Error, node.ErrorOutTerminal.DataType);
            // Single also checks that exactly one message sits on the instance input.
            Assert.Equal(VIUserMessage.ActiveXReferenceExpected, node.InstanceInTerminal.GetDfirMessages().Single().Descriptor);
        }

        [Fact]
        public void ACopiedNodeTypesItsOwnParameterTerminals()
        {
            var method = PFTypes.Factory.DefineFunction("Scale");
            method.DefineParameter(PFTypes.Int32, "count", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            var diagram = DfirRoot.Create().BlockDiagram;
            var node = ActiveXMethodCallDfir.Create(diagram, new PluginNodeTerminalInfo(new List<CommonPluginNodeTerminalInfo>
            {
                Info("error in", Direction.Input, PFTypes.Error),
                Info("error out", Direction.Output, PFTypes.Error),
                Info("reference in", Direction.Input, PFTypes.UInt32),
                Info("reference out", Direction.Output, PFTypes.UInt32),
                Info("count", Direction.Input, PFTypes.Void),
            }), method.CreateType(), new ActiveXLibraryManager());
            // CopyNode returns a mapping from original nodes to copies; GetMappingFor picks the
            // copy of node, which is then wired and propagated on its own.
            var copy = (ActiveXMethodCallDfir)diagram.CopyNode(node).GetMappingFor(node);
            var instance = Constant.Create(diagram, 0u, PFTypes.UInt32);
            WiringHelpers.WireTogether(instance.OutputTerminal, copy.InstanceInTerminal, SourceModelIdSource.TakeFromSink);
            // Three fresh GUIDs make a placeholder ActiveX refnum, which the instance input
            // accepts, unlike the UInt32 of the first test.
            copy.InstanceInTerminal.ConnectedTerminal.DataType = ActiveXNITypeHelper.CreatePlaceholderActiveXType(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());

            copy.DoTypePropagationAsync(copy, null, CompileCancellationToken.NonCancellableToken).Wait();

            // The copy's "count" terminal takes the method's Int32 parameter type, while the
            // original keeps the Void it was made with, so the copy has terminals of its own
            // rather than sharing the original's.
            Assert.Equal(PFTypes.Int32, copy.Terminals[4].DataType);
            Assert.Equal(PFTypes.Void, node.Terminals[4].DataType);
        }
    }
}
