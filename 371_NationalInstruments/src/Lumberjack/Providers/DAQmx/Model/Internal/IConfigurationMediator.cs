namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    // Written new (declared in no file): the common base of the channel's configuration mediators
    // (IRangeConfigurationMediator, ICounterInputConfigurationMediator, ...); the models hold one and
    // cast it to the mediator their measurement uses.

    /// <summary>
    /// Gives a channel's configuration models read access to the channel's other models.
    /// </summary>
    internal interface IConfigurationMediator
    {
    }
}
