/*
 * Handler signature for viewer MouseMove events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_MouseMoveEventHandler(object sender, _DCWIMAQViewerEvents_MouseMoveEvent e);
}
