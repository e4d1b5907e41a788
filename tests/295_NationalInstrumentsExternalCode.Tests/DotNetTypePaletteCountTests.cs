using NationalInstruments.ExternalCode.DotNetInterface.SourceModel;
using Xunit;

namespace NationalInstruments.ExternalCode.Tests
{
    // The .NET interface's type palette counts the items it offers for a type (the document's type rows show it): its
    // methods, constructors and properties, plus its constant and terminal. A value type, which reflection shows no
    // constructor of, is offered its implicit one, so it counts as a class with the same members and a default constructor.
    public sealed class DotNetTypePaletteCountTests
    {
        public sealed class SampleClass { public int Value { get; set; } public void Reset() { } }

        public struct SampleStruct { public int Value { get; set; } public void Reset() { } }

        [Fact]
        public void AValueTypeIsOfferedItsImplicitConstructor()
        {
            Assert.Equal(0, DotNetInterfaceTypePaletteCategory.GetPaletteItemsCount(null));
            Assert.Equal(DotNetInterfaceTypePaletteCategory.GetPaletteItemsCount(typeof(SampleClass)),
                         DotNetInterfaceTypePaletteCategory.GetPaletteItemsCount(typeof(SampleStruct)));
        }
    }
}
