/*
 * Wraps the native DAQmx calls for a task's buffers and its per-channel analog-input settings,
 * with one thin method per native function. Each method takes the same path: any string arguments
 * become byte arrays through Utf8.ConvertString, the matching Native function is called with the
 * task's handle field, and the status it returns goes to DaqException.ThrowOnError together with
 * the logger field. Getters set their out value to zero and let the native function fill it by
 * reference, while setters and resets pass their arguments straight through. The three string
 * getters use a retry loop that first asks for a length with an empty buffer and then calls again
 * with a buffer of that size. The methods keep no state of their own apart from the shared handle
 * and logger fields, and none of them checks what was called before it.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal partial class DaqTask : IDaqTask, IDisposable
    {
        #region Methods
        /// <summary>
        /// Runs a bridge shunt calibration on the named channel. The resistor value, its location,
        /// select and source enums, the bridge resistance and the skipUnsupportedChannels integer
        /// are all forwarded unchanged, so range checks on them are left to the native layer. The
        /// method is virtual, like every member here, so a subclass can override any single call.
        /// </summary>
        public virtual void PerformBridgeShuntCalEx(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, double bridgeResistance, int skipUnsupportedChannels)
        {
            // The channel name goes to the native side as a byte array, never as a managed string,
            // so it is converted first; the same conversion step opens every channel-scoped method
            // below.
            byte[] byteArray0 = Utf8.ConvertString(channel);
            // The native status is checked only after the call returns. A failing status is handed
            // to ThrowOnError with the logger, so wrappers never inspect status codes themselves,
            // apart from the string getters' retry loops.
            DaqException.ThrowOnError(Native.DAQmxPerformBridgeShuntCalEx(handle, byteArray0, shuntResistorValue, shuntResistorLocation, shuntResistorSelect, shuntResistorSource, bridgeResistance, skipUnsupportedChannels), logger);
        }
       
        /// <summary>
        /// Blocks in the native layer for up to the given timeout, waiting on the task's next
        /// sample clock, and reports through isLate the integer flag that the native function
        /// writes.
        /// </summary>
        public virtual void WaitForNextSampleClock(double timeout, out Int32 isLate)
        {
            // An out parameter must be definitely assigned before it can be passed by ref, so the
            // zero here is what makes the ref call legal. It is also the value the caller sees if
            // the native function writes nothing.
            isLate = 0;
            DaqException.ThrowOnError(Native.DAQmxWaitForNextSampleClock(handle, timeout, ref isLate), logger);
        }
       
        /// <summary>
        /// Works on the whole task, with no channel string. The attribute identifier is a raw Int32
        /// passed through unchecked, so choosing a valid identifier is the caller's job.
        /// </summary>
        public virtual void ResetRealTimeAttribute(Int32 attribute)
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeAttribute(handle, attribute), logger);
        }
       
        /// <summary>
        /// Saves the task under the name saveAs with the given author and option bits. Both strings
        /// are converted before the single native call, so a failing conversion stops the method
        /// before anything reaches the native layer.
        /// </summary>
        public virtual void SaveTask(string saveAs, string author, UInt32 options)
        {
            byte[] byteArray0;
            // The variable numbering runs against the conversion order: byteArray1 holds saveAs
            // and byteArray0 holds author. The argument order in the native call below is what
            // decides which string is which, so keep it if these lines are reordered.
            byte[] byteArray1 = Utf8.ConvertString(saveAs);
            byteArray0 = Utf8.ConvertString(author);
            // The native call takes saveAs and then author, matching the parameter order of the
            // method, with options passed last as an unchanged bit mask.
            DaqException.ThrowOnError(Native.DAQmxSaveTask(handle, byteArray1, byteArray0, options), logger);
        }
       
        /// <summary>
        /// Saves one channel of this task as a global channel, identified by channelName and stored
        /// under saveAs. Like SaveTask, it converts every string up front and makes a single native
        /// call.
        /// </summary>
        public virtual void SaveGlobalChan(string channelName, string saveAs, string author, UInt32 options)
        {
            byte[] byteArray0;
            byte[] byteArray1;
            // Here byteArray2 is the channel name, byteArray1 is saveAs and byteArray0 is author.
            // The native call takes them in that order, from highest index to lowest.
            byte[] byteArray2 = Utf8.ConvertString(channelName);
            byteArray1 = Utf8.ConvertString(saveAs);
            byteArray0 = Utf8.ConvertString(author);
            DaqException.ThrowOnError(Native.DAQmxSaveGlobalChan(handle, byteArray2, byteArray1, byteArray0, options), logger);
        }

        /// <summary>
        /// Buffer sizes apply to the whole task, so these buffer methods take no channel argument
        /// and pass only the handle together with the value or out reference.
        /// </summary>
        public virtual void GetBufInputBufSize(out UInt32 data)
        {
            // The UInt32 out value starts at zero, so a failing call that leaves it untouched
            // hands zero back, although the exception from ThrowOnError normally stops the caller
            // before it reads the value.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetBufInputBufSize(handle, ref data), logger);
        }
       
        /// <summary>
        /// The requested size is forwarded unchanged. Zero and very large values are not filtered
        /// here, so whether they are accepted is decided by the native function.
        /// </summary>
        public virtual void SetBufInputBufSize(UInt32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetBufInputBufSize(handle, data), logger);
        }
       
        /// <summary>
        /// A reset carries no value, only the handle, and asks the native layer to undo any size
        /// set through SetBufInputBufSize.
        /// </summary>
        public virtual void ResetBufInputBufSize()
        {
            DaqException.ThrowOnError(Native.DAQmxResetBufInputBufSize(handle), logger);
        }
       
        /// <summary>
        /// Reads the input buffer size kept under the separate onboard property, which has its own
        /// native getter distinct from the host-side one above.
        /// </summary>
        public virtual void GetBufInputOnbrdBufSize(out UInt32 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetBufInputOnbrdBufSize(handle, ref data), logger);
        }
       
        /// <summary>
        /// The output buffer methods mirror the input ones in the same order: get, set, reset.
        /// </summary>
        public virtual void GetBufOutputBufSize(out UInt32 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetBufOutputBufSize(handle, ref data), logger);
        }
       
        public virtual void SetBufOutputBufSize(UInt32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetBufOutputBufSize(handle, data), logger);
        }
       
        public virtual void ResetBufOutputBufSize()
        {
            DaqException.ThrowOnError(Native.DAQmxResetBufOutputBufSize(handle), logger);
        }
       
        /// <summary>
        /// Reads the onboard output buffer size, which is separate from the output buffer size
        /// handled by the three methods just above.
        /// </summary>
        public virtual void GetBufOutputOnbrdBufSize(out UInt32 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetBufOutputOnbrdBufSize(handle, ref data), logger);
        }
       
        /// <summary>
        /// Sets the onboard output buffer size. Unlike the onboard input size, it has a setter and
        /// a reset here, next to its getter.
        /// </summary>
        public virtual void SetBufOutputOnbrdBufSize(UInt32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetBufOutputOnbrdBufSize(handle, data), logger);
        }
       
        /// <summary>
        /// Takes only the handle, so it acts on the task-level onboard output size and on no
        /// particular channel.
        /// </summary>
        public virtual void ResetBufOutputOnbrdBufSize()
        {
            DaqException.ThrowOnError(Native.DAQmxResetBufOutputOnbrdBufSize(handle), logger);
        }

        /// <summary>
        /// The first of the per-channel getters. The channel string is converted first, the double
        /// is set to zero, and the native function then writes the channel's maximum by reference.
        /// </summary>
        public virtual void GetAIMax(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIMax(handle, byteArray0, ref data), logger);
        }
       
        /// <summary>
        /// Forwards the new maximum unchanged. Whether it has to stay above the value read by
        /// GetAIMin is not checked here, so a conflicting pair is reported, if at all, through the
        /// native status.
        /// </summary>
        public virtual void SetAIMax(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIMax(handle, byteArray0, data), logger);
        }
       
        /// <summary>
        /// Each per-channel reset needs only the converted channel name, and its status goes
        /// through the same ThrowOnError check as the getters and setters.
        /// </summary>
        public virtual void ResetAIMax(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIMax(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Same shape as GetAIMax, calling the native minimum getter instead.
        /// </summary>
        public virtual void GetAIMin(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIMin(handle, byteArray0, ref data), logger);
        }
       
        /// <summary>
        /// Forwards the new minimum unchanged. As with SetAIMax, the order of the two calls and the
        /// relation between their values are left to the native layer.
        /// </summary>
        public virtual void SetAIMin(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIMin(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIMin(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIMin(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Reads a string property whose length is not known in advance, using a size-query loop.
        /// Example: the first call passes size 0 and returns 12, so int1 becomes 12. The second
        /// call passes a 12-byte buffer and returns 0, which ends the loop, and data is built from
        /// those bytes.
        /// </summary>
        public virtual void GetAICustomScaleName(string channel, out string data)
        {
            // int0 holds the status returned by the latest native call. int1 holds the buffer size
            // for the next call, with 0 meaning that the call is a length query.
            Int32 int0;
            Int32 int1;
            Utf8.Builder builder0;
            byte[] byteArray0 = Utf8.ConvertString(channel);
            // Starting at zero makes the first pass a pure length query. No guess at the length is
            // made.
            int1 = 0;
            // Leaves the loop only through the break below. Each pass allocates a fresh builder of
            // size int1 and calls the native getter once.
            while (true)
            {
                // A new builder is made each pass, so a size learned on the first pass gets a
                // buffer of exactly that many bytes rather than a reused one.
                builder0 = new Utf8.Builder(int1);
                // The cast to UInt32 is safe because int1 is only ever 0 or a positive status
                // value taken from int0.
                int0 = Native.DAQmxGetAICustomScaleName(handle, byteArray0, builder0.Bytes, (UInt32)int1);
                // These two particular status values never end the loop. They send it back to a
                // zero-size length query, so the buffer is sized again from a fresh reply.
                if (int0 != -200234 && int0 != 200026)
                {
                    // Stops when the status is zero or negative, or when this pass already used a
                    // real buffer. A positive status only leads to another pass when int1 is still
                    // 0, that is, when the call was a length query.
                    if (0 >= int0 || int1 != 0)
                    {
                        break;
                    }
                    // A positive reply to a length query is taken as the size the buffer needs.
                    // Example: a reply of 20 makes the next builder 20 bytes long.
                    int1 = int0;
                }
                else
                {
                    // Sets int1 back to zero, so the next pass asks for the length again instead
                    // of reusing an old size.
                    int1 = 0;
                }
            }
            // data is assigned before the status is checked, so an out value exists on every path.
            // When ThrowOnError raises, the caller never gets to read it.
            data = builder0.ToString();
            // Runs after the loop, so a negative status from the length query and one from the
            // real read are both reported here in the same way.
            DaqException.ThrowOnError(int0, logger);
        }
       
        /// <summary>
        /// Two strings are converted: byteArray1 is the channel and byteArray0 is the scale name.
        /// The native call takes the channel first.
        /// </summary>
        public virtual void SetAICustomScaleName(string channel, string data)
        {
            byte[] byteArray0;
            byte[] byteArray1 = Utf8.ConvertString(channel);
            byteArray0 = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAICustomScaleName(handle, byteArray1, byteArray0), logger);
        }
       
        public virtual void ResetAICustomScaleName(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAICustomScaleName(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The literal 0 can be assigned to any enum type in C#, which is why the enum out values
        /// here can start at zero without a cast, whether or not the enum names a zero member.
        /// </summary>
        public virtual void GetAIMeasType(string channel, out AIMeasurementType data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIMeasType(handle, byteArray0, ref data), logger);
        }
       
        /// <summary>
        /// Same zero-then-fill pattern, with the native getter writing a VoltageUnits1 value by
        /// reference.
        /// </summary>
        public virtual void GetAIVoltageUnits(string channel, out VoltageUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIVoltageUnits(handle, byteArray0, ref data), logger);
        }
       
        /// <summary>
        /// The enum value is passed as it stands. Casting an arbitrary integer to VoltageUnits1
        /// would reach the native layer unchecked.
        /// </summary>
        public virtual void SetAIVoltageUnits(string channel, VoltageUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIVoltageUnits(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIVoltageUnits(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIVoltageUnits(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Reads the channel's dB reference as a double. Like all double getters here, it starts at
        /// 0.0 before the native call writes into it.
        /// </summary>
        public virtual void GetAIVoltagedBRef(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIVoltagedBRef(handle, byteArray0, ref data), logger);
        }
       
        /// <summary>
        /// Forwards the dB reference unchanged. Zero, negative or non-finite doubles are not
        /// filtered here.
        /// </summary>
        public virtual void SetAIVoltagedBRef(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIVoltagedBRef(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIVoltagedBRef(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIVoltagedBRef(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The AC RMS voltage units use their own native property but share the VoltageUnits1 enum
        /// with the plain voltage units above.
        /// </summary>
        public virtual void GetAIVoltageACRMSUnits(string channel, out VoltageUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIVoltageACRMSUnits(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIVoltageACRMSUnits(string channel, VoltageUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIVoltageACRMSUnits(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIVoltageACRMSUnits(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIVoltageACRMSUnits(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Temperature units come back as a TemperatureUnits1 enum written by the native getter.
        /// </summary>
        public virtual void GetAITempUnits(string channel, out TemperatureUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAITempUnits(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAITempUnits(string channel, TemperatureUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAITempUnits(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAITempUnits(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAITempUnits(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The thermocouple settings below each have their own native entry point, so a get, set or
        /// reset on one of them does not touch the others through this code.
        /// </summary>
        public virtual void GetAIThrmcplType(string channel, out ThermocoupleType1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIThrmcplType(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIThrmcplType(string channel, ThermocoupleType1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIThrmcplType(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIThrmcplType(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIThrmcplType(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The thermocouple scale type is typed as ScaleType2 and follows the same get, set and
        /// reset pattern.
        /// </summary>
        public virtual void GetAIThrmcplScaleType(string channel, out ScaleType2 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIThrmcplScaleType(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIThrmcplScaleType(string channel, ScaleType2 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIThrmcplScaleType(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIThrmcplScaleType(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIThrmcplScaleType(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Reads the cold-junction compensation source as a CJCSource1 enum. In this group it
        /// appears next to the constant-value accessors that follow.
        /// </summary>
        public virtual void GetAIThrmcplCJCSrc(string channel, out CJCSource1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIThrmcplCJCSrc(handle, byteArray0, ref data), logger);
        }
       
        /// <summary>
        /// Reads the constant cold-junction value as a double for the channel.
        /// </summary>
        public virtual void GetAIThrmcplCJCVal(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIThrmcplCJCVal(handle, byteArray0, ref data), logger);
        }
       
        /// <summary>
        /// Forwards the cold-junction value unchanged, with no unit conversion on the managed side.
        /// </summary>
        public virtual void SetAIThrmcplCJCVal(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIThrmcplCJCVal(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIThrmcplCJCVal(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIThrmcplCJCVal(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Uses the same two-pass retry loop as GetAICustomScaleName, differing only in the native
        /// function called. Example: a length query returning a negative status breaks at once with
        /// an empty builder, and that status then reaches ThrowOnError.
        /// </summary>
        public virtual void GetAIThrmcplCJCChan(string channel, out string data)
        {
            Int32 int0;
            Int32 int1;
            Utf8.Builder builder0;
            byte[] byteArray0 = Utf8.ConvertString(channel);
            int1 = 0;
            while (true)
            {
                builder0 = new Utf8.Builder(int1);
                // Any change to the loop logic or its special status values has to be repeated in
                // each of the three string getters, since each one carries its own copy.
                int0 = Native.DAQmxGetAIThrmcplCJCChan(handle, byteArray0, builder0.Bytes, (UInt32)int1);
                if (int0 != -200234 && int0 != 200026)
                {
                    if (0 >= int0 || int1 != 0)
                    {
                        break;
                    }
                    int1 = int0;
                }
                else
                {
                    int1 = 0;
                }
            }
            data = builder0.ToString();
            DaqException.ThrowOnError(int0, logger);
        }
       
        /// <summary>
        /// The RTD methods follow: the sensor type as an RTDType1 enum, then R0 and the A, B and C
        /// coefficients as doubles.
        /// </summary>
        public virtual void GetAIRTDType(string channel, out RTDType1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIRTDType(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIRTDType(string channel, RTDType1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIRTDType(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIRTDType(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIRTDType(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// R0 is a separate double property with its own native getter, setter and reset.
        /// </summary>
        public virtual void GetAIRTDR0(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIRTDR0(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIRTDR0(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIRTDR0(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIRTDR0(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIRTDR0(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Each coefficient is read by its own native call. Reading A, B and C therefore takes
        /// three calls, and each can fail on its own.
        /// </summary>
        public virtual void GetAIRTDA(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIRTDA(handle, byteArray0, ref data), logger);
        }
       
        /// <summary>
        /// Setting one coefficient leaves the others as they are, as far as this code goes. Keeping
        /// the set consistent is up to the caller.
        /// </summary>
        public virtual void SetAIRTDA(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIRTDA(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIRTDA(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIRTDA(handle, byteArray0), logger);
        }
       
        public virtual void GetAIRTDB(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIRTDB(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIRTDB(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIRTDB(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIRTDB(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIRTDB(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The C coefficient getter has the same shape as A and B.
        /// </summary>
        public virtual void GetAIRTDC(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIRTDC(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIRTDC(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIRTDC(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIRTDC(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIRTDC(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The thermistor A, B and C coefficients and R1 mirror the RTD coefficient methods, each
        /// calling its own native property.
        /// </summary>
        public virtual void GetAIThrmstrA(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIThrmstrA(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIThrmstrA(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIThrmstrA(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIThrmstrA(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIThrmstrA(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Reads the thermistor B coefficient as a double, starting from zero.
        /// </summary>
        public virtual void GetAIThrmstrB(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIThrmstrB(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIThrmstrB(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIThrmstrB(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIThrmstrB(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIThrmstrB(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Reads the thermistor C coefficient as a double, the last of the three thermistor
        /// coefficients.
        /// </summary>
        public virtual void GetAIThrmstrC(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIThrmstrC(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIThrmstrC(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIThrmstrC(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIThrmstrC(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIThrmstrC(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// R1 comes after the three coefficients and follows the same get, set and reset shape.
        /// </summary>
        public virtual void GetAIThrmstrR1(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIThrmstrR1(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIThrmstrR1(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIThrmstrR1(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIThrmstrR1(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIThrmstrR1(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The force-read-from-channel value is an Int32, not a bool, and is passed to and from the
        /// native layer with no conversion.
        /// </summary>
        public virtual void GetAIForceReadFromChan(string channel, out Int32 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIForceReadFromChan(handle, byteArray0, ref data), logger);
        }
       
        /// <summary>
        /// Any Int32 is forwarded. This code does not restrict it to particular values.
        /// </summary>
        public virtual void SetAIForceReadFromChan(string channel, Int32 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIForceReadFromChan(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIForceReadFromChan(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIForceReadFromChan(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Current units use CurrentUnits1, and the AC RMS current methods that follow reuse the
        /// same enum.
        /// </summary>
        public virtual void GetAICurrentUnits(string channel, out CurrentUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAICurrentUnits(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAICurrentUnits(string channel, CurrentUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAICurrentUnits(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAICurrentUnits(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAICurrentUnits(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The AC RMS current units have their own native property, separate from the plain current
        /// units.
        /// </summary>
        public virtual void GetAICurrentACRMSUnits(string channel, out CurrentUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAICurrentACRMSUnits(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAICurrentACRMSUnits(string channel, CurrentUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAICurrentACRMSUnits(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAICurrentACRMSUnits(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAICurrentACRMSUnits(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The strain methods follow: the units enum, an Int32 force-read flag, the gage factor,
        /// the Poisson ratio and the bridge configuration.
        /// </summary>
        public virtual void GetAIStrainUnits(string channel, out StrainUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIStrainUnits(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIStrainUnits(string channel, StrainUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIStrainUnits(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIStrainUnits(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIStrainUnits(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Like the analog-input force-read property, this strain-gage variant is an Int32 passed
        /// through unchanged.
        /// </summary>
        public virtual void GetAIStrainGageForceReadFromChan(string channel, out Int32 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIStrainGageForceReadFromChan(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIStrainGageForceReadFromChan(string channel, Int32 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIStrainGageForceReadFromChan(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIStrainGageForceReadFromChan(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIStrainGageForceReadFromChan(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The gage factor is read as a double from its own native property.
        /// </summary>
        public virtual void GetAIStrainGageGageFactor(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIStrainGageGageFactor(handle, byteArray0, ref data), logger);
        }
       
        /// <summary>
        /// The gage factor is forwarded unchecked, so zero or negative values are left to the
        /// native layer to accept or refuse.
        /// </summary>
        public virtual void SetAIStrainGageGageFactor(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIStrainGageGageFactor(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIStrainGageGageFactor(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIStrainGageGageFactor(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The Poisson ratio is read as a double, starting from zero.
        /// </summary>
        public virtual void GetAIStrainGagePoissonRatio(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIStrainGagePoissonRatio(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIStrainGagePoissonRatio(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIStrainGagePoissonRatio(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIStrainGagePoissonRatio(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIStrainGagePoissonRatio(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The bridge configuration comes back as a StrainGageBridgeType1 enum.
        /// </summary>
        public virtual void GetAIStrainGageCfg(string channel, out StrainGageBridgeType1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIStrainGageCfg(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIStrainGageCfg(string channel, StrainGageBridgeType1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIStrainGageCfg(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIStrainGageCfg(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIStrainGageCfg(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The rosette properties follow: the rosette type enum, the gage orientation as a double,
        /// a string of strain channels and the rosette measurement type.
        /// </summary>
        public virtual void GetAIRosetteStrainGageRosetteType(string channel, out StrainGageRosetteType data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIRosetteStrainGageRosetteType(handle, byteArray0, ref data), logger);
        }
       
        /// <summary>
        /// The orientation is a plain double, read and written with no unit handling on the managed
        /// side.
        /// </summary>
        public virtual void GetAIRosetteStrainGageOrientation(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIRosetteStrainGageOrientation(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIRosetteStrainGageOrientation(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIRosetteStrainGageOrientation(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIRosetteStrainGageOrientation(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIRosetteStrainGageOrientation(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The third copy of the size-query loop, here returning the rosette's strain channels as
        /// one string.
        /// </summary>
        public virtual void GetAIRosetteStrainGageStrainChans(string channel, out string data)
        {
            Int32 int0;
            Int32 int1;
            Utf8.Builder builder0;
            byte[] byteArray0 = Utf8.ConvertString(channel);
            int1 = 0;
            while (true)
            {
                builder0 = new Utf8.Builder(int1);
                // As in the other two loops, only one of the two special status values or a first
                // positive reply leads to another native call. Any other outcome leaves the loop
                // after this call.
                int0 = Native.DAQmxGetAIRosetteStrainGageStrainChans(handle, byteArray0, builder0.Bytes, (UInt32)int1);
                if (int0 != -200234 && int0 != 200026)
                {
                    if (0 >= int0 || int1 != 0)
                    {
                        break;
                    }
                    int1 = int0;
                }
                else
                {
                    int1 = 0;
                }
            }
            data = builder0.ToString();
            DaqException.ThrowOnError(int0, logger);
        }
       
        /// <summary>
        /// The rosette measurement type is a StrainGageRosetteMeasurementType enum with get, set
        /// and reset.
        /// </summary>
        public virtual void GetAIRosetteStrainGageRosetteMeasType(string channel, out StrainGageRosetteMeasurementType data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIRosetteStrainGageRosetteMeasType(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIRosetteStrainGageRosetteMeasType(string channel, StrainGageRosetteMeasurementType data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIRosetteStrainGageRosetteMeasType(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIRosetteStrainGageRosetteMeasType(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIRosetteStrainGageRosetteMeasType(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Resistance units use the ResistanceUnits1 enum.
        /// </summary>
        public virtual void GetAIResistanceUnits(string channel, out ResistanceUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIResistanceUnits(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIResistanceUnits(string channel, ResistanceUnits1 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIResistanceUnits(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIResistanceUnits(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIResistanceUnits(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// The frequency methods follow: the units enum, then the threshold voltage and the
        /// hysteresis as doubles.
        /// </summary>
        public virtual void GetAIFreqUnits(string channel, out FrequencyUnits data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIFreqUnits(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIFreqUnits(string channel, FrequencyUnits data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFreqUnits(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIFreqUnits(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFreqUnits(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Reads the frequency threshold voltage for the channel.
        /// </summary>
        public virtual void GetAIFreqThreshVoltage(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIFreqThreshVoltage(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIFreqThreshVoltage(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFreqThreshVoltage(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIFreqThreshVoltage(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFreqThreshVoltage(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Hysteresis is read as a double, separate from the threshold above, so the two are read
        /// and set by separate calls.
        /// </summary>
        public virtual void GetAIFreqHyst(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIFreqHyst(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAIFreqHyst(string channel, double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFreqHyst(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAIFreqHyst(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFreqHyst(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// LVDT units are typed as LengthUnits2 and follow the usual get, set and reset pattern.
        /// </summary>
        public virtual void GetAILVDTUnits(string channel, out LengthUnits2 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAILVDTUnits(handle, byteArray0, ref data), logger);
        }
       
        public virtual void SetAILVDTUnits(string channel, LengthUnits2 data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAILVDTUnits(handle, byteArray0, data), logger);
        }
       
        public virtual void ResetAILVDTUnits(string channel)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILVDTUnits(handle, byteArray0), logger);
        }
       
        /// <summary>
        /// Reads the LVDT sensitivity as a double, starting from zero and filled by the native
        /// getter.
        /// </summary>
        public virtual void GetAILVDTSensitivity(string channel, out double data)
        {
            byte[] byteArray0 = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAILVDTSensitivity(handle, byteArray0, ref data), logger);
        }
        #endregion
    }
}
