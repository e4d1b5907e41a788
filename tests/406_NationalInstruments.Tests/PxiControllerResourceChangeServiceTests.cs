/*
 * Checks which controller properties PxiControllerResourceChangeService marks as changed when it
 * applies a resource change to a property bag. A private subclass reaches ApplyChangeToBag with a
 * descriptor that sets only a mode. Tag reads the plug-in's attribute tags by reflection, and
 * ControllerBag seeds a fresh bag with both manager methods and their managers.
 */
using NationalInstruments.Pxi.Platform.SystemManagement;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using Xunit;

namespace NationalInstruments.Pxi.Platform.Tests
{
    /// <summary>
    /// The controller's resource and trigger manager settings deployed to its property bag.
    /// </summary>
    public class PxiControllerResourceChangeServiceTests
    {
        private sealed class ControllerChangeService : PxiControllerResourceChangeService
        {
            /// <summary>
            /// Only the descriptor's mode is set; null goes in for the other two arguments.
            /// </summary>
            public void Apply(ResourceChangeMode mode, PropertyBag bag) =>
                ApplyChangeToBag(null, ResourceChangeDescriptor.CreateBuilder().WithMode(mode).Build(), bag, null);
        }

        // The plug-in's attribute tags are internal to it.
        private static AttributeTag Tag(string name) => (AttributeTag)typeof(PxiControllerResourceChangeService).Assembly
            .GetType("NationalInstruments.Restricted.Pxi.Platform.SystemManagement.PxiAttributeTag").GetField(name).GetValue(null);

        /// <summary>
        /// The resource manager method is 2 with a current resource manager, and the trigger
        /// manager method is 1 with a default trigger manager. The test expects the current
        /// resource manager to be marked and the default trigger manager not.
        /// </summary>
        private static PropertyBag ControllerBag()
        {
            var bag = new PropertyBag();
            bag.SetProperty(Tag("ResourceManagerMethod"), 2u, false);
            bag.SetProperty(Tag("CurrentResourceManager"), "PXI1Slot1", false);
            bag.SetProperty(Tag("TriggerManagerMethod"), 1u, false);
            bag.SetProperty(Tag("DefaultTriggerManager"), "PXI1", false);
            return bag;
        }

        [Fact]
        public void InitializationAndRealtimeChange_MarksTheMethodsAndTheManagerOfAMethodTwo_RealtimeChangeMarksNothing()
        {
            var bag = ControllerBag();
            new ControllerChangeService().Apply(ResourceChangeMode.InitializationAndRealtime, bag);
            Assert.True(bag.IsPropertyChanged(Tag("ResourceManagerMethod")));
            Assert.True(bag.IsPropertyChanged(Tag("CurrentResourceManager")));
            Assert.True(bag.IsPropertyChanged(Tag("TriggerManagerMethod")));
            Assert.False(bag.IsPropertyChanged(Tag("DefaultTriggerManager")));

            // A second, fresh bag keeps marks from the first Apply from reaching the realtime-only
            // check, which expects no changed tag at all.
            var realtimeBag = ControllerBag();
            new ControllerChangeService().Apply(ResourceChangeMode.Realtime, realtimeBag);
            Assert.Empty(realtimeBag.ChangedTags);
        }
    }
}
