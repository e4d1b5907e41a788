using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Vireo.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.FeatureToggles;
using Xunit;

namespace NationalInstruments.VireoTarget.Tests
{
    /// <summary>
    /// The web compiler's node check (VireoTargetCompiler.TargetCheckNodeAsync visits the root's diagram with it): an event
    /// structure passes only with the events the web runtime raises.
    /// </summary>
    public class ViaSupportedNodeCheckTests
    {
        private static EventStructure CheckEventStructureHandling(EventSpec spec)
        {
            var root = DfirRoot.Create(new CompilableDefinitionName(new QualifiedName(new[] { string.Empty, "Events.gvi" }), null));
            var events = EventStructure.Create(root.BlockDiagram, false);
            events.AddEventSpec(spec);
            root.BlockDiagram.AcceptVisitor(new ViaSupportedNodeCheckVisitor());
            return events;
        }

        [Fact]
        public void AnEventStructureIsRefusedUnlessEventSupportIsOnAndThenOnlyForEventsTheWebRuntimeRaises()
        {
            // Event support is an alpha feature, off in this build: any event structure is an unsupported node.
            var offMessage = Assert.Single(CheckEventStructureHandling(new EventSpec()).GetDfirMessages());
            Assert.Equal(TargetRestrictionSpecificUserMessages.UnsupportedNode.Descriptor, offMessage.Descriptor);

            // A new event spec is a user event (code 1000).
            using (FeatureToggleSupport.TemporarilyEnableFeature(VireoTargetFeatureToggles.EventSupport))
            {
                Assert.Empty(CheckEventStructureHandling(new EventSpec()).GetDfirMessages());
                // 5: the classic menu-selection event, which the web runtime doesn't raise.
                var refused = Assert.Single(CheckEventStructureHandling(new EventSpec { EventCode = 5u }).GetDfirMessages());
                Assert.Equal(AllModelsOfComputationErrorMessages.UnsupportedTypeOnTerminalForTarget, refused.Descriptor);
            }
        }
    }
}
