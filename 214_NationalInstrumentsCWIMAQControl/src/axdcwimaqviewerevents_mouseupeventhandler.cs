/*
 * Handler signature for viewer MouseUp events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_MouseUpEventHandler(object sender, _DCWIMAQViewerEvents_MouseUpEvent e);
}
