/*
 * Handler signature for viewer KeyPress events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_KeyPressEventHandler(object sender, _DCWIMAQViewerEvents_KeyPressEvent e);
}
