/*
 * Handler signature for viewer MouseDown events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_MouseDownEventHandler(object sender, _DCWIMAQViewerEvents_MouseDownEvent e);
}
