namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// The interface for a command which can logged as part of the ApplicationDiagnostic data.
    /// </summary>
    public interface IDiagnosticCommand
    {
        /// <summary>
        /// The name of the diagnostic command.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// A description of what this diagnostic command does.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Execute the given command.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        string Execute(string[] args);
    }
}
