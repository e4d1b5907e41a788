/*
 * Pairs a query delegate with a configure delegate for one exported event or trigger terminal.
 * Both delegates are guarded so that a multi-channel session never reaches them. Callers go
 * through Query and Configure instead of invoking the delegates directly.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal;

internal sealed class ExportedEventOutputTerminalAction
{
    private readonly QueryExportedEventOutputTerminal _queryAction;

    private readonly ConfigureExportedEventOutputTerminal _configureAction;

    internal ExportedEventOutputTerminalAction(
        QueryExportedEventOutputTerminal query,
        ConfigureExportedEventOutputTerminal configure)
    {
        _queryAction = query;
        _configureAction = configure;
    }

    internal string Query(
        ActiveSessionManager sessionManager,
        string sourceName)
    {
        // For a multi-channel source this returns the literal "None" without calling the query
        // delegate.
        return sessionManager.IsMultiChannelSession(sourceName) ? "None" : _queryAction(sessionManager, sourceName);
    }

    internal void Configure(
        ActiveSessionManager sessionManager,
        string sourceName,
        string outputTerminal)
    {
        // For a multi-channel source the configure delegate is skipped silently; nothing is
        // written and no error is raised.
        if (!sessionManager.IsMultiChannelSession(sourceName))
        {
            _configureAction(sessionManager, sourceName, outputTerminal);
        }
    }

    /// <summary>
    /// Receives the session manager and source name and returns the terminal as a string.
    /// </summary>
    internal delegate string QueryExportedEventOutputTerminal(
        ActiveSessionManager sessionManager,
        string sourceName);

    internal delegate void ConfigureExportedEventOutputTerminal(
        ActiveSessionManager sessionManager,
        string sourceName,
        string outputTerminal);
}
