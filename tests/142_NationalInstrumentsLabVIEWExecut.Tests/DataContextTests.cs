/*
 * A sample data context with two bindable data checks how a context gets its Name and how
 * FireDataContextChangedEvents works. That method raises PropertyChanged once per data that needs
 * a binding pass, named by the data's Name, and publishes the data's value as it does so.
 */
using System.Collections.Generic;
using Xunit;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Tests
{
    public class GaugeDataContext : DataContext
    {
        /// <summary>
        /// The Name set here is the property name the PropertyChanged events carry.
        /// </summary>
        public readonly AtomicBindableData<int> Level = new AtomicBindableData<int>(new ComparableValueEqualityComparer<int>()) { Name = "Level" };
        public readonly LatchedBindableData Stop = new LatchedBindableData(false) { Name = "Stop" };

        public GaugeDataContext()
        {
            // Only data registered through AddBindableData are polled when change events are
            // fired.
            AddBindableData(Level);
            AddBindableData(Stop);
        }
    }

    [VIInfo("Gauges.Meter", "Meter.gvi")]
    public class NamedDataContext : DataContext
    {
    }

    public class DataContextTests
    {
        [Fact]
        public void Name_ComesFromVIInfoAttributeElseTypeNameLessSuffix()
        {
            Assert.Equal("Meter.gvi", new NamedDataContext().Name);
            // With no VIInfo attribute the name is the type name with its DataContext suffix
            // removed, so GaugeDataContext becomes Gauge.
            Assert.Equal("Gauge", new GaugeDataContext().Name);
        }

        [Fact]
        public void FireDataContextChangedEvents_RaisesOnlyForChangedData()
        {
            var context = new GaugeDataContext();
            var changed = new List<string>();
            System.ComponentModel.PropertyChangedEventHandler handler = (s, e) => changed.Add(e.PropertyName);
            context.PropertyChanged += handler;
            try
            {
                context.Level.DiagramValue = 3;
                context.FireDataContextChangedEvents();
                // This second call raises nothing, because Level was already published and Stop is
                // unchanged.
                context.FireDataContextChangedEvents();
                context.Stop.PropertyValue = true;
                context.FireDataContextChangedEvents();
            }
            finally
            {
                context.PropertyChanged -= handler;
            }

            // Level is raised once and Stop once, in the order they changed.
            Assert.Equal(new[] { "Level", "Stop" }, changed);
            Assert.Equal(3, context.Level.PropertyValue);
        }
    }
}
