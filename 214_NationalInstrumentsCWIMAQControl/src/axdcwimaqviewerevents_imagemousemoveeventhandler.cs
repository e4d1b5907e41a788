/*
 * Handler signature for viewer ImageMouseMove events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_ImageMouseMoveEventHandler(object sender, _DCWIMAQViewerEvents_ImageMouseMoveEvent e);
}
