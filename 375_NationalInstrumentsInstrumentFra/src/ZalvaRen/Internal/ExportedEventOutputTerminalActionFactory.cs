/*
 * Builds ExportedEventOutputTerminalAction instances for four terminals: measure-complete event,
 * source-complete event, measure trigger and source trigger. Every query and configure lambda
 * follows the same steps. It first looks up the session for the source name in SessionCollection.
 * It then calls IsCxpSession: when that returns true, the lambda uses the per-output object at
 * Outputs[sourceName]; otherwise it uses the session-level Events or Triggers object. Terminal
 * values cross between string and the driver's terminal types through explicit casts in both
 * directions. Each call creates a new action, so nothing is shared between the returned instances.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal;

internal static class ExportedEventOutputTerminalActionFactory
{
    /// <summary>
    /// Targets the measure-complete event's OutputTerminal. For example, for a CXP source "X" the
    /// query reads session.Outputs["X"].Events.MeasureCompleteEvent.OutputTerminal; for any other
    /// source it reads session.Events.MeasureCompleteEvent.OutputTerminal.
    /// </summary>
    public static ExportedEventOutputTerminalAction CreateMeasureCompleteEventOutputTerminalAction()
    {
        return new ExportedEventOutputTerminalAction(
            (sessionManager, sourceName) =>
            {
                NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = sessionManager.SessionCollection[sourceName];

                // The conditional picks the property before the single cast to string, so both
                // branches are converted the same way.
                return (string)(sessionManager.IsCxpSession(sourceName) ?
                    session.Outputs[sourceName].Events.MeasureCompleteEvent.OutputTerminal :
                    session.Events.MeasureCompleteEvent.OutputTerminal);
            },
            (sessionManager, sourceName, outputTerminal) =>
            {
                NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = sessionManager.SessionCollection[sourceName];
                if (sessionManager.IsCxpSession(sourceName))
                {
                    // The incoming string is cast to DCPowerMeasureCompleteEventOutputTerminal
                    // before assignment. The lambda does not check which terminal names are valid
                    // before the cast.
                    session.Outputs[sourceName].Events.MeasureCompleteEvent.OutputTerminal =
                        (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasureCompleteEventOutputTerminal)outputTerminal;
                }
                else
                {
                    session.Events.MeasureCompleteEvent.OutputTerminal =
                        (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasureCompleteEventOutputTerminal)outputTerminal;
                }
            });
    }

    /// <summary>
    /// Same layout as the measure-complete action, but it reads and writes the OutputTerminal of
    /// SourceCompleteEvent, converting through DCPowerSourceCompleteEventOutputTerminal.
    /// </summary>
    public static ExportedEventOutputTerminalAction CreateSourceCompleteEventOutputTerminalAction()
    {
        return new ExportedEventOutputTerminalAction(
            (sessionManager, sourceName) =>
            {
                NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = sessionManager.SessionCollection[sourceName];

                return (string)(sessionManager.IsCxpSession(sourceName) ?
                    session.Outputs[sourceName].Events.SourceCompleteEvent.OutputTerminal :
                    session.Events.SourceCompleteEvent.OutputTerminal);
            },
            (sessionManager, sourceName, outputTerminal) =>
            {
                NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = sessionManager.SessionCollection[sourceName];
                if (sessionManager.IsCxpSession(sourceName))
                {
                    session.Outputs[sourceName].Events.SourceCompleteEvent.OutputTerminal =
                        (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceCompleteEventOutputTerminal)outputTerminal;
                }
                else
                {
                    session.Events.SourceCompleteEvent.OutputTerminal =
                        (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceCompleteEventOutputTerminal)outputTerminal;
                }
            });
    }

    /// <summary>
    /// Targets a trigger instead of an event. It uses MeasureTrigger.ExportedOutputTerminal,
    /// converting through DCPowerMeasureTriggerExportedOutputTerminal, either on the output or on
    /// the session.
    /// </summary>
    public static ExportedEventOutputTerminalAction CreateMeasureTriggerOutputTerminalAction()
    {
        return new ExportedEventOutputTerminalAction(
            (sessionManager, sourceName) =>
            {
                NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = sessionManager.SessionCollection[sourceName];

                return (string)(sessionManager.IsCxpSession(sourceName) ?
                    session.Outputs[sourceName].Triggers.MeasureTrigger.ExportedOutputTerminal :
                    session.Triggers.MeasureTrigger.ExportedOutputTerminal);
            },
            (sessionManager, sourceName, outputTerminal) =>
            {
                NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = sessionManager.SessionCollection[sourceName];
                if (sessionManager.IsCxpSession(sourceName))
                {
                    session.Outputs[sourceName].Triggers.MeasureTrigger.ExportedOutputTerminal =
                        (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasureTriggerExportedOutputTerminal)outputTerminal;
                }
                else
                {
                    session.Triggers.MeasureTrigger.ExportedOutputTerminal =
                        (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasureTriggerExportedOutputTerminal)outputTerminal;
                }
            });
    }

    /// <summary>
    /// Targets SourceTrigger.ExportedOutputTerminal and converts the string through
    /// DCPowerSourceTriggerExportedOutputTerminal. The lookup and CXP branching match the other
    /// three factories.
    /// </summary>
    public static ExportedEventOutputTerminalAction CreateSourceTriggerOutputTerminalAction()
    {
        return new ExportedEventOutputTerminalAction(
            (sessionManager, sourceName) =>
            {
                NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = sessionManager.SessionCollection[sourceName];

                return (string)(sessionManager.IsCxpSession(sourceName) ?
                    session.Outputs[sourceName].Triggers.SourceTrigger.ExportedOutputTerminal :
                    session.Triggers.SourceTrigger.ExportedOutputTerminal);
            },
            (sessionManager, sourceName, outputTerminal) =>
            {
                NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = sessionManager.SessionCollection[sourceName];
                if (sessionManager.IsCxpSession(sourceName))
                {
                    session.Outputs[sourceName].Triggers.SourceTrigger.ExportedOutputTerminal =
                        (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceTriggerExportedOutputTerminal)outputTerminal;
                }
                else
                {
                    session.Triggers.SourceTrigger.ExportedOutputTerminal =
                        (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceTriggerExportedOutputTerminal)outputTerminal;
                }
            });
    }
}
