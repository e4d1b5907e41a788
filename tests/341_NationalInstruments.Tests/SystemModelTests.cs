using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// The system model's name check and catalog metadata, as the hardware and catalog code use them.
    /// </summary>
    public class SystemModelTests
    {
        [Fact]
        public void ANameThatEndsInANewlineIsRefused()
        {
            var service = new CheckForInvalidCharactersService();

            Assert.True(service.ValidateName("Port 0", null, out _));
            Assert.False(service.ValidateName("Port 0\n", null, out _));
        }

        [Fact]
        public void TheMetadataADerivedBuilderAddsIsBuilt()
        {
            // Build is what the catalog calls when it registers an item's metadata.
            var build = typeof(CatalogMetadataBuilder).GetMethod("Build", BindingFlags.NonPublic | BindingFlags.Instance);
            var items = (IEnumerable<KeyValuePair<XName, object>>)build.Invoke(new SlotMetadataBuilder(), null);

            Assert.Contains(items, item => item.Key == SlotMetadataBuilder.Slot && (int)item.Value == 3);
        }

        private sealed class SlotMetadataBuilder : CatalogMetadataBuilder
        {
            public static readonly XName Slot = XName.Get("Slot", "http://www.ni.com/SystemDesigner/SystemModel");

            public SlotMetadataBuilder()
                : base(null)
            {
            }

            protected override void BuildMetadata()
            {
                AddMetadataValue(Slot, 3);
            }
        }
    }
}
