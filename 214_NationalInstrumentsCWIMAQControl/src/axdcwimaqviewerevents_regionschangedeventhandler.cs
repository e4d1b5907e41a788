/*
 * Handler signature for viewer RegionsChanged events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_RegionsChangedEventHandler(object sender, _DCWIMAQViewerEvents_RegionsChangedEvent e);
}
