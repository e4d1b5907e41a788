/*
 * Handler signature for SignalOccurrence events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQEvents_SignalOccurrenceEventHandler(object sender, _DCWIMAQEvents_SignalOccurrenceEvent e);
}
