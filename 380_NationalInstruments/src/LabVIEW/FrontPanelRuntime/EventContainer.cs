/*
 * Holds a list of EventInfo entries that XAML fills from its child elements, because the
 * ContentProperty names Events; the constructor supplies the empty list they are added to.
 */
namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    [System.Windows.Markup.ContentPropertyAttribute("Events")]
    public class EventContainer
    {
        public EventContainer()
        {
            Events = new System.Collections.Generic.List<EventInfo>();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public System.Collections.Generic.List<NationalInstruments.LabVIEW.FrontPanelRuntime.EventInfo> Events { get; set; }
    }
}
