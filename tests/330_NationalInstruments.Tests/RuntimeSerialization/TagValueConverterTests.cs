/*
 * Composes a TagValueConverter from a type catalog holding a fixed set of converters. It checks
 * the "[tag]text" form the converter writes and reads, and how TagValueConverterImports finds a
 * converter by tag or by value type. Each test instance builds its own host in the field
 * initializer, and xUnit disposes it after the test.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.RuntimeSerialization;
using Xunit;

namespace NationalInstruments.RuntimeSerialization.Tests
{
    /// <summary>
    /// The tagged-value converter as a host composes it with the exported converters. Mono has no WPF, so the host's
    /// catalog holds the converters of types outside WPF.
    /// </summary>
    public sealed class TagValueConverterTests : IDisposable
    {
        /// <summary>
        /// Only the converters listed here are exported, so types such as DateTime and TimeSpan
        /// have no converter in this host.
        /// </summary>
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(TagValueConverter), typeof(TagValueConverterImports), typeof(Int32Converter), typeof(DoubleConverter),
            typeof(StringConverter), typeof(GuidSerializer), typeof(SMThicknessConverter)));

        public void Dispose()
        {
            _host.Dispose();
        }

        [Fact]
        public void AValueIsWrittenUnderItsConvertersTagAndReadBack()
        {
            // GetNonSharedExportedValue gives this test a converter instance of its own.
            var converter = _host.GetNonSharedExportedValue<TagValueConverter>();

            // The tag in brackets selects the converter, so "[int]42" reads back as the int 42.
            // Null has its own "[null]" tag.
            Assert.Equal("[int]42", converter.SerializedValue(42));
            Assert.Equal(42, converter.ParseValueString("[int]42"));
            Assert.Equal(1.5, converter.ParseValueString(converter.SerializedValue(1.5)));
            Assert.Equal("[null]", converter.SerializedValue(null));
            Assert.Null(converter.ParseValueString("[null]"));
        }

        [Fact]
        public void TextWithoutAKnownTagStaysTextAndAValueWithoutAConverterIsRefused()
        {
            var converter = _host.GetNonSharedExportedValue<TagValueConverter>();

            // An unknown tag, or a tag without a closing bracket, leaves the whole text as a
            // string. A known tag ends at the first ']', so everything after it ("a]b") is the
            // value.
            Assert.Equal("[unknown]5", converter.ParseValueString("[unknown]5"));
            Assert.Equal("[int 5", converter.ParseValueString("[int 5"));
            Assert.Equal("a]b", converter.ParseValueString("[string]a]b"));
            // Writing, unlike reading, fails when no composed converter handles the value's type.
            Assert.Throws<NotSupportedException>(() => converter.SerializedValue(DateTime.Now));
        }

        [Fact]
        public void TheSharedImportsFindAConverterByTagAndByTheValuesType()
        {
            var imports = _host.GetSharedExportedValue<TagValueConverterImports>();

            // Lookup by value goes by the value's runtime type (Guid here), and lookup by string
            // goes by the tag. Either lookup returns null when nothing matches.
            Assert.Equal("Guid", imports.FindTypeConverter((object)Guid.Empty).Metadata.ConvertedTypeTag);
            Assert.IsType<SMThicknessConverter>(imports.FindTypeConverter("SMThickness").Value);
            Assert.Null(imports.FindTypeConverter("nothing"));
            Assert.Null(imports.FindTypeConverter((object)TimeSpan.Zero));
        }
    }
}
