using System.Xml.Linq;
using NationalInstruments.VI.SourceModel.Mutation;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// 351's upgrade of conditional loop tunnels to the new terminal names.
    /// </summary>
    public class Issue107Share5Tests
    {
        [Fact]
        public void TheConditionalTunnelUpgradeRenamesWiresOfTheStoredConditionTerminal()
        {
            XNamespace vi = "http://www.ni.com/LabVIEW.VI";
            XNamespace pf = "http://www.ni.com/PlatformFramework";
            var wire = new XElement(pf + "Wire", new XAttribute("Joints", "N(t5:out)|N(a1:x) N(t5:cond)|N(b2:y)"));
            var root = new XElement("SourceFile",
                new XElement(vi + "LoopTunnel", new XAttribute("Id", "t5"), new XAttribute("Terminals", "out, node, cond")),
                wire);

            bool mutated = new ConditionalLoopTunnelMutation().MutateForward(ref root, out _);

            Assert.True(mutated);
            Assert.Equal("N(t5:o0)|N(a1:x) N(t5:condition)|N(b2:y)", wire.Attribute("Joints").Value);
        }
    }
}
