namespace NationalInstruments.Shell
{
#if SILVERLIGHT
    public partial class StudioWindowTitleOverlay
    {
    }
#endif
}
