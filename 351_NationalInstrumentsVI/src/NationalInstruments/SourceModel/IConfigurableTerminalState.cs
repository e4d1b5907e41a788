namespace NationalInstruments.SourceModel
{
    // Written new: a terminal that tells whether the user configured it (the configurable nodes write only those
    // terminals with the node).
    public interface IConfigurableTerminalState
    {
        /// <summary>Gets whether the terminal holds a configuration of its own.</summary>
        bool IsConfigured { get; }
    }
}
