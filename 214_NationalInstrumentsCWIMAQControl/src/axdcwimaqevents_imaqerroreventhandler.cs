/*
 * Handler signature for IMAQError events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQEvents_IMAQErrorEventHandler(object sender, _DCWIMAQEvents_IMAQErrorEvent e);
}
