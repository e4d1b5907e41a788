/*
 * Handler signature for AcquiredImage events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQEvents_AcquiredImageEventHandler(object sender, _DCWIMAQEvents_AcquiredImageEvent e);
}
