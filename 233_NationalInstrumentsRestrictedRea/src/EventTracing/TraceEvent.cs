/*
 * Names the trace events for file copies, SALT state application, function results, application
 * runs, session status changes and bash commands.
 */
namespace NationalInstruments.Restricted.RealTime.EventTracing
{
    public enum TraceEvent
    {
        None,
        CopyFileStart,
        CopyFileStop,
        ApplyStateStringStart,
        ApplyStateStringStop,
        ReceivedFunctionResult,
        RunApplicationStart,
        RunApplicationStop,
        SaltSessionStatusChange,
        ApplyBashCommandStart,
        ApplyBashCommandStop
    }
}
