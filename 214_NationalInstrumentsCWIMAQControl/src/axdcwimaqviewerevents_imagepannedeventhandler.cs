/*
 * Handler signature for viewer ImagePanned events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_ImagePannedEventHandler(object sender, _DCWIMAQViewerEvents_ImagePannedEvent e);
}
