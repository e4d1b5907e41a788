/*
 * Exposes static accessors for the Events dependency property declared on EventProperties.
 * GetEvents returns null when the stored value is not an EventContainer, SetEvents writes the
 * value, and EventsIdentifier names the same property for the proxy model.
 */
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    public static class EventPropertiesWrapper
    {
        public static readonly PropertyIdentifier EventsIdentifier = new PropertyIdentifier("Events", typeof(EventProperties));

        public static EventContainer GetEvents(DependencyObject obj)
        {
            return obj.GetValue(EventProperties.EventsProperty) as EventContainer;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="l", Justification="TODO")]
        public static void SetEvents(DependencyObject obj, EventContainer l)
        {
            obj.SetValue(EventProperties.EventsProperty, l);
        }
    }
}
