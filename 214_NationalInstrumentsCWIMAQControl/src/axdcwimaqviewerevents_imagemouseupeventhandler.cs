/*
 * Handler signature for viewer ImageMouseUp events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_ImageMouseUpEventHandler(object sender, _DCWIMAQViewerEvents_ImageMouseUpEvent e);
}
