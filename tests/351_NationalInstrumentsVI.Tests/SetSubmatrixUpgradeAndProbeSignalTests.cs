/*
 * Two independent checks: a forward upgrade that rewrites the hotspot values in a saved Set
 * Submatrix node's Terminals attribute, and how a sampling probe waveform looks up signal names
 * stored in its extended properties.
 */
using System;
using System.Xml.Linq;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// 351's Set Submatrix hotspot upgrade and the sampling probe's signal names.
    /// </summary>
    public class SetSubmatrixUpgradeAndProbeSignalTests
    {
        [Fact]
        public void TheSetSubmatrixHotspotUpgradeKeepsTerminalNamesThatHoldTheHotspotDigits()
        {
            XNamespace vi = VirtualInstrumentNamespaceSchema.ParsableNamespaceName;
            var node = new XElement(vi + "SetSubMatrix", new XAttribute("Template", "List"),
                new XAttribute("Terminals", "m:0,o:0,r10:10,c20:20,r30:30,c40:40,n60:60"));
            // The assertion reads the attribute from node, not from root, so the mutation must
            // edit the element in place.
            var root = new XElement("SourceFile", node);

            bool mutated = new SetSubMatrixFirstChunkTerminalsHotspotMutation("1.0.0.0", DateTime.MinValue).MutateForward(ref root, out _);

            Assert.True(mutated);
            // Each name before a colon stays, digits included; only the numbers after the colons
            // move, such as r10 going from 10 to 50.
            Assert.Equal("m:0,o:0,r10:50,c20:10,r30:20,c40:30,n60:40", node.Attribute("Terminals").Value);
        }

        [Fact]
        public void ASignalIndexPastTheStoredNamesHasNoName()
        {
            using (var waveform = new SamplingProbeWaveform(null, null, SolvaNia.Boolean, null))
            {
                waveform.ExtendedProperties["NI_LineNames"] = SamplingProbeWaveform.GenerateSignalNames(2);

                Assert.Equal("<1>", waveform.GetSignalName(1));
                // Only two names are stored, so index 2 gives null rather than throwing.
                Assert.Null(waveform.GetSignalName(2));
            }
        }
    }
}
