/*
 * Creates a sending-queue size request, copies it into a second diagram and decomposes only the
 * copy, so the request kind has to survive CopyNode.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.Dfir.DataComms;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// A copied queue-size request (a diagram copy) still asks for the queue size its original asks for.
    /// </summary>
    public class MessageQueueSizeCopyTests
    {
        [Fact]
        public void ACopyOfTheSendingQueueSizeRequestAsksForTheSendingQueueSize()
        {
            var copies = DfirRoot.Create().BlockDiagram;
            // The true argument makes the original a sending-queue request.
            copies.CopyNode(RequestMessageQueueSizeNode.Create(DfirRoot.Create().BlockDiagram, true));
            var copy = copies.Nodes.OfType<RequestMessageQueueSizeNode>().Single();
            var diagram = DfirRoot.Create().BlockDiagram;
            copy.DecomposeAsync(diagram, new DecompositionTerminalAssociator(copy.Terminals), null, CompileCancellationToken.NonCancellableToken).Wait();

            // The request kind appears in the decomposition as a constant holding the
            // sending-queue-size value.
            Assert.Contains(diagram.Nodes.OfType<Constant>(), c => DataCommsConstants.RequestMessageSendingQueueSize.Equals(c.Value));
        }
    }
}
