namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    // The numbers the native driver takes to name an event to wait for and a trigger to send in software, from
    // DCPowerValueConstants.

    /// <summary>The events WaitForEvent waits for.</summary>
    internal enum DCPowerEventId
    {
        SourceComplete = DCPowerValueConstants.SourceCompleteEvent,
        MeasureComplete = DCPowerValueConstants.MeasureCompleteEvent,
        SequenceIterationComplete = DCPowerValueConstants.SequenceIterationCompleteEvent,
        SequenceEngineDone = DCPowerValueConstants.SequenceEngineDoneEvent,
        PulseComplete = DCPowerValueConstants.PulseCompleteEvent,
        ReadyForPulseTrigger = DCPowerValueConstants.ReadyForPulseTriggerEvent,
    }

    /// <summary>The triggers SendSoftwareEdgeTrigger sends.</summary>
    internal enum DCPowerSoftwareTriggerId
    {
        Measure = DCPowerValueConstants.MeasureTrigger,
        SequenceAdvance = DCPowerValueConstants.SequenceAdvanceTrigger,
        Pulse = DCPowerValueConstants.PulseTrigger,
    }

    /// <summary>The same numbers as plain integers, for the calls that pass them on as they stand.</summary>
    internal static class DCPowerTriggerTypes
    {
        internal const int SequenceAdvance = DCPowerValueConstants.SequenceAdvanceTrigger;
        internal const int Pulse = DCPowerValueConstants.PulseTrigger;
        internal const int ReadyForPulse = DCPowerValueConstants.ReadyForPulseTriggerEvent;
    }
}
