/*
 * Handler signature for IMAQWarning events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQEvents_IMAQWarningEventHandler(object sender, _DCWIMAQEvents_IMAQWarningEvent e);
}
