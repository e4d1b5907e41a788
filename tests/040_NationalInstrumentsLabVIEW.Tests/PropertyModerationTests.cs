/*
 * Checks how a control's bound properties follow a new data type. The generic Gauge, Meter and
 * Dial classes act as adaptable controls. DataTypeChangeHelper.GetEntangledProperties takes closed
 * types of one generic and returns the names of the properties whose type differs between them.
 * Results are cached per group and can be found again from any member type. Null or empty input
 * throws ArgumentException. SimpleControlPropertyTypeModerator is tested for a control with one
 * default property: it prefers its behavior only for that exact name, never refuses a type, and
 * reports no entangled properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using Xunit;

namespace NationalInstruments.LabVIEW.Tests
{
    // Adaptable controls as the control libraries declare them: one generic control per data type, so a
    // property of the data type changes type with it while the others stay.
    public class Gauge<T>
    {
        /// <summary>
        /// Value and Maximum take T and so change with the type argument; Caption stays string.
        /// </summary>
        public T Value { get; set; }
        public T Maximum { get; set; }
        public string Caption { get; set; }
    }

    public class Meter<T>
    {
        public T Reading { get; set; }
        /// <summary>
        /// Scale is double for every T, so only Reading can be entangled.
        /// </summary>
        public double Scale { get; set; }
    }

    public class Dial<T>
    {
        public T Position { get; set; }
        public bool Locked { get; set; }
    }

    // How a control's bound properties follow a new data type: the entangled properties of adaptable
    // controls, and the moderator of a control with one default property.
    public class PropertyModerationTests
    {
        [Fact]
        public void EntangledPropertiesAreThoseWhoseTypeChangesAcrossTheAdaptableTypes()
        {
            // For Gauge<double> and Gauge<int>, Value and Maximum differ (double and int) while
            // Caption is string in both, giving "Maximum" then "Value" in that order.
            var entangled = DataTypeChangeHelper.GetEntangledProperties(new[] { typeof(Gauge<double>), typeof(Gauge<int>) });

            Assert.Equal(new[] { "Maximum", "Value" }, entangled.ToArray());
        }

        [Fact]
        public void EntangledPropertiesAreWorkedOutOnceForAGroupAndFoundFromAnyOfItsTypes()
        {
            var first = DataTypeChangeHelper.GetEntangledProperties(new[] { typeof(Meter<float>), typeof(Meter<long>) });
            // Meter<long> alone has nothing to compare against, yet it returns the very collection
            // worked out for the group above.
            var again = DataTypeChangeHelper.GetEntangledProperties(new[] { typeof(Meter<long>) });

            Assert.Same(first, again);
            Assert.Equal(new[] { "Reading" }, again.ToArray());
        }

        [Fact]
        public void EntangledPropertiesNeedAtLeastOneType()
        {
            Assert.Throws<ArgumentException>(() => DataTypeChangeHelper.GetEntangledProperties(null));
            Assert.Throws<ArgumentException>(() => DataTypeChangeHelper.GetEntangledProperties(new Type[0]));
        }

        [Fact]
        public void OneTypeAloneHasNoEntangledProperties()
        {
            // No other test names a Dial type, so no cached group supplies properties for
            // Dial<short>.
            Assert.Empty(DataTypeChangeHelper.GetEntangledProperties(new[] { typeof(Dial<short>) }));
        }

        [Fact]
        public void ASimpleControlPrefersItsBehaviorOnlyForItsDefaultPropertyAndNeverRefusesAType()
        {
            var behavior = new PropertyBindingBehavior(typeof(double), true, 4);
            IPropertyTypeModerator moderator = new SimpleControlPropertyTypeModerator("Value", behavior);

            Assert.Equal("Value", moderator.GetDefaultProperty());
            Assert.Same(behavior, moderator.GetPreferredBehavior("Value"));
            // Names are compared case-sensitively, so "value" does not match "Value".
            Assert.Null(moderator.GetPreferredBehavior("value"));
            Assert.Null(moderator.GetPreferredBehavior("Caption"));
            // Even a string behavior for a double default property gets UseCurrentPropertyType
            // rather than a refusal.
            Assert.Equal(PropertyTypeCompatibility.UseCurrentPropertyType,
                moderator.IsCompatibleBehavior("Value", new PropertyBindingBehavior(typeof(string))));
        }

        [Fact]
        public void ASimpleControlHasNoEntangledProperties()
        {
            IPropertyTypeModerator moderator = new SimpleControlPropertyTypeModerator(string.Empty);

            Assert.Null(moderator.GetEntangledProperties(string.Empty));
            Assert.Null(moderator.GetPreferredBehavior(string.Empty));
            // Asking for an entangled property's type throws rather than returning null.
            Assert.Throws<NotSupportedException>(() =>
                moderator.GetEntangledPropertyType(string.Empty, new PropertyBindingBehavior(typeof(int)), "Other"));
        }
    }
}
