/*
 * Handler signature for viewer ImageZoomed events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_ImageZoomedEventHandler(object sender, _DCWIMAQViewerEvents_ImageZoomedEvent e);
}
