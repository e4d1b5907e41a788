/*
 * Handler signature for viewer ImageMouseDown events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_ImageMouseDownEventHandler(object sender, _DCWIMAQViewerEvents_ImageMouseDownEvent e);
}
