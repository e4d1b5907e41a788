/*
 * Copies a node onto another root's diagram with CopyNode and takes the copy from the returned
 * mapping. It then checks that a RegisterForEventsNode copy owns its event source and parameter
 * terminals, and that a ReinterpretNumber copy keeps RestrictToSameWordLength set.
 */
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    /// <summary>
    /// Copies of DFIR nodes onto another diagram keep the settings and the terminal links of the node they copy.
    /// </summary>
    public class DfirNodeCopyTests
    {
        [Fact]
        public void ACopiedRegisterForEventsNodeLinksItsOwnParameterTerminals()
        {
            var root = DfirRoot.Create();
            var node = RegisterForEventsNode.Create(root.BlockDiagram);
            var source = node.AddEventSourceTerminal(SolvaNia.Int32, "event");
            node.AddEventParameterTerminal(source, SolvaNia.Double);

            var copyRoot = DfirRoot.Create();
            var copy = (RegisterForEventsNode)copyRoot.BlockDiagram.CopyNode(node).GetMappingFor(node);

            var copiedSource = copy.EventSources.Single();
            // Both terminals must have the copy as parent, not the original, which shows the event
            // source link was rebuilt on the copied terminals.
            Assert.Same(copy, copiedSource.EventSource.ParentNode);
            Assert.Same(copy, copiedSource.Parameters.Single().ParentNode);
            // The copied parameter is expected at index 5 of the copy's terminals, so the copy
            // keeps the original's terminal order.
            Assert.Same(copy.Terminals[5], copiedSource.Parameters.Single());
        }

        [Fact]
        public void ACopiedReinterpretNumberKeepsItsWordLengthRestriction()
        {
            var root = DfirRoot.Create();
            var node = ReinterpretNumber.Create(root.BlockDiagram);

            var copyRoot = DfirRoot.Create();
            var copy = (ReinterpretNumber)copyRoot.BlockDiagram.CopyNode(node).GetMappingFor(node);

#pragma warning disable CS0618 // the property is obsolete but still read by code nodes
            Assert.True(node.RestrictToSameWordLength);
            Assert.True(copy.RestrictToSameWordLength);
#pragma warning restore CS0618
        }
    }
}
