/*
 * Every method here follows the same pattern: call the native entry point with HandleValue and the
 * caller's channel string, then pass the int status it returns to TestForErrorAndWarning. The
 * digital edge methods take the terminal as a string and the edge as an int. The output trigger
 * classes produce both by converting their typed arguments while holding the session lock. The LCR
 * compensation calls pass arrays together with their lengths. The two data getters first ask for a
 * size, then allocate a buffer and fill it. The date getter builds a DateTime from the separate
 * fields the driver reports.
 */
using System;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    /// <summary>
    /// The per-output calls of the session: each acts only on the channels in channelString and, like the session-wide
    /// forms, sends the driver status through TestForErrorAndWarning.
    /// </summary>
    internal sealed partial class DCPowerImpl
    {
        /// <summary>
        /// The six ConfigureSoftwareEdge*Trigger methods differ only in the native entry point they
        /// call. channelString is passed through unchanged, and nothing here checks it.
        /// </summary>
        internal void ConfigureSoftwareEdgeStartTrigger(string channelString)
        {
            int status = DCPowerNativeMethods.ConfigureSoftwareEdgeStartTriggerWithChannels(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureSoftwareEdgeSourceTrigger(string channelString)
        {
            int status = DCPowerNativeMethods.ConfigureSoftwareEdgeSourceTriggerWithChannels(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureSoftwareEdgeSequenceAdvanceTrigger(string channelString)
        {
            int status = DCPowerNativeMethods.ConfigureSoftwareEdgeSequenceAdvanceTriggerWithChannels(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureSoftwareEdgePulseTrigger(string channelString)
        {
            int status = DCPowerNativeMethods.ConfigureSoftwareEdgePulseTriggerWithChannels(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureSoftwareEdgeMeasureTrigger(string channelString)
        {
            int status = DCPowerNativeMethods.ConfigureSoftwareEdgeMeasureTriggerWithChannels(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureSoftwareEdgeShutdownTrigger(string channelString)
        {
            int status = DCPowerNativeMethods.ConfigureSoftwareEdgeShutdownTriggerWithChannels(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The Disable*Trigger methods follow the same one-call pattern. The trigger is chosen by
        /// which native function is called, not by an argument.
        /// </summary>
        internal void DisableStartTrigger(string channelString)
        {
            int status = DCPowerNativeMethods.DisableStartTriggerWithChannels(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        internal void DisableSourceTrigger(string channelString)
        {
            int status = DCPowerNativeMethods.DisableSourceTriggerWithChannels(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        internal void DisableSequenceAdvanceTrigger(string channelString)
        {
            int status = DCPowerNativeMethods.DisableSequenceAdvanceTriggerWithChannels(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        internal void DisablePulseTrigger(string channelString)
        {
            int status = DCPowerNativeMethods.DisablePulseTriggerWithChannels(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        internal void DisableShutdownTrigger(string channelString)
        {
            int status = DCPowerNativeMethods.DisableShutdownTriggerWithChannels(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// inputTerminal and edge arrive already converted. For example,
        /// DCPowerOutputDigitalEdgeMeasureTrigger.Configure checks the terminal for null, casts it
        /// to string and casts DCPowerTriggerEdge to Int32 before calling here.
        /// </summary>
        internal void ConfigureDigitalEdgeStartTrigger(string channelString, string inputTerminal, int edge)
        {
            int status = DCPowerNativeMethods.ConfigureDigitalEdgeStartTriggerWithChannels(HandleValue, channelString, inputTerminal, edge);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureDigitalEdgeSourceTrigger(string channelString, string inputTerminal, int edge)
        {
            int status = DCPowerNativeMethods.ConfigureDigitalEdgeSourceTriggerWithChannels(HandleValue, channelString, inputTerminal, edge);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureDigitalEdgeSequenceAdvanceTrigger(string channelString, string inputTerminal, int edge)
        {
            int status = DCPowerNativeMethods.ConfigureDigitalEdgeSequenceAdvanceTriggerWithChannels(HandleValue, channelString, inputTerminal, edge);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureDigitalEdgePulseTrigger(string channelString, string inputTerminal, int edge)
        {
            int status = DCPowerNativeMethods.ConfigureDigitalEdgePulseTriggerWithChannels(HandleValue, channelString, inputTerminal, edge);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureDigitalEdgeMeasureTrigger(string channelString, string inputTerminal, int edge)
        {
            int status = DCPowerNativeMethods.ConfigureDigitalEdgeMeasureTriggerWithChannels(HandleValue, channelString, inputTerminal, edge);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// triggerId is passed to the driver as a raw int, and nothing here checks its range;
        /// WaitForEvent treats eventId and timeout the same way.
        /// </summary>
        internal void SendSoftwareEdgeTrigger(string channelString, int triggerId)
        {
            int status = DCPowerNativeMethods.SendSoftwareEdgeTriggerWithChannels(HandleValue, channelString, triggerId);

            TestForErrorAndWarning(status);
        }

        internal void WaitForEvent(string channelString, int eventId, double timeout)
        {
            int status = DCPowerNativeMethods.WaitForEventWithChannels(HandleValue, channelString, eventId, timeout);

            TestForErrorAndWarning(status);
        }

        internal void PerformLCRShortCompensation(string channelString, double[] frequencies)
        {
            // The null check must come before frequencies.Length is read. The driver gets the
            // count and the array together, so { 1000, 10000 } is sent with a count of 2.
            DCPowerParameterCheck.ValidateNotNull(frequencies, "frequencies");
            int status = DCPowerNativeMethods.PerformLCRShortCompensation(HandleValue, channelString, frequencies.Length, frequencies);

            TestForErrorAndWarning(status);
        }

        internal void PerformLCROpenCompensation(string channelString, double[] frequencies)
        {
            // Same order as the short compensation: check for null, then pass the array length as
            // the count.
            DCPowerParameterCheck.ValidateNotNull(frequencies, "frequencies");
            int status = DCPowerNativeMethods.PerformLCROpenCompensation(HandleValue, channelString, frequencies.Length, frequencies);

            TestForErrorAndWarning(status);
        }

        internal void PerformLCRShortCustomCableCompensation(string channelString)
        {
            int status = DCPowerNativeMethods.PerformLCRShortCustomCableCompensation(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        internal void PerformLCROpenCustomCableCompensation(string channelString)
        {
            int status = DCPowerNativeMethods.PerformLCROpenCustomCableCompensation(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        internal void PerformLCRLoadCompensation(string channelString, DCPowerLCRLoadCompensationSpot[] spots)
        {
            DCPowerParameterCheck.ValidateNotNull(spots, "spots");
            // This call goes through DCPowerHandcodedNativeMethods instead of
            // DCPowerNativeMethods. It passes the DCPowerLCRLoadCompensationSpot structs with
            // spots.Length as their count.
            int status = DCPowerHandcodedNativeMethods.PerformLCRLoadCompensation(HandleValue, channelString, spots.Length, spots);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureLCRCompensation(string channelString, byte[] compensationData)
        {
            // No null check is made here. The byte count sent is always the full length of
            // compensationData, so a caller passes exactly the bytes to apply, such as an array
            // from GetLCRCompensationData.
            int status = DCPowerNativeMethods.ConfigureLCRCompensation(HandleValue, channelString, compensationData.Length, compensationData);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureLCRCustomCableCompensation(string channelString, byte[] compensationData)
        {
            // Same pattern as ConfigureLCRCompensation, but with the custom cable entry point; the
            // count is taken from the whole array.
            int status = DCPowerNativeMethods.ConfigureLCRCustomCableCompensation(HandleValue, channelString, compensationData.Length, compensationData);

            TestForErrorAndWarning(status);
        }

        internal byte[] GetLCRCompensationData(string channelString)
        {
            // Size query first: a call with no buffer returns the byte count, or a negative error.
            int size = DCPowerNativeMethods.GetLCRCompensationData(HandleValue, channelString, 0, null);
            // A negative result from the size query is an error code, not a size, so it is handed
            // to TestForErrorAndWarning as a status before any buffer is made.
            if (size < 0)
            {
                TestForErrorAndWarning(size);
            }

            // The buffer is exactly the size the first call reported. If it reported 128, a
            // 128-byte array goes out with a count of 128; if it reported 0, an empty array goes
            // out with a count of 0.
            byte[] compensationData = new byte[size];
            int status = DCPowerNativeMethods.GetLCRCompensationData(HandleValue, channelString, compensationData.Length, compensationData);

            // The second call's status is checked separately, because the size query's success
            // says nothing about whether the fill succeeded.
            TestForErrorAndWarning(status);
            return compensationData;
        }

        internal byte[] GetLCRCustomCableCompensationData(string channelString)
        {
            // Size query first: a call with no buffer returns the byte count, or a negative error.
            int size = DCPowerNativeMethods.GetLCRCustomCableCompensationData(HandleValue, channelString, 0, null);
            // Same two-call scheme as GetLCRCompensationData: a negative size is treated as a
            // status.
            if (size < 0)
            {
                TestForErrorAndWarning(size);
            }

            // The buffer again matches the reported size, and the second call fills it with the
            // custom cable data.
            byte[] compensationData = new byte[size];
            int status = DCPowerNativeMethods.GetLCRCustomCableCompensationData(HandleValue, channelString, compensationData.Length, compensationData);

            TestForErrorAndWarning(status);
            return compensationData;
        }

        internal DateTime GetLCRCompensationLastDateAndTime(string channelString, int compensationType)
        {
            int year, month, day, hour, minute;
            // compensationType is passed as a raw int. The five out values go straight into the
            // DateTime constructor, which throws ArgumentOutOfRangeException if any of them is out
            // of range, such as month 0.
            int status = DCPowerNativeMethods.GetLCRCompensationLastDateAndTime(HandleValue, channelString, compensationType, out year, out month, out day, out hour, out minute);

            TestForErrorAndWarning(status);
            // As with the calibration dates, the driver reports no seconds.
            return new DateTime(year, month, day, hour, minute, 0);
        }
    }
}
