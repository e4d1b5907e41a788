/*
 * Checks three conversions in the front panel runtime: event types to and from their names,
 * EventInfo's EventType property with its change notifications and PropertyChangedSelected flag,
 * and BuddyReferenceDictionaryWrapper's type converter between a dictionary and its
 * comma-separated string.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using Xunit;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime.Tests
{
    /// <summary>
    /// The front panel's event table as the panel stores it: event types by name, the checked event type, and the
    /// buddy references of a control in their string form.
    /// </summary>
    public class FrontPanelEventTests
    {
        [Fact]
        public void EventNames_RoundTrip_IgnoreCase_AndUnknownNamesMeanNoEvent()
        {
            // Every defined enum value must survive conversion both as written and upper-cased,
            // which shows that name matching ignores case.
            foreach (EventInfoEventType type in Enum.GetValues(typeof(EventInfoEventType)))
            {
                var name = EventInfo.ConvertEventTypeToString(type);
                Assert.Equal(type, EventInfo.ConvertEventStringToEventType(name));
                Assert.Equal(type, EventInfo.ConvertEventStringToEventType(name.ToUpperInvariant()));
            }
            // An unknown name or null gives NoEvent rather than throwing.
            Assert.Equal(EventInfoEventType.NoEvent, EventInfo.ConvertEventStringToEventType("DoubleClick"));
            Assert.Equal(EventInfoEventType.NoEvent, EventInfo.ConvertEventStringToEventType(null));
        }

        [Fact]
        public void EventType_RejectsUndefinedValues_AndTracksThePropertyChangedSelection()
        {
            var info = new EventInfo();
            var changes = new System.Collections.Generic.List<string>();
            info.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);

            // Setting the same value twice raises the EventType notification only once, which the
            // count below checks.
            info.EventType = EventInfoEventType.PropertyChanged;
            Assert.True(info.PropertyChangedSelected);
            info.EventType = EventInfoEventType.PropertyChanged;
            Assert.Equal(1, changes.Count(name => name == "EventType"));

            info.EventType = EventInfoEventType.Click;
            Assert.False(info.PropertyChangedSelected);
            // An undefined value throws, and the previous value stays in place.
            Assert.Throws<ArgumentException>(() => info.EventType = (EventInfoEventType)99);
            Assert.Equal(EventInfoEventType.Click, info.EventType);
        }

        [Fact]
        public void BuddyReferences_ConvertToTheirStringAndBack()
        {
            var converter = TypeDescriptor.GetConverter(typeof(BuddyReferenceDictionaryWrapper));
            // The string alternates key and value. The empty item between the pairs is skipped, so
            // parsing gives two entries and writing back drops the double comma.
            var buddies = (BuddyReferenceDictionaryWrapper)converter.ConvertFrom("Label,Tank_Label,,Caption,Tank_Caption");

            Assert.Equal("Tank_Label", buddies.WrappedDictionary["Label"]);
            Assert.Equal("Tank_Caption", buddies.WrappedDictionary["Caption"]);
            Assert.Equal("Label,Tank_Label,Caption,Tank_Caption", converter.ConvertTo(buddies, typeof(string)));
        }
    }
}
