/*
 * Declares an internal enum of three choices of application to launch.
 */
namespace NationalInstruments.Gpib.Design
{
    enum GpibApplicationToLaunch
    {
        InteractiveControl,
        GpibAnalyzer,
        Enet1000WebConfig,
    }
}
