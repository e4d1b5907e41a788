using System.Collections.Generic;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.FrontPanelRuntime;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Written new: the event dialog's editor of one event (EventPropertyDialog's _eventInfoProps), with the members
    /// the dialog calls. It edits a copy, so the dialog's caller can tell an edited event from the one it passed.
    /// </summary>
    public partial class EventInfoPropertiesControl : UserControl
    {
        public EventInfoPropertiesControl()
        {
            InitializeComponent();
        }

        /// <summary>Gets the event being edited (bound to the editors).</summary>
        public EventInfo EventInfo { get; private set; }

        /// <summary>Edits a copy of the given event.</summary>
        public void UpdateEventInfo(EventInfo eventInfo)
        {
            EventInfo = new EventInfo(eventInfo);
            DataContext = EventInfo;
        }

        /// <summary>Offers the given property names for the set-property action.</summary>
        public void UpdatePropertyNameList(List<string> nameList)
        {
            EventInfo.PropertyNameList = nameList;
        }
    }
}
