/*
 * Callback that takes a double and returns a double in its place.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    public delegate double UpdateValueAction(double value);
}
