/*
 * Handler signature for viewer KeyDown events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_KeyDownEventHandler(object sender, _DCWIMAQViewerEvents_KeyDownEvent e);
}
