using System;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Runtime.Serialization;
using NationalInstruments.DAQmx.Internal;
using Xunit;

namespace NationalInstruments.MeasurementStudio.Tools.DAQmx.Tests
{
    public class DAQmxProviderTests
    {
        [Fact]
        public void WithoutTheDAQmxDriver_MakingEachProviderReportsTheMissingLibrary()
        {
            // Each provider (and each child of the expandable ones) lists its items from the driver as it is made.
            Assert.Throws<DllNotFoundException>(() => new DAQmxTaskProvider());
            Assert.Throws<DllNotFoundException>(() => new DAQmxDeviceProvider());
            Assert.Throws<DllNotFoundException>(() => new DAQmxScaleProvider());
            Assert.Throws<DllNotFoundException>(() => new DAQmxGlobalChannelProvider());
            Assert.Throws<DllNotFoundException>(() => new DAQmxPhysicalChannelProvider());
            Assert.Throws<DllNotFoundException>(() => new DAQmxTerminalProvider());

            // The children's descriptions, shown with the driver, come from the string table with each child's phrase.
            var strings = new ResourceManager("NationalInstruments.MeasurementStudio.Tools.DAQmx.Resources", typeof(DAQmxTaskProvider).Assembly);
            Assert.Equal("Selects an analog input DAQmx global channel.", string.Format(strings.GetString("GlobalChannelProvider_IndividualDescription"), "an analog input"));
            Assert.Equal("Selects a digital input port DAQmx physical channel.", string.Format(strings.GetString("PhysicalChannelProvider_IndividualDescription"), "a digital input port"));
            Assert.Equal("Selects a basic DAQmx terminal.", string.Format(strings.GetString("TerminalProvider_IndividualDescription"), "a basic"));
        }

        [Fact]
        public void TheAssistantsPickedDevice_IsInsertedQuotedInEveryLanguage_AndAnEmptyPickKeepsIt()
        {
            // The driver's list is what the constructor reads first; the selection and its expressions lie below it.
            var provider = (DAQmxDeviceProvider)FormatterServices.GetUninitializedObject(typeof(DAQmxDeviceProvider));
            PropertyDescriptor entry = provider.Descriptor;

            entry.SetValue(null, "Dev1");
            entry.SetValue(null, null);

            Assert.Equal("Dev1", entry.GetValue(null));
            Assert.Equal("\"Dev1\"", provider.CppExpression);
            Assert.Equal("\"Dev1\"", provider.CSharpExpression);
            Assert.Equal("\"Dev1\"", provider.VisualBasicExpression);
            Assert.True(entry.Converter.GetStandardValuesExclusive(null));
        }

        [Fact]
        public void AQueryListIsCachedUnderItsTypeAndFilters()
        {
            // GetOtherQuery keys its cache by a fresh ID on every call: the same type and filters find the list made before.
            var cache = new Hashtable();
            cache.Add(new QueryListID(QueryListType.PhysicalChannel, (int)PhysicalChannelFilters.DIPort), "DI ports");

            Assert.True(cache.ContainsKey(new QueryListID(QueryListType.PhysicalChannel, (int)PhysicalChannelFilters.DIPort)));
            Assert.False(cache.ContainsKey(new QueryListID(QueryListType.PhysicalChannel, (int)PhysicalChannelFilters.DOPort)));
            // Type and filters add up to the same hash here; they are still other lists.
            Assert.False(new QueryListID(QueryListType.Task, 1).Equals(new QueryListID(QueryListType.VirtualChannel)));
        }
    }
}
