/*
 * Extends the base configuration mediator rather than the range one, adding only whether the line
 * is inverted.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IDigitalLineConfigurationMediator : IConfigurationMediator
    {
        bool InvertLine { get; }
    }
}
