/*
 * Tests two remote paths: debugging and VI compilation. One debug test wires a RemoteDebugMediator
 * to a dispatcher channel, resolves the VI to server id 7 and checks the outgoing callee request.
 * It then feeds hand-built replies whose tails are read as big-endian 32-bit values. A second
 * debug test drives RemoteNativeDebugVI with capturing channels and fixed debug maps, checking the
 * ops it sends and how a break report from the mediator comes back as a node identifier. The
 * compile tests take the end-of-line decomposition from a RemoteVICompileHandler subclass and run
 * it on a diagram holding one end-of-line node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;
using DebugStateInfo = NationalInstruments.RemoteNativeTarget.Compiler.DebugStateInfo;
using Xunit;

namespace NationalInstruments.RemoteNativeTarget.Tests
{
    /// <summary>
    /// The remote debugger's op-code round trip (its request goes out under the VI's server id; the target's probe value
    /// and callee replies are read from their tails and reach the debug mediator), and the remote VI compile handler's
    /// output for a small VI (its end-of-line constant on the remote compiler's Linux code ids; Windows is refused).
    /// </summary>
    public class RemoteDebuggerAndCompileHandlerTests
    {
        /// <summary>
        /// Records writers instead of sending them, so a sent message can be decoded into a header.
        /// </summary>
        private sealed class CapturingEndpoint : ITargetWriteEndpoint
        {
            public List<IMessageWriter> Sent { get; } = new List<IMessageWriter>();

            public void Send(IMessageWriter writer) => Sent.Add(writer);
        }

        /// <summary>
        /// Builds a reply on server id 7 with a tail of four bytes per value, each written
        /// big-endian; three values make a 12-byte tail. The id matches the one the test resolves,
        /// so the dispatcher routes the reply.
        /// </summary>
        private static MessageHeader Reply(OpCode opCode, params int[] tail)
        {
            var header = new MessageHeader(ByteOrder.BigEndian) { OpCode = opCode, ServerChannelId = 7 };
            var serializer = header.AllocateTail((uint)(tail.Length * 4));
            foreach (var value in tail)
            {
                serializer.WriteSigned32(value, ByteOrder.BigEndian);
            }
            return header;
        }

        [Fact]
        public void DebugOpCodeChannel_SendsUnderTheVIsServerId_AndItsRepliesReachTheDebugMediator()
        {
            var endpoint = new CapturingEndpoint();
            var dispatcher = ProtocolMessageDispatcher.Create(null, endpoint);
            var identity = new CompilableDefinitionName(new QualifiedName(new[] { "Project", "Main.gvi" }), null);
            var mediator = new RemoteDebugMediator();
            SignalValue probeValue = null;
            SubVICalleeInfo[] callees = null;
            mediator.AutoProbeVal += (sender, args) => probeValue = args.Value;
            mediator.NextGenSubVICalleeInfoAck += (sender, args) => callees = args.SubVICalleeInfo;
            var channel = dispatcher.CreateScopedLogicalChannelForOpCodes(identity,
                new[] { OpCode.AutoProbeVal, OpCode.NextGenSubVICalleeInfoAck }, new DebugOpCodeBasedMethodBuilder(mediator));
            dispatcher.ResolveToServerId(identity, 7);

            // The callee-info request goes out under the NextGenSubVICalleeInfo op code.
            channel.SendCommit(new NextGenRequestSubVICalleeInfoOp());
            var sent = new MessageHeader(ByteOrder.BigEndian);
            ((IOpCodeBasedMessageWriter)endpoint.Sent.Single()).WriteMessageToHeader(sent);
            Assert.Equal(OpCode.NextGenSubVICalleeInfo, sent.OpCode);
            Assert.Equal(7, sent.ServerChannelId);

            // A probe value: signal 3, two bytes (0x0102 packed in the last int's high half).
            Assert.True(dispatcher.RouteMessage(Reply(OpCode.AutoProbeVal, 3, 2, 0x01020000)));
            // The first int is the signal index and the second the byte count. With a count of 2,
            // only the first two bytes of the third int end up in SignalDataBuffer.
            Assert.Equal(3, probeValue.SignalIndex.Value);
            Assert.Equal(new byte[] { 1, 2 }, probeValue.SignalDataBuffer);

            // Two call sites: node 5 runs subVI 9, node 6 runs none.
            Assert.True(dispatcher.RouteMessage(Reply(OpCode.NextGenSubVICalleeInfoAck, 2, 5, 9, 6, 0)));
            // The tail reads as a count followed by caller and subVI pairs; a subVI value of 0
            // comes back as a null identifier rather than as subVI 0.
            Assert.Equal(new[] { 5, 6 }, callees.Select(c => c.CallerNodeIndex.Value));
            Assert.Equal(9, callees[0].SubVIIdentifier.Value.Value);
            Assert.Null(callees[1].SubVIIdentifier);
        }

        /// <summary>
        /// A send channel that records method descriptions, always reports Attached and ignores
        /// state handlers.
        /// </summary>
        private sealed class CapturingChannel : ILogicalSendChannel
        {
            public List<IMethodDescription> Sent { get; } = new List<IMethodDescription>();
            public void SendCommit(IMethodDescription method) => Sent.Add(method);
            public void SendCommit(IEnumerable<IMethodDescription> methods) => Sent.AddRange(methods);
            public ChannelState State => ChannelState.Attached;
            public void AddStateChangedHandler(ChannelStateChangedHandler handler) { }
            public void RemoveStateChangedHandler(ChannelStateChangedHandler handler) { }
        }

        /// <summary>A VI's debug maps: node "n1" (before index 11), wire "w1" (debug index 21, signal 4).</summary>
        private sealed class DebugMaps : IDebugMaps
        {
            /// <summary>
            /// Any identifier other than n1 or w1 is Unknown, which is where the test's "unknown"
            /// identifier falls.
            /// </summary>
            public BlockDiagramObjectType GetBlockDiagramObjectType(string identifier) =>
                identifier == "n1" ? BlockDiagramObjectType.Node : identifier == "w1" ? BlockDiagramObjectType.Signal : BlockDiagramObjectType.Unknown;
            /// <summary>
            /// The index getters ignore the identifier and return fixed values, so only the
            /// object-type check above tells n1 and w1 apart.
            /// </summary>
            public DebugIndex GetNodeBeforeDebugIndex(string identifier) => new DebugIndex(11);
            public DebugIndex GetNodeAfterDebugIndex(string identifier) => new DebugIndex(12);
            public DebugIndex GetSignalDebugIndex(string identifier) => new DebugIndex(21);
            public SignalIndex GetSignalIndex(string identifier) => new SignalIndex(4);
            /// <summary>
            /// Debug index 11 maps back to n1 and every other index maps to null; the break report
            /// below relies on this.
            /// </summary>
            public string GetBreakingIdentifier(DebugIndex debugIndex, BreakObjectType breakObjectType) => debugIndex.Value == 11 ? "n1" : null;
            public string GetProbeAndHighlightingIdentifier(SignalIndex signalIndex) => "w1";
            public IReadOnlyList<SignalIndex> GetNodeInputSignalIndexes(DebugIndex nodeDebugIndex) => new SignalIndex[0];
            public string GetPrecedentNodeIdentifier(string identifier) => identifier;
        }

        [Fact]
        public void TheRemoteDebugger_SendsBreakpointsAndProbesAsTheTargetsIndexes_AndReportsTheTargetsBreak()
        {
            var asyncChannel = new CapturingChannel();
            var mediator = new RemoteDebugMediator();
            // The executable carries server id 7 and its own capturing channels; only the
            // asyncChannel given to the debugger is inspected.
            var executable = new RemoteNativeExecutableFunction(
                new CompilableDefinitionName(new QualifiedName(new[] { "Project", "Main.gvi" }), null), "Main", new RemoteRuntimeExecutionTarget(null),
                PlatformDispatcher.EmptyDispatcher, new CapturingChannel(), new CapturingChannel(), new RemoteExecutionMediator(),
                new ServerVIIdentifier(7), NationalInstruments.Restricted.RemoteNativeTarget.Compiler.Reentrancy.NonReentrant, VITDInfo.Empty);
            var debugger = new RemoteNativeDebugVI(new RemoteDebugTargetService(), executable, PlatformDispatcher.EmptyDispatcher,
                asyncChannel, new CapturingChannel(), mediator, new DebugMaps(), DebugStateInfo.Empty);

            // Each call returns the identifier it acted on, or null when the maps do not accept
            // it. The unknown breakpoint and the probe on a node send nothing, so exactly three
            // ops go out.
            Assert.Equal("n1", debugger.SetUnconditionalBreakpointAsync("n1").Result);
            Assert.Equal("w1", debugger.ClearBreakpointAsync("w1").Result);
            Assert.Null(debugger.SetUnconditionalBreakpointAsync("unknown").Result);
            Assert.Equal("w1", debugger.AddProbe("w1"));
            Assert.Null(debugger.AddProbe("n1"));

            var nodeBreakpoint = (ChangeUserBreakpointsOp)asyncChannel.Sent[0];
            // A node breakpoint uses the node's before index, 11, and carries no signal index.
            Assert.Equal((11, NodeDebugMode.NodeBreakpoint, FlagStatus.Set, (int?)null), (nodeBreakpoint.DebugIndex.Value, nodeBreakpoint.Mode, nodeBreakpoint.Status, nodeBreakpoint.SignalIndex?.Value));
            var wireBreakpoint = (ChangeUserBreakpointsOp)asyncChannel.Sent[1];
            // A wire breakpoint uses the signal's debug index 21 plus signal index 4, and clearing
            // it sends FlagStatus.Clear.
            Assert.Equal((21, NodeDebugMode.SignalBreakpoint, FlagStatus.Clear, (int?)4), (wireBreakpoint.DebugIndex.Value, wireBreakpoint.Mode, wireBreakpoint.Status, wireBreakpoint.SignalIndex?.Value));
            var probe = (ChangeSignalProbedOp)asyncChannel.Sent[2];
            // The probe carries both the signal index and the signal's debug index.
            Assert.Equal((4, 21, ProbeMode.RegularProbe, FlagStatus.Set), (probe.SignalIndex.Value, probe.SignalDebugIndex.Value, probe.Mode, probe.Status));
            Assert.Equal(3, asyncChannel.Sent.Count);

            BreakpointHitEventArgs hit = null;
            debugger.BreakpointHit += (sender, args) => hit = args;
            // The break report on index 11 comes back through the maps as n1 in BreakpointHit, and
            // the debugger's state gains the Paused flag.
            mediator.OnShowBreakNodeIndex(new DebugIndex(11), BreakObjectType.NodeBreakpoint);
            Assert.Equal("n1", hit.PendingNode);
            Assert.True(debugger.CurrentDebugState.HasFlag(DebugState.Paused));
        }

        /// <summary>
        /// Exposes the protected default transform list so that one transform can be run on its
        /// own.
        /// </summary>
        private sealed class RemoteVICompileHandlerUnderTest : RemoteVICompileHandler
        {
            public RemoteVICompileHandlerUnderTest(RemoteNativeTargetCompiler compiler)
                : base(compiler, null, null, null, null, null)
            {
            }

            /// <summary>
            /// Takes the first end-of-line decomposition in the default transforms; with a Windows
            /// compiler, obtaining it throws NotSupportedException.
            /// </summary>
            public EndOfLineNodeDecomposition GetEndOfLineDecomposition(DfirRoot root) =>
                DefaultDfirTransforms(null, root, null, null).OfType<EndOfLineNodeDecomposition>().First();
        }

        private static RemoteVICompileHandlerUnderTest CreateHandler(TargetOperatingSystem os, TargetProcessor processor) =>
            new RemoteVICompileHandlerUnderTest(new RemoteNativeTargetCompiler(os, processor, null, null, null, null,
                Enumerable.Empty<ITargetCompileHandlerFactory>(), null, null, null));

        [Theory]
        [InlineData(TargetOperatingSystem.Linux)]
        [InlineData(TargetOperatingSystem.LinuxRT)]
        public void ASmallVIsEndOfLineConstant_IsALineFeedOnTheRemoteLinuxTargets(TargetOperatingSystem os)
        {
            var root = DfirRoot.Create();
            EndOfLineNode.Create(root.BlockDiagram);

            // Running the decomposition replaces the end-of-line node with a constant in the same
            // diagram.
            CreateHandler(os, TargetProcessor.X32).GetEndOfLineDecomposition(root).ExecuteAsync(root, null).Wait();

            var constant = Assert.Single(root.BlockDiagram.Nodes.OfType<Constant>());
            // Both Linux systems get a bare line feed, and no end-of-line node is left on the
            // diagram.
            Assert.Equal("\n", constant.Value);
            Assert.Empty(root.BlockDiagram.Nodes.OfType<EndOfLineNode>());
        }

        [Fact]
        public void TheRemoteWindowsTarget_IsRefusedAVIsEndOfLine()
        {
            // Windows fails while the transform is being obtained, before any diagram is run.
            Assert.Throws<NotSupportedException>(() =>
                CreateHandler(TargetOperatingSystem.WindowsCommon, TargetProcessor.X64).GetEndOfLineDecomposition(DfirRoot.Create()));
        }
    }
}
