/*
 * Handler signature for viewer ToolChanged events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_ToolChangedEventHandler(object sender, _DCWIMAQViewerEvents_ToolChangedEvent e);
}
