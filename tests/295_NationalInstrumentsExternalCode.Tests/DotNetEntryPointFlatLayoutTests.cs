/*
 * Lays out a test node's terminals through MethodCallTerminalLayout with the .NET entry point's
 * target service, then checks the flat-view positions against an icon-view run. CallNode is a
 * 40-by-40 node whose four Int32 input terminals interleave parameters and special rows, so the
 * assertions show that the layout reorders them. Y looks up a terminal's hotspot by identifier and
 * throws unless exactly one terminal matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.ExternalCode.Tests
{
    // A call of a .NET entry point drawn in the flat view: after 405's method-call layout places the terminals, the entry
    // point's target service restacks them (instance row at 5, error row at 20, parameters from 30 down in their order)
    // and sizes the node to hold them; in any other view it leaves the layout alone.
    public sealed class DotNetEntryPointFlatLayoutTests
    {
        private sealed class CallNode : Node
        {
            private readonly OwnerComponentCollection _components;

            public CallNode()
            {
                _components = new OwnerComponentCollection(this);
                Bounds = new SMRect(0, 0, 40, 40);
                // With the order b, instance, a, error, the expected rows put instance and error
                // first while keeping b above a, so the parameters keep the order they were added
                // in.
                foreach (var name in new[] { "b", DotNetEntryPoint.InstanceInTerminalIdentifier, "a", DotNetEntryPoint.ErrorInTerminalIdentifier })
                {
                    AddTerminal(new NodeTerminal(Direction.Input, PFTypes.Int32, name));
                }
            }

            public override IEnumerable<Element> Components => _components;

            public override XName XmlElementName => XName.Get("CallNode", "urn:test");

            public float Y(string identifier) => NodeTerminals.Single(t => t.TerminalIdentifier == identifier).Hotspot.Y;
        }

        private static IMethodCallTarget EntryPointTarget()
        {
            // The service type is not public, so it is found by name through reflection; a renamed
            // type makes GetType return null and the test fails with a null reference before any
            // layout runs.
            var serviceType = typeof(DotNetEntryPointSignatureCache).Assembly
                .GetType("NationalInstruments.ExternalCode.SourceModel.DotNetEntryPointCacheServiceFactory")
                .GetNestedType("DotNetEntryPointCacheService", BindingFlags.NonPublic);
            // Passing true lets Activator use a non-public parameterless constructor.
            return (IMethodCallTarget)Activator.CreateInstance(serviceType, true);
        }

        [Fact]
        public void TheFlatViewStacksTheTerminalsBelowTheInstanceAndErrorRows()
        {
            var node = new CallNode { Template = ViewElementTemplate.FlatView };

            new MethodCallTerminalLayout(node, EntryPointTarget()).LayoutMethodCall(MethodCallSignatureChangeReason.None);

            Assert.Equal(5f, node.Y(DotNetEntryPoint.InstanceInTerminalIdentifier));
            Assert.Equal(20f, node.Y(DotNetEntryPoint.ErrorInTerminalIdentifier));
            Assert.Equal(30f + TerminalHotspots.LargeTerminalHotspotOffset, node.Y("b"));
            Assert.Equal(45f + TerminalHotspots.LargeTerminalHotspotOffset, node.Y("a"));
            // Parameters start at 30 and sit 15 apart, so b lands at 30 and a at 45 before the
            // hotspot offset is added, and the node grows from 40 to 70 to hold them.
            Assert.Equal(70f, node.Height);

            var iconView = new CallNode();
            new MethodCallTerminalLayout(iconView, EntryPointTarget()).LayoutMethodCall(MethodCallSignatureChangeReason.None);
            Assert.NotEqual(5f, iconView.Y(DotNetEntryPoint.InstanceInTerminalIdentifier));
        }
    }
}
