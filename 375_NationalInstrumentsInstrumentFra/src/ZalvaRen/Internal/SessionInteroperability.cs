/*
 * Lets callers set or query per-source measurement, source, trigger and event settings without
 * handling the two session layouts themselves. Every method looks the session up by source name in
 * the ActiveSessionManager's SessionCollection and then calls IsCxpSession. When that returns true
 * it addresses the per-output object at Outputs[sourceName]; otherwise it uses the session-level
 * object. The two-channel sweep helpers work out the inner channel's session and name from the
 * outer channel. ConfigureTwoChannelSweepSynchronization takes both sessions and both names in
 * that form.
 */
using System.Linq;
using SourceMode = NationalInstruments.ModularInstruments.ZalvaRen.DCPowerSourceMode;
using TriggerEdge = NationalInstruments.ModularInstruments.ZalvaRen.DCPowerTriggerEdge;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal;

internal static class SessionInteroperability
{
    /// <summary>
    /// Writes the source mode without reading it back or checking it.
    /// </summary>
    public static void ConfigureSourceMode(ActiveSessionManager activeSessionManager, string sourceName, SourceMode sourceMode)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];

        if (activeSessionManager.IsCxpSession(sourceName))
        {
            session.Outputs[sourceName].Source.Mode = sourceMode;
        }
        else
        {
            session.Source.Mode = sourceMode;
        }
    }

    /// <summary>
    /// Sets MeasureWhen to OnMeasureTrigger first, then configures a rising digital edge on the
    /// measure trigger from the given terminal. The terminal string is converted to the driver's
    /// input-terminal type by an explicit cast.
    /// </summary>
    public static void ConfigureTriggersForWaveformFetch(
        ActiveSessionManager activeSessionManager,
        string sourceName,
        string inputTerminalString)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];

        if (activeSessionManager.IsCxpSession(sourceName))
        {
            session.Outputs[sourceName].Measurement.MeasureWhen = NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen.OnMeasureTrigger;
            session.Outputs[sourceName].Triggers.MeasureTrigger.DigitalEdge.Configure(
                (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeMeasureTriggerInputTerminal)inputTerminalString, TriggerEdge.Rising);
        }
        else
        {
            session.Measurement.Configuration.MeasureWhen = NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen.OnMeasureTrigger;
            session.Triggers.MeasureTrigger.DigitalEdge.Configure(
                (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeMeasureTriggerInputTerminal)inputTerminalString, TriggerEdge.Rising);
        }
    }

    /// <summary>
    /// On the non-CXP path the value comes from Measurement.Configuration, not directly from
    /// Measurement.
    /// </summary>
    public static double QueryRecordDeltaTime(ActiveSessionManager activeSessionManager, string sourceName)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];

        return activeSessionManager.IsCxpSession(sourceName) ?
            session.Outputs[sourceName].Measurement.RecordDeltaTime :
            session.Measurement.Configuration.RecordDeltaTime;
    }

    /// <summary>
    /// Returns the mode from whichever object IsCxpSession selects, so a value written through
    /// ConfigureSourceMode reads back through the same branch.
    /// </summary>
    public static SourceMode QuerySourceMode(ActiveSessionManager activeSessionManager, string sourceName)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];
        return activeSessionManager.IsCxpSession(sourceName) ? session.Outputs[sourceName].Source.Mode : session.Source.Mode;
    }

    /// <summary>
    /// The code does not change any setting. It calls WaitForEvent on the sequence-engine-done
    /// event and blocks for up to the given timespan.
    /// </summary>
    public static void ConfigureSequenceEngineDoneEvent(
        ActiveSessionManager activeSessionManager,
        string sourceName,
        NationalInstruments.PrecisionTimeSpan timespan)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];

        if (activeSessionManager.IsCxpSession(sourceName))
        {
            session.Outputs[sourceName].Events.SequenceEngineDoneEvent.WaitForEvent(timespan);
        }
        else
        {
            session.Events.SequenceEngineDoneEvent.WaitForEvent(timespan);
        }
    }

    /// <summary>
    /// Blocks in WaitForEvent on the pulse-complete event for up to the given timespan; no setting
    /// is written.
    /// </summary>
    public static void ConfigurePulseCompleteEvent(
        ActiveSessionManager activeSessionManager,
        string sourceName,
        NationalInstruments.PrecisionTimeSpan timespan)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];

        if (activeSessionManager.IsCxpSession(sourceName))
        {
            session.Outputs[sourceName].Events.PulseCompleteEvent.WaitForEvent(timespan);
        }
        else
        {
            session.Events.PulseCompleteEvent.WaitForEvent(timespan);
        }
    }

    /// <summary>
    /// Blocks in WaitForEvent on the source-complete event for up to the given timespan; no setting
    /// is written.
    /// </summary>
    public static void ConfigureSourceCompleteEvent(
        ActiveSessionManager activeSessionManager,
        string sourceName,
        NationalInstruments.PrecisionTimeSpan timespan)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];

        if (activeSessionManager.IsCxpSession(sourceName))
        {
            session.Outputs[sourceName].Events.SourceCompleteEvent.WaitForEvent(timespan);
        }
        else
        {
            session.Events.SourceCompleteEvent.WaitForEvent(timespan);
        }
    }

    /// <summary>
    /// Sends a software edge on the measure trigger. This is what releases a measurement once the
    /// trigger has been set to a software edge, as ConfigureStandaloneAfterFirstFetch does.
    /// </summary>
    public static void MeasureTriggerSendSoftwareEdge(
        ActiveSessionManager activeSessionManager,
        string sourceName)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];

        if (activeSessionManager.IsCxpSession(sourceName))
        {
            session.Outputs[sourceName].Triggers.MeasureTrigger.SendSoftwareEdgeTrigger();
        }
        else
        {
            session.Triggers.MeasureTrigger.SendSoftwareEdgeTrigger();
        }
    }

    /// <summary>
    /// Unlike ConfigureTriggersForWaveformFetch, which always uses a rising edge, this takes the
    /// edge from the caller and leaves MeasureWhen unchanged.
    /// </summary>
    public static void ConfigureMeasureTriggerDigitalEdge(
        ActiveSessionManager activeSessionManager,
        string sourceName,
        string terminalName,
        TriggerEdge triggerEdge)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];

        if (activeSessionManager.IsCxpSession(sourceName))
        {
            session.Outputs[sourceName].Triggers.MeasureTrigger.DigitalEdge.Configure(
                (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeMeasureTriggerInputTerminal)terminalName, triggerEdge);
        }
        else
        {
            session.Triggers.MeasureTrigger.DigitalEdge.Configure(
                (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeMeasureTriggerInputTerminal)terminalName, triggerEdge);
        }
    }

    /// <summary>
    /// Writes MeasureWhen either to the output or to the session's Measurement.Configuration,
    /// matching the locations QueryRecordDeltaTime reads from.
    /// </summary>
    public static void ConfigureMeasureWhen(ActiveSessionManager activeSessionManager, string sourceName, NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen measureWhen)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];
        if (activeSessionManager.IsCxpSession(sourceName))
        {
            session.Outputs[sourceName].Measurement.MeasureWhen = measureWhen;
        }
        else
        {
            session.Measurement.Configuration.MeasureWhen = measureWhen;
        }
    }

    /// <summary>
    /// Writes IsRecordLengthFinite on the output or on the session's measurement configuration.
    /// </summary>
    public static void ConfigureIsRecordLengthFinite(
        ActiveSessionManager activeSessionManager,
        string sourceName,
        bool isRecordLengthFinite)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];

        if (activeSessionManager.IsCxpSession(sourceName))
        {
            session.Outputs[sourceName].Measurement.IsRecordLengthFinite = isRecordLengthFinite;
        }
        else
        {
            session.Measurement.Configuration.IsRecordLengthFinite = isRecordLengthFinite;
        }
    }

    /// <summary>
    /// Reads back the same property that ConfigureIsRecordLengthFinite writes, using the same
    /// branch.
    /// </summary>
    public static bool QueryIsRecordLengthFinite(ActiveSessionManager activeSessionManager, string sourceName)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];
        return activeSessionManager.IsCxpSession(sourceName) ?
            session.Outputs[sourceName].Measurement.IsRecordLengthFinite :
            session.Measurement.Configuration.IsRecordLengthFinite;
    }

    /// <summary>
    /// Disables the pulse trigger and leaves all other triggers unchanged.
    /// </summary>
    public static void DisablePulseTrigger(ActiveSessionManager activeSessionManager, string sourceName)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];
        if (activeSessionManager.IsCxpSession(sourceName))
        {
            session.Outputs[sourceName].Triggers.PulseTrigger.Disable();
        }
        else
        {
            session.Triggers.PulseTrigger.Disable();
        }
    }

    /// <summary>
    /// Starts the session or output. Settings committed before this point take effect when it runs.
    /// </summary>
    public static void InitiateSession(ActiveSessionManager activeSessionManager, string sourceName)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];
        if (activeSessionManager.IsCxpSession(sourceName))
        {
            session.Outputs[sourceName].Control.Initiate();
        }
        else
        {
            session.Control.Initiate();
        }
    }

    /// <summary>
    /// Acts only when MeasureWhen is currently OnDemand; any other mode is left exactly as it is.
    /// It calls Abort, switches MeasureWhen to OnMeasureTrigger, configures a software-edge measure
    /// trigger and calls Initiate again. Because the changes happen between Abort and Initiate, the
    /// session is stopped while they are written. After the call, each later measurement waits for
    /// a software edge such as the one MeasureTriggerSendSoftwareEdge sends.
    /// </summary>
    public static void ConfigureStandaloneAfterFirstFetch(
        ActiveSessionManager activeSessionManager,
        string sourceName)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];
        if (activeSessionManager.IsCxpSession(sourceName))
        {
            if (session.Outputs[sourceName].Measurement.MeasureWhen ==
                NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen.OnDemand)
            {
                session.Outputs[sourceName].Control.Abort();
                session.Outputs[sourceName].Measurement.MeasureWhen =
                    NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen.OnMeasureTrigger;
                session.Outputs[sourceName].Triggers.MeasureTrigger.ConfigureSoftwareEdgeTrigger();
                session.Outputs[sourceName].Control.Initiate();
            }
        }
        else if (session.Measurement.Configuration.MeasureWhen ==
                 NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen.OnDemand)
        {
            session.Control.Abort();
            session.Measurement.Configuration.MeasureWhen =
                NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen.OnMeasureTrigger;
            session.Triggers.MeasureTrigger.ConfigureSoftwareEdgeTrigger();
            session.Control.Initiate();
        }
    }

    /// <summary>
    /// Runs Abort, sets IsRecordLengthFinite to false, then runs Initiate, without checking
    /// MeasureWhen or any prior state. Calling it repeatedly restarts the session each time.
    /// </summary>
    public static void ConfigureStandaloneAfterFirstFetchForLcrImpedanceAutorange(
        ActiveSessionManager activeSessionManager,
        string sourceName)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];
        if (activeSessionManager.IsCxpSession(sourceName))
        {
            session.Outputs[sourceName].Control.Abort();
            session.Outputs[sourceName].Measurement.IsRecordLengthFinite = false;
            session.Outputs[sourceName].Control.Initiate();
        }
        else
        {
            session.Control.Abort();
            session.Measurement.Configuration.IsRecordLengthFinite = false;
            session.Control.Initiate();
        }
    }

    /// <summary>
    /// For a CXP outer channel, the inner channel's session is the same object as the outer one;
    /// the channels are told apart only by output name. Otherwise it returns the first
    /// TwoChannelSmu session that differs from the outer one. For example, with A mapped to s1 and
    /// B mapped to s2, an outer name of A returns s2. First throws InvalidOperationException if no
    /// other session exists.
    /// </summary>
    public static NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen GetTwoChannelSweepInnerChannel(
        ActiveSessionManager activeSessionManager,
        string outerChannelName)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen outerChannelSession = activeSessionManager.SessionCollection[outerChannelName];

        return activeSessionManager.IsCxpSession(outerChannelName) ?
            outerChannelSession :
            activeSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.TwoChannelSmu)
                .First(x => x.Value != outerChannelSession).Value;
    }

    /// <summary>
    /// For CXP it ignores innerChannelSession and returns the first TwoChannelSmu key that is not
    /// the outer name; with keys A and B and outer A, that is B. Otherwise it returns the key of
    /// the first entry whose session equals innerChannelSession. Both paths throw
    /// InvalidOperationException when no entry matches.
    /// </summary>
    public static string GetTwoChannelSweepInnerChannelName(
        ActiveSessionManager activeSessionManager,
        string outerChannelName,
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen innerChannelSession)
    {
        return activeSessionManager.IsCxpSession(outerChannelName) ?
            activeSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.TwoChannelSmu)
                .Keys.First(x => !x.Equals(outerChannelName)) :
            activeSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.TwoChannelSmu)
                .First(x => x.Value.Equals(innerChannelSession)).Key;
    }

    /// <summary>
    /// IsCxpSession is checked only for the outer channel name, and that result decides the
    /// addressing for both sessions. The inner channel's start trigger and sequence-advance trigger
    /// both listen on innerInputTerminal. Its sequence loop count is set to outerSequenceLength, so
    /// an outer length of 5 makes the inner sequence loop 5 times. The outer channel's source
    /// trigger listens on outerInputTerminal. Every edge is rising. Commit then runs on the inner
    /// channel first and on the outer channel second.
    /// </summary>
    public static void ConfigureTwoChannelSweepSynchronization(
        ActiveSessionManager activeSessionManager,
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen outerChannelSession,
        string outerChannelName,
        string outerInputTerminal,
        int outerSequenceLength,
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen innerChannelSession,
        string innerChannelName,
        string innerInputTerminal)
    {
        const TriggerEdge triggerEdge = TriggerEdge.Rising;
        if (activeSessionManager.IsCxpSession(outerChannelName))
        {
            innerChannelSession.Outputs[innerChannelName].Triggers.StartTrigger.DigitalEdge.Configure(
                (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal)innerInputTerminal, triggerEdge);
            innerChannelSession.Outputs[innerChannelName].Triggers.SequenceAdvanceTrigger.DigitalEdge.Configure(
                (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal)innerInputTerminal, triggerEdge);
            innerChannelSession.Outputs[innerChannelName].Source.SequenceLoopCount = outerSequenceLength;
            outerChannelSession.Outputs[outerChannelName].Triggers.SourceTrigger.DigitalEdge.Configure(
                (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeSourceTriggerInputTerminal)outerInputTerminal, triggerEdge);
            innerChannelSession.Outputs[innerChannelName].Control.Commit();
            outerChannelSession.Outputs[outerChannelName].Control.Commit();
        }
        else
        {
            innerChannelSession.Triggers.StartTrigger.DigitalEdge.Configure(
                (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTriggerInputTerminal)innerInputTerminal, triggerEdge);
            innerChannelSession.Triggers.SequenceAdvanceTrigger.DigitalEdge.Configure(
                (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal)innerInputTerminal, triggerEdge);
            innerChannelSession.Source.SequenceLoopCount = outerSequenceLength;
            outerChannelSession.Triggers.SourceTrigger.DigitalEdge.Configure(
                (NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeSourceTriggerInputTerminal)outerInputTerminal, triggerEdge);
            innerChannelSession.Control.Commit();
            outerChannelSession.Control.Commit();
        }
    }

    /// <summary>
    /// On the non-CXP path the backlog comes from session.Measurement.FetchBacklog, not from
    /// Measurement.Configuration as the other queries do.
    /// </summary>
    public static int QuerySamplesAvailableInFetchBacklog(ActiveSessionManager activeSessionManager, string sourceName)
    {
        NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = activeSessionManager.SessionCollection[sourceName];
        return activeSessionManager.IsCxpSession(sourceName) ?
            session.Outputs[sourceName].Measurement.FetchBacklog :
            session.Measurement.FetchBacklog;
    }
}
