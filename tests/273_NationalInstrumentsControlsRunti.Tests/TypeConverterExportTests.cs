/*
 * Composes a small MEF host of the tagged-value converter, several enum and object converters and
 * a type serializer, then takes a TagValueConverter from it in each test to check saving values as
 * "[Tag]Value" strings and parsing them back. The remaining checks need no host: a converter
 * between plain numbers and SMThickness is built directly, and static helpers map the runtime's
 * orientation and visibility enums to their WPF counterparts. Unknown enum values fall back to a
 * default on the way to WPF, while unknown names are refused when parsing.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;
using Xunit;
using Orientation = System.Windows.Controls.Orientation;

namespace NationalInstruments.Controls.Runtime.Tests
{
    /// <summary>
    /// The controls runtime's exported type converters, as the tagged-value converter of a panel's saved values finds them
    /// by tag (loading) and by the value's type (saving). Mono has no WPF, so the catalog holds converters of types outside it.
    /// </summary>
    public sealed class TypeConverterExportTests : IDisposable
    {
        /// <summary>
        /// The host is built in a field initializer; xUnit creates a new class instance for every
        /// fact, so each fact gets its own host, which Dispose releases.
        /// </summary>
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(TagValueConverter), typeof(LEDShapeConverter), typeof(CompassInteractionModesConverter),
            typeof(SMOrientationConverter), typeof(OrientationConverter), typeof(TypeSerializer), typeof(RelativeOrientationTypeConverter)));

        public void Dispose()
        {
            _host.Dispose();
        }

        [Fact]
        public void EnumValuesAreSavedUnderTheirTagsAndLoadedBack()
        {
            var converter = _host.GetNonSharedExportedValue<TagValueConverter>();

            // The saved form is the tag in square brackets followed by the enum member's name, and
            // ParseValueString reverses it to the typed value.
            Assert.Equal("[LEDShape]Square", converter.SerializedValue(LEDShape.Square));
            Assert.Equal(LEDShape.Square, converter.ParseValueString("[LEDShape]Square"));
            // TypeCode is saved under the tag "Type"; SMOrientation is read under both of its tags.
            Assert.Equal("[Type]Int32", converter.SerializedValue(TypeCode.Int32));
            Assert.Equal(SMOrientation.Vertical, converter.ParseValueString("[Orientation]Vertical"));
            Assert.Equal(SMOrientation.Vertical, converter.ParseValueString("[SMOrientation]Vertical"));
            // Flags combine by name, and the four interactions together are All.
            Assert.Equal("[CompassInteractionModes]ArrowKeys, Drag",
                converter.SerializedValue(CompassInteractionModes.ArrowKeys | CompassInteractionModes.Drag));
            Assert.Equal(CompassInteractionModes.All, converter.ParseValueString("[CompassInteractionModes]ArrowKeys, Click, Drag, MouseWheel"));
            // Triangle is not an LEDShape member, so parsing fails; ThrowsAny also accepts
            // exceptions derived from ArgumentException.
            Assert.ThrowsAny<ArgumentException>(() => converter.ParseValueString("[LEDShape]Triangle"));
        }

        [Fact]
        public void EnumObjectValuesLoadByNameIgnoringCase_AndAnUnknownNameIsRefused()
        {
            var converter = _host.GetNonSharedExportedValue<TagValueConverter>();

            // Assert.Same shows the parsed value is the existing static Natural instance, not an
            // equal copy, and the lowercase name still finds it.
            Assert.Same(RelativeOrientation.Natural, converter.ParseValueString("[RelativeOrientation]natural"));
            // Unlike enum tags, an unknown name for this object-valued type fails with
            // FormatException.
            Assert.Throws<FormatException>(() => converter.ParseValueString("[RelativeOrientation]Sideways"));
        }

        [Fact]
        public void AThicknessIsMadeUniformFromANumber_AndGivesBackItsLargestSideNeverBelowZero()
        {
            var converter = new DoubleToSMThicknessConverter();

            // A float is accepted as a source type alongside the double used in the next line.
            Assert.True(converter.CanConvertFrom(null, typeof(float)));
            Assert.Equal(new SMThickness(2.5f), converter.ConvertFrom(null, CultureInfo.InvariantCulture, 2.5));
            Assert.Equal(new SMThickness(3f), converter.ConvertFrom(null, CultureInfo.InvariantCulture, 3f));
            // Converting back takes the largest side: of 4, 1, 2 and -3 the maximum is 4, returned
            // as the double 4.0 because double was the requested type.
            Assert.Equal(4.0, converter.ConvertTo(null, CultureInfo.InvariantCulture, new SMThickness(4f, 1f, 2f, -3f), typeof(double)));
            // With every side negative the maximum, -1, is raised to 0, returned as a float
            // because float was asked for.
            Assert.Equal(0f, converter.ConvertTo(null, CultureInfo.InvariantCulture, new SMThickness(-1f, -2f, -3f, -4f), typeof(float)));
            // An int source is not supported even though double and float are, so ConvertFrom
            // throws.
            Assert.Throws<NotSupportedException>(() => converter.ConvertFrom(null, CultureInfo.InvariantCulture, 5));
        }

        [Fact]
        public void OrientationAndVisibilityMapToWpfAndBack_AndAnUnknownValueFallsBack()
        {
            Assert.Equal(Orientation.Vertical, SMOrientationConverter.ToOrientation(SMOrientation.Vertical));
            Assert.Equal(SMOrientation.Vertical, SMOrientationConverter.FromOrientation(Orientation.Vertical));
            // The out-of-range value 99 maps to Horizontal rather than failing.
            Assert.Equal(Orientation.Horizontal, SMOrientationConverter.ToOrientation((SMOrientation)99));

            Assert.Equal(Visibility.Collapsed, SMVisibilityConverter.ToVisibility(SMVisibility.Collapsed));
            Assert.Equal(SMVisibility.Hidden, SMVisibilityConverter.FromVisibility(Visibility.Hidden));
            // Likewise, visibility 99 falls back to Visible.
            Assert.Equal(Visibility.Visible, SMVisibilityConverter.ToVisibility((SMVisibility)99));
        }
    }
}
