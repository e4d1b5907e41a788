/*
 * Wraps the native per-channel analog-input attribute calls for one task, with a Get, Set and
 * Reset method for each attribute, all keyed by a channel name string. Every method converts the
 * channel name with Utf8.ConvertString, calls the matching Native function with the shared handle
 * field, and hands the returned status code to DaqException.ThrowOnError together with the shared
 * logger field. Fixed-size getters pre-initialize their out value and pass it by ref so the native
 * side can write into it. Setters pass the value by value, and resetters pass only the channel.
 * GetAIInputSrc is the one string getter: it sizes its buffer by asking the native call for a
 * length before reading. No method keeps state of its own between calls; only the handle and
 * logger fields are shared across all members.
 */
using System;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        /// <summary>
        /// The channel name is converted before anything else, so a failure in the conversion
        /// surfaces before the native function or the handle is touched; every method below opens
        /// with the same step.
        /// </summary>
        public void GetAITermCfg(string channel, out InputTermCfg data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            // C# requires a variable to be definitely assigned before it is passed by ref, so the
            // out parameter is first set to the zero value of InputTermCfg and then overwritten by
            // the native function through the ref.
            data = default(InputTermCfg);

            // The status is examined only after the native call has returned, so whatever the
            // native side wrote into data is already in place when ThrowOnError runs.
            DaqException.ThrowOnError( Native.DAQmxGetAITermCfg(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// The value goes to the native setter as-is; the managed side does no range or member
        /// check, so any check on an InputTermCfg value rests with the native function and the
        /// status it returns.
        /// </summary>
        public void SetAITermCfg(string channel, InputTermCfg data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAITermCfg(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// A reset carries no value: the native call gets only the handle and the converted
        /// channel, and its status flows through the same ThrowOnError path as the getter and
        /// setter.
        /// </summary>
        public void ResetAITermCfg(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAITermCfg(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Reads a variable-length string, so unlike the fixed-size getters it cannot pass a
        /// pre-made value by ref. It first calls the native function to learn the needed size, then
        /// calls again with a buffer of that size.
        /// </summary>
        public void GetAIInputSrc(string channel, out string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            // Starting at zero makes the first native call a size query; a positive status from
            // that call is then taken as the buffer length for the next call.
            int bufferSize = 0;
            // The builder and status are declared outside the loop so that the ones from the final
            // pass are still in scope afterwards for ToString and ThrowOnError.
            Utf8.Builder builder;

            int status;
            for (;;)
            {
                // A fresh builder is made on every pass, sized to the current bufferSize. The read
                // pass therefore gets a buffer exactly as large as the size reported by the query
                // pass, and a restarted query gets a zero-sized one again.
                builder = new Utf8.Builder(bufferSize);
                status = Native.DAQmxGetAIInputSrc(handle, utf8Channel, builder.Bytes, (uint)bufferSize);

                // For these two specific status values, the loop drops any size learned so far and
                // goes back to the size query. The string is measured again instead of being read
                // into a buffer of the old length.
                if (status == -200234 || status == 200026)
                {
                    bufferSize = 0;
                    continue;
                }

                // The loop exits on a zero or negative status, or on any status from a pass that
                // already had a nonzero buffer. Worked case: pass one with bufferSize 0 returns
                // 12, so bufferSize becomes 12; pass two with a 12-byte builder returns 0 and the
                // loop ends. If pass two had instead returned a positive value, the bufferSize !=
                // 0 test would still end the loop and hand that status to ThrowOnError.
                if (status <= 0 || bufferSize != 0)
                {
                    break;
                }

                // This line is reached only on a size-query pass that returned a positive status,
                // and that status becomes the buffer length for the following pass.
                bufferSize = status;
            }

            // The string is taken from the last builder before the status is checked, so data is
            // assigned on every path out of the loop, including those where ThrowOnError then
            // receives a nonzero status.
            data = builder.ToString();

            // The status here is the one from the final pass, which is the value that ended the
            // loop.
            DaqException.ThrowOnError( status, logger);
        }

        /// <summary>
        /// Both the channel and the new source string are converted. No length handshake is needed
        /// on the way in because the converted data is passed whole to the native setter.
        /// </summary>
        public void SetAIInputSrc(string channel, string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            var utf8Data = Utf8.ConvertString(data);


            DaqException.ThrowOnError( Native.DAQmxSetAIInputSrc(handle, utf8Channel, utf8Data), logger);
        }

        /// <summary>
        /// Unlike the getter, resetting the input source needs no buffer at all, since nothing is
        /// read back.
        /// </summary>
        public void ResetAIInputSrc(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIInputSrc(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Same single-call pattern as the terminal-configuration getter, this time for a
        /// ResistanceConfiguration value: default first, then a ref write by the native function,
        /// then the status check.
        /// </summary>
        public void GetAIResistanceCfg(string channel, out ResistanceConfiguration data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(ResistanceConfiguration);

            DaqException.ThrowOnError( Native.DAQmxGetAIResistanceCfg(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// The ResistanceConfiguration argument is forwarded by value, so the caller's copy is
        /// never changed by this call.
        /// </summary>
        public void SetAIResistanceCfg(string channel, ResistanceConfiguration data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIResistanceCfg(handle, utf8Channel, data), logger);
        }

        public void ResetAIResistanceCfg(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIResistanceCfg(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Double-valued getter; data starts at 0.0 from default(double), and the native call
        /// writes the current value through the ref.
        /// </summary>
        public void GetAILeadWireResistance(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAILeadWireResistance(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// The double is forwarded unchanged, with no rounding, clamping or sign check in this
        /// layer.
        /// </summary>
        public void SetAILeadWireResistance(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAILeadWireResistance(handle, utf8Channel, data), logger);
        }

        public void ResetAILeadWireResistance(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAILeadWireResistance(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Works on BridgeConfiguration1, a distinct type from ResistanceConfiguration, so the
        /// bridge and resistance setters cannot be given each other's values without a compile
        /// error.
        /// </summary>
        public void GetAIBridgeCfg(string channel, out BridgeConfiguration1 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(BridgeConfiguration1);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeCfg(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeCfg(string channel, BridgeConfiguration1 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeCfg(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeCfg(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeCfg(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The nominal, initial-voltage and initial-ratio accessors that follow all share the
        /// double get/set/reset shape, each with its own native entry point.
        /// </summary>
        public void GetAIBridgeNomResistance(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeNomResistance(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeNomResistance(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeNomResistance(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeNomResistance(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeNomResistance(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Defaulting to 0.0 only satisfies the definite-assignment rule for ref; it is not a
        /// fallback value, since the native function is expected to overwrite it.
        /// </summary>
        public void GetAIBridgeInitialVoltage(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeInitialVoltage(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeInitialVoltage(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeInitialVoltage(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeInitialVoltage(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeInitialVoltage(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Same double pattern as the two accessors above; only the Native function name differs.
        /// </summary>
        public void GetAIBridgeInitialRatio(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeInitialRatio(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeInitialRatio(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeInitialRatio(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeInitialRatio(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeInitialRatio(handle, utf8Channel), logger);
        }

        /// <summary>
        /// This value is exchanged as a plain int and is not converted to or from bool here. Any
        /// nonzero or zero value the caller supplies reaches the native setter unchanged.
        /// </summary>
        public void GetAIBridgeShuntCalEnable(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(int);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeShuntCalEnable(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// The int is forwarded without mapping, so the caller decides which integer values to
        /// send.
        /// </summary>
        public void SetAIBridgeShuntCalEnable(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeShuntCalEnable(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeShuntCalEnable(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeShuntCalEnable(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The ShuntCalSelect value is read through a ref after being set to the zero value of its
        /// type.
        /// </summary>
        public void GetAIBridgeShuntCalSelect(string channel, out ShuntCalSelect data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(ShuntCalSelect);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeShuntCalSelect(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeShuntCalSelect(string channel, ShuntCalSelect data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeShuntCalSelect(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeShuntCalSelect(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeShuntCalSelect(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The source for the A side uses its own BridgeShuntCalSource type and native entry
        /// points, separate from the selection property above.
        /// </summary>
        public void GetAIBridgeShuntCalShuntCalASrc(string channel, out BridgeShuntCalSource data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(BridgeShuntCalSource);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeShuntCalShuntCalASrc(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeShuntCalShuntCalASrc(string channel, BridgeShuntCalSource data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeShuntCalShuntCalASrc(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeShuntCalShuntCalASrc(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeShuntCalShuntCalASrc(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The gain-adjust accessor follows the plain double pattern; the getter, setter and reset
        /// each call a different Native function with the same channel conversion.
        /// </summary>
        public void GetAIBridgeShuntCalGainAdjust(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeShuntCalGainAdjust(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeShuntCalGainAdjust(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeShuntCalGainAdjust(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeShuntCalGainAdjust(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeShuntCalGainAdjust(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The A resistance and A actual resistance accessors are separate properties with separate
        /// native calls, so setting one does not pass through the other in this code.
        /// </summary>
        public void GetAIBridgeShuntCalShuntCalAResistance(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeShuntCalShuntCalAResistance(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeShuntCalShuntCalAResistance(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeShuntCalShuntCalAResistance(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeShuntCalShuntCalAResistance(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeShuntCalShuntCalAResistance(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Same double read pattern, bound to the actual-resistance entry point for side A.
        /// </summary>
        public void GetAIBridgeShuntCalShuntCalAActualResistance(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeShuntCalShuntCalAActualResistance(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeShuntCalShuntCalAActualResistance(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeShuntCalShuntCalAActualResistance(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeShuntCalShuntCalAActualResistance(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeShuntCalShuntCalAActualResistance(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The B-side accessors mirror the A-side ones name for name, so a change to one side's
        /// wrappers has to be made on the other side separately.
        /// </summary>
        public void GetAIBridgeShuntCalShuntCalBResistance(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeShuntCalShuntCalBResistance(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeShuntCalShuntCalBResistance(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeShuntCalShuntCalBResistance(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeShuntCalShuntCalBResistance(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeShuntCalShuntCalBResistance(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Reads the B-side actual resistance; apart from the Native function called, it is
        /// identical to the A-side counterpart.
        /// </summary>
        public void GetAIBridgeShuntCalShuntCalBActualResistance(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeShuntCalShuntCalBActualResistance(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeShuntCalShuntCalBActualResistance(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeShuntCalShuntCalBActualResistance(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeShuntCalShuntCalBActualResistance(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeShuntCalShuntCalBActualResistance(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The coarse and fine balance values are ints passed straight through, with no range check
        /// on the managed side.
        /// </summary>
        public void GetAIBridgeBalanceCoarsePot(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(int);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeBalanceCoarsePot(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeBalanceCoarsePot(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeBalanceCoarsePot(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeBalanceCoarsePot(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeBalanceCoarsePot(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The fine value has its own native calls, so the coarse and fine values are read, written
        /// and reset independently.
        /// </summary>
        public void GetAIBridgeBalanceFinePot(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(int);

            DaqException.ThrowOnError( Native.DAQmxGetAIBridgeBalanceFinePot(handle, utf8Channel, ref data), logger);
        }

        public void SetAIBridgeBalanceFinePot(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIBridgeBalanceFinePot(handle, utf8Channel, data), logger);
        }

        public void ResetAIBridgeBalanceFinePot(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIBridgeBalanceFinePot(handle, utf8Channel), logger);
        }

        /// <summary>
        /// CurrentShuntResistorLocation1 is the value type for this property; its getter defaults
        /// it and lets the native side fill it by ref.
        /// </summary>
        public void GetAICurrentShuntLoc(string channel, out CurrentShuntResistorLocation1 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(CurrentShuntResistorLocation1);

            DaqException.ThrowOnError( Native.DAQmxGetAICurrentShuntLoc(handle, utf8Channel, ref data), logger);
        }

        public void SetAICurrentShuntLoc(string channel, CurrentShuntResistorLocation1 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAICurrentShuntLoc(handle, utf8Channel, data), logger);
        }

        public void ResetAICurrentShuntLoc(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAICurrentShuntLoc(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Double-valued shunt resistance, handled exactly like the other double properties:
        /// default, native ref write, then the status check.
        /// </summary>
        public void GetAICurrentShuntResistance(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAICurrentShuntResistance(handle, utf8Channel, ref data), logger);
        }

        public void SetAICurrentShuntResistance(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAICurrentShuntResistance(handle, utf8Channel, data), logger);
        }

        public void ResetAICurrentShuntResistance(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAICurrentShuntResistance(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The Sense value follows the enum-or-struct getter pattern; default gives the zero value
        /// of Sense until the native call writes the real one.
        /// </summary>
        public void GetAIExcitSense(string channel, out Sense data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(Sense);

            DaqException.ThrowOnError( Native.DAQmxGetAIExcitSense(handle, utf8Channel, ref data), logger);
        }

        public void SetAIExcitSense(string channel, Sense data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIExcitSense(handle, utf8Channel, data), logger);
        }

        public void ResetAIExcitSense(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIExcitSense(handle, utf8Channel), logger);
        }

        /// <summary>
        /// ExcitationSource values travel by ref on read and by value on write, with no translation
        /// between managed and native representations in this layer.
        /// </summary>
        public void GetAIExcitSrc(string channel, out ExcitationSource data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(ExcitationSource);

            DaqException.ThrowOnError( Native.DAQmxGetAIExcitSrc(handle, utf8Channel, ref data), logger);
        }

        public void SetAIExcitSrc(string channel, ExcitationSource data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIExcitSrc(handle, utf8Channel, data), logger);
        }

        public void ResetAIExcitSrc(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIExcitSrc(handle, utf8Channel), logger);
        }

        /// <summary>
        /// This double getter and ExcitActualVal further down call different Native functions, so
        /// they are not aliases of each other in this code.
        /// </summary>
        public void GetAIExcitVal(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIExcitVal(handle, utf8Channel, ref data), logger);
        }

        public void SetAIExcitVal(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIExcitVal(handle, utf8Channel, data), logger);
        }

        public void ResetAIExcitVal(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIExcitVal(handle, utf8Channel), logger);
        }

        /// <summary>
        /// This int is forwarded as-is in both directions; no bool wrapper is applied.
        /// </summary>
        public void GetAIExcitUseForScaling(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(int);

            DaqException.ThrowOnError( Native.DAQmxGetAIExcitUseForScaling(handle, utf8Channel, ref data), logger);
        }

        public void SetAIExcitUseForScaling(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIExcitUseForScaling(handle, utf8Channel, data), logger);
        }

        public void ResetAIExcitUseForScaling(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIExcitUseForScaling(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Same raw-int handling as the accessor above, bound to its own native entry points.
        /// </summary>
        public void GetAIExcitUseMultiplexed(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(int);

            DaqException.ThrowOnError( Native.DAQmxGetAIExcitUseMultiplexed(handle, utf8Channel, ref data), logger);
        }

        public void SetAIExcitUseMultiplexed(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIExcitUseMultiplexed(handle, utf8Channel, data), logger);
        }

        public void ResetAIExcitUseMultiplexed(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIExcitUseMultiplexed(handle, utf8Channel), logger);
        }

        /// <summary>
        /// This property also has a setter and a reset, each forwarding to its own Native function
        /// like the other double properties.
        /// </summary>
        public void GetAIExcitActualVal(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIExcitActualVal(handle, utf8Channel, ref data), logger);
        }

        public void SetAIExcitActualVal(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIExcitActualVal(handle, utf8Channel, data), logger);
        }

        public void ResetAIExcitActualVal(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIExcitActualVal(handle, utf8Channel), logger);
        }

        /// <summary>
        /// ExcitationDCorAC and ExcitationVoltageOrCurrent are separate types, each with its own
        /// get/set/reset triple.
        /// </summary>
        public void GetAIExcitDCorAC(string channel, out ExcitationDCorAC data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(ExcitationDCorAC);

            DaqException.ThrowOnError( Native.DAQmxGetAIExcitDCorAC(handle, utf8Channel, ref data), logger);
        }

        public void SetAIExcitDCorAC(string channel, ExcitationDCorAC data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIExcitDCorAC(handle, utf8Channel, data), logger);
        }

        public void ResetAIExcitDCorAC(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIExcitDCorAC(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Same typed-value pattern; the zero value of ExcitationVoltageOrCurrent is only a
        /// placeholder for the ref.
        /// </summary>
        public void GetAIExcitVoltageOrCurrent(string channel, out ExcitationVoltageOrCurrent data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(ExcitationVoltageOrCurrent);

            DaqException.ThrowOnError( Native.DAQmxGetAIExcitVoltageOrCurrent(handle, utf8Channel, ref data), logger);
        }

        public void SetAIExcitVoltageOrCurrent(string channel, ExcitationVoltageOrCurrent data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIExcitVoltageOrCurrent(handle, utf8Channel, data), logger);
        }

        public void ResetAIExcitVoltageOrCurrent(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIExcitVoltageOrCurrent(handle, utf8Channel), logger);
        }

        /// <summary>
        /// ExcitationIdleOutputBehavior is read and written the same way as the other typed
        /// properties.
        /// </summary>
        public void GetAIExcitIdleOutputBehavior(string channel, out ExcitationIdleOutputBehavior data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(ExcitationIdleOutputBehavior);

            DaqException.ThrowOnError( Native.DAQmxGetAIExcitIdleOutputBehavior(handle, utf8Channel, ref data), logger);
        }

        public void SetAIExcitIdleOutputBehavior(string channel, ExcitationIdleOutputBehavior data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIExcitIdleOutputBehavior(handle, utf8Channel, data), logger);
        }

        public void ResetAIExcitIdleOutputBehavior(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIExcitIdleOutputBehavior(handle, utf8Channel), logger);
        }

        /// <summary>
        /// A double frequency value passed through unchanged; any limit on it rests with the native
        /// function's status.
        /// </summary>
        public void GetAIACExcitFreq(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIACExcitFreq(handle, utf8Channel, ref data), logger);
        }

        public void SetAIACExcitFreq(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIACExcitFreq(handle, utf8Channel, data), logger);
        }

        public void ResetAIACExcitFreq(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIACExcitFreq(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The sync flag is a raw int like the other int properties, not a bool.
        /// </summary>
        public void GetAIACExcitSyncEnable(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(int);

            DaqException.ThrowOnError( Native.DAQmxGetAIACExcitSyncEnable(handle, utf8Channel, ref data), logger);
        }

        public void SetAIACExcitSyncEnable(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIACExcitSyncEnable(handle, utf8Channel, data), logger);
        }

        public void ResetAIACExcitSyncEnable(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIACExcitSyncEnable(handle, utf8Channel), logger);
        }

        /// <summary>
        /// ACExcitWireMode has its own type, so only values of that type can be passed to its
        /// setter.
        /// </summary>
        public void GetAIACExcitWireMode(string channel, out ACExcitWireMode data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(ACExcitWireMode);

            DaqException.ThrowOnError( Native.DAQmxGetAIACExcitWireMode(handle, utf8Channel, ref data), logger);
        }

        public void SetAIACExcitWireMode(string channel, ACExcitWireMode data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIACExcitWireMode(handle, utf8Channel, data), logger);
        }

        public void ResetAIACExcitWireMode(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIACExcitWireMode(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The voltage is a double forwarded unchanged, while the configuration and type accessors
        /// below use their own SensorPowerCfg and SensorPowerType types.
        /// </summary>
        public void GetAISensorPowerVoltage(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAISensorPowerVoltage(handle, utf8Channel, ref data), logger);
        }

        public void SetAISensorPowerVoltage(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAISensorPowerVoltage(handle, utf8Channel, data), logger);
        }

        public void ResetAISensorPowerVoltage(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAISensorPowerVoltage(handle, utf8Channel), logger);
        }

        /// <summary>
        /// SensorPowerCfg is filled by ref after a default initialization, following the shared
        /// getter pattern.
        /// </summary>
        public void GetAISensorPowerCfg(string channel, out SensorPowerCfg data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(SensorPowerCfg);

            DaqException.ThrowOnError( Native.DAQmxGetAISensorPowerCfg(handle, utf8Channel, ref data), logger);
        }

        public void SetAISensorPowerCfg(string channel, SensorPowerCfg data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAISensorPowerCfg(handle, utf8Channel, data), logger);
        }

        public void ResetAISensorPowerCfg(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAISensorPowerCfg(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The power-type accessors are independent of the configuration accessors above; each
        /// calls its own Native functions.
        /// </summary>
        public void GetAISensorPowerType(string channel, out SensorPowerType data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(SensorPowerType);

            DaqException.ThrowOnError( Native.DAQmxGetAISensorPowerType(handle, utf8Channel, ref data), logger);
        }

        public void SetAISensorPowerType(string channel, SensorPowerType data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAISensorPowerType(handle, utf8Channel, data), logger);
        }

        public void ResetAISensorPowerType(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAISensorPowerType(handle, utf8Channel), logger);
        }

        /// <summary>
        /// This int is passed through without conversion, matching the other int properties in this
        /// class.
        /// </summary>
        public void GetAIOpenThrmcplDetectEnable(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(int);

            DaqException.ThrowOnError( Native.DAQmxGetAIOpenThrmcplDetectEnable(handle, utf8Channel, ref data), logger);
        }

        public void SetAIOpenThrmcplDetectEnable(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIOpenThrmcplDetectEnable(handle, utf8Channel, data), logger);
        }

        public void ResetAIOpenThrmcplDetectEnable(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIOpenThrmcplDetectEnable(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Double offset value handled by the same default, ref write and status check sequence.
        /// </summary>
        public void GetAIThrmcplLeadOffsetVoltage(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIThrmcplLeadOffsetVoltage(handle, utf8Channel, ref data), logger);
        }

        public void SetAIThrmcplLeadOffsetVoltage(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIThrmcplLeadOffsetVoltage(handle, utf8Channel, data), logger);
        }

        public void ResetAIThrmcplLeadOffsetVoltage(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIThrmcplLeadOffsetVoltage(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Atten and ProbeAtten are separate double properties with separate native entry points;
        /// changing one wrapper does not affect the other.
        /// </summary>
        public void GetAIAtten(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIAtten(handle, utf8Channel, ref data), logger);
        }

        public void SetAIAtten(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIAtten(handle, utf8Channel, data), logger);
        }

        public void ResetAIAtten(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIAtten(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Same double pattern as Atten, bound to the probe-specific native calls.
        /// </summary>
        public void GetAIProbeAtten(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAIProbeAtten(handle, utf8Channel, ref data), logger);
        }

        public void SetAIProbeAtten(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAIProbeAtten(handle, utf8Channel, data), logger);
        }

        public void ResetAIProbeAtten(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAIProbeAtten(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The lowpass flag is a raw int; the cutoff frequency below is a separate double property
        /// with its own triple of methods.
        /// </summary>
        public void GetAILowpassEnable(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(int);

            DaqException.ThrowOnError( Native.DAQmxGetAILowpassEnable(handle, utf8Channel, ref data), logger);
        }

        public void SetAILowpassEnable(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAILowpassEnable(handle, utf8Channel, data), logger);
        }

        public void ResetAILowpassEnable(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAILowpassEnable(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The last getter in the class repeats the default, ref and status-check sequence used
        /// throughout.
        /// </summary>
        public void GetAILowpassCutoffFreq(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = default(double);

            DaqException.ThrowOnError( Native.DAQmxGetAILowpassCutoffFreq(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// The cutoff value is forwarded unchanged, with no managed-side check.
        /// </summary>
        public void SetAILowpassCutoffFreq(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);


            DaqException.ThrowOnError( Native.DAQmxSetAILowpassCutoffFreq(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Like every reset here, this sends only the handle and the converted channel and passes
        /// the returned status to ThrowOnError with the logger.
        /// </summary>
        public void ResetAILowpassCutoffFreq(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError( Native.DAQmxResetAILowpassCutoffFreq(handle, utf8Channel), logger);
        }
    }
}
