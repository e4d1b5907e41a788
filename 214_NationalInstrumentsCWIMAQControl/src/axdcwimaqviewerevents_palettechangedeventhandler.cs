/*
 * Handler signature for viewer PaletteChanged events: a sender and the event data.
 */
namespace NationalInstruments.CWIMAQControls
{
    public delegate void _AxDCWIMAQViewerEvents_PaletteChangedEventHandler(object sender, _DCWIMAQViewerEvents_PaletteChangedEvent e);
}
