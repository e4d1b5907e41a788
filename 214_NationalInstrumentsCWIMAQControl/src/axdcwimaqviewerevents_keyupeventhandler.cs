/*
 * Handler signature for viewer KeyUp events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_KeyUpEventHandler(object sender, _DCWIMAQViewerEvents_KeyUpEvent e);
}
