using System.Collections.Generic;
using NationalInstruments.Controls.Converters;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Tests
{
    /// <summary>
    /// The selectors' items and the ring's names: two items built from equal values are equal, an item without a
    /// display value shows as empty text, and a plain dictionary converts to a ring dictionary.
    /// </summary>
    public class SelectorInfoTests
    {
        [Fact]
        public void ItemsOfEqualValuesAreEqualAndAnItemWithoutADisplayValueShowsEmpty()
        {
            Assert.Equal(new SelectorInfo("Low", 1), new SelectorInfo("Low", 1));
            Assert.NotEqual(new SelectorInfo("Low", 1), new SelectorInfo("Low", 2));
            Assert.Equal(string.Empty, new SelectorInfo().ToString());
        }

        [Fact]
        public void APlainDictionaryConvertsToARingDictionary()
        {
            var ring = Assert.IsType<RingDict>(new RingDictionaryConverter().ConvertFrom(new Dictionary<string, object> { { "Low", 0 } }));
            Assert.Equal(0, ring["Low"]);
        }
    }
}
