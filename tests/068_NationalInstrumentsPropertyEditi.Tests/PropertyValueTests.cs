/*
 * Checks how a MultiPropertyValue combines the BasePropertyValue items of one CLR property. Equal
 * values give that value, and differing values give a mixed state with a null value. The sources
 * of all items are combined as flags. Setting a value clears the mixed state and raises change
 * notifications.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel.PropertyEditing;
using Xunit;

namespace NationalInstruments.PropertyEditing.Design.Tests
{
    // A selection of several objects edits one MultiPropertyValue made from each object's value (PropertyEditor.CreatePropertyValue).
    public class PropertyValueTests
    {
        /// <summary>
        /// The Width property of Sample, found by reflection, is the entry every value in these
        /// tests belongs to.
        /// </summary>
        private static readonly PropertyEntry Width = new CLRPropertyEntry(typeof(Sample).GetProperty("Width"), null);

        /// <summary>
        /// The source defaults to LocalValue, so only the source test has to pass another one.
        /// </summary>
        private static PropertyValue Value(object value, PropertyValueSource source = PropertyValueSource.LocalValue)
        {
            return new BasePropertyValue(Width, value, source);
        }

        [Fact]
        public void EqualValuesShowOneValueAndDifferentValuesShowAsMixed()
        {
            var same = new MultiPropertyValue(Width, new[] { Value(3.0), Value(3.0) });
            Assert.False(same.IsMixed);
            Assert.Equal(3.0, same.Value);

            var different = new MultiPropertyValue(Width, new[] { Value(3.0), Value(4.0), Value(3.0) });
            Assert.True(different.IsMixed);
            Assert.Null(different.Value);

            // Two nulls count as equal, so a selection of unset values is not mixed.
            var nulls = new MultiPropertyValue(Width, new[] { Value(null), Value(null) });
            Assert.False(nulls.IsMixed);
        }

        [Fact]
        public void TheSourceHoldsEverySourceOfTheSelection()
        {
            var value = new MultiPropertyValue(Width, new[] { Value(1.0), Value(1.0, PropertyValueSource.Binding), Value(1.0) });
            Assert.Equal(PropertyValueSource.LocalValue | PropertyValueSource.Binding, value.PropertyValueSource);
        }

        [Fact]
        public void SettingAValueEndsTheMixedStateAndIsAnnounced()
        {
            var value = new MultiPropertyValue(Width, new[] { Value(1.0), Value(2.0) });
            var changes = new List<string>();
            value.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            value.Value = 5.0;

            Assert.False(value.IsMixed);
            Assert.Equal(5.0, value.Value);
            // The order is asserted exactly: IsMixed is announced before Value.
            Assert.Equal(new[] { "IsMixed", "Value" }, changes);
        }
    }
}
