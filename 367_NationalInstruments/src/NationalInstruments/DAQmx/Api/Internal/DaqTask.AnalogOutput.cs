namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;
    using System.Security;

    /// <summary>
    /// Represents a C implementation of the <see cref="IDaqTask"/> object that can be used in the
    /// real library.
    /// </summary>
    internal partial class DaqTask : IDaqTask, IDisposable
    {
        /// <summary>
        /// Sets the AOMax property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOMax(string channel, double data)
        {
            // The channel name is passed to the driver as UTF-8 bytes. The name can list several
            // channels, and the driver applies the value to all of them.
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            // Any nonzero status from the driver goes to ThrowOnError together with the logger.
            // Callers get an exception instead of a return code.
            DaqException.ThrowOnError(Native.DAQmxSetAOMax(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOMax property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOMax(string channel)
        {
            // Reset returns the property to the driver's default for the named channels. It takes
            // no value, and a failing status throws.
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOMax(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOMin property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOMin(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            // An out parameter must be assigned before it can be passed by ref to the native call.
            // The 0 stays as the result only if the driver does not write one, and any error
            // status throws before the caller can read it.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOMin(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOMin property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOMin(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOMin(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOMin property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOMin(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOMin(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOCustomScaleName property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOCustomScaleName(string channel, out string data)
        {
            // The loop below first asks the driver for the needed size by passing an empty buffer,
            // then calls again with a buffer of that size. For example, the first call with size 0
            // returns 12, a 12-byte builder is made, and the second call fills it and returns 0 or
            // an error code.
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            int bufferSize = 0;
            int actualSize;
            // Made again on every pass so its byte array always matches the size given to the
            // driver in the same call.
            Utf8.Builder data_ = null;
            do
            {
                data_ = new Utf8.Builder(bufferSize);
                // The size goes to the driver as uint, so it must never be negative. Only 0 or a
                // positive return from the driver is ever stored in it.
                actualSize = Native.DAQmxGetAOCustomScaleName(this.handle, channel_marshaled, data_.Bytes, (uint)bufferSize);
                // On either of these two status codes the size is reset to 0 and the loop starts
                // again from the size query. The loop has no retry limit, so it keeps repeating
                // for as long as the driver returns one of them.
                if (actualSize == -200234 || actualSize == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                else if (actualSize > 0 && bufferSize == 0)
                {
                    bufferSize = actualSize;
                    continue;
                }
                break;
            }
            while (true);
            // The text is copied out before the status is checked. If the status is an error, the
            // exception skips the normal return, so the caller never receives this value.
            data = data_.ToString();
            // Both errors and success end up here. A size query that returns 0 also ends the loop
            // at once, leaving the text built from the empty buffer.
            DaqException.ThrowOnError(actualSize, logger);
        }

        /// <summary>
        /// Sets the AOCustomScaleName property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOCustomScaleName(string channel, string data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            // The new value is also converted to UTF-8 bytes, because the driver takes both
            // strings in the same encoding.
            byte[] data_marshaled = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAOCustomScaleName(this.handle, channel_marshaled, data_marshaled), logger);
        }

        /// <summary>
        /// Resets the AOCustomScaleName property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOCustomScaleName(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOCustomScaleName(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOOutputType property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOOutputType(string channel, out AOOutputChannelType data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            // An enum out parameter also has to be assigned before it is passed by ref. Writing 0
            // sets it to the enum's zero value until the driver writes the real one.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOOutputType(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Gets the AOVoltageUnits property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOVoltageUnits(string channel, out VoltageUnits2 data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOVoltageUnits(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOVoltageUnits property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOVoltageUnits(string channel, VoltageUnits2 data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOVoltageUnits(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOVoltageUnits property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOVoltageUnits(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOVoltageUnits(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOVoltageCurrentLimit property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOVoltageCurrentLimit(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOVoltageCurrentLimit(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOVoltageCurrentLimit property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOVoltageCurrentLimit(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOVoltageCurrentLimit(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOVoltageCurrentLimit property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOVoltageCurrentLimit(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOVoltageCurrentLimit(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOCurrentUnits property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOCurrentUnits(string channel, out CurrentUnits1 data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOCurrentUnits(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOCurrentUnits property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOCurrentUnits(string channel, CurrentUnits1 data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOCurrentUnits(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOCurrentUnits property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOCurrentUnits(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOCurrentUnits(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOFuncGenType property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOFuncGenType(string channel, out FuncGenType data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenType(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOFuncGenType property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOFuncGenType(string channel, FuncGenType data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenType(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOFuncGenType property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOFuncGenType(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenType(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOFuncGenFreq property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOFuncGenFreq(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenFreq(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOFuncGenFreq property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOFuncGenFreq(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenFreq(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOFuncGenFreq property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOFuncGenFreq(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenFreq(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOFuncGenAmplitude property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOFuncGenAmplitude(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenAmplitude(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOFuncGenAmplitude property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOFuncGenAmplitude(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenAmplitude(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOFuncGenAmplitude property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOFuncGenAmplitude(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenAmplitude(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOFuncGenOffset property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOFuncGenOffset(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenOffset(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOFuncGenOffset property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOFuncGenOffset(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenOffset(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOFuncGenOffset property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOFuncGenOffset(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenOffset(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOFuncGenStartPhase property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOFuncGenStartPhase(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenStartPhase(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOFuncGenStartPhase property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOFuncGenStartPhase(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenStartPhase(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOFuncGenStartPhase property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOFuncGenStartPhase(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenStartPhase(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOFuncGenSquareDutyCycle property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOFuncGenSquareDutyCycle(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenSquareDutyCycle(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOFuncGenSquareDutyCycle property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOFuncGenSquareDutyCycle(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenSquareDutyCycle(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOFuncGenSquareDutyCycle property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOFuncGenSquareDutyCycle(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenSquareDutyCycle(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOFuncGenModulationType property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOFuncGenModulationType(string channel, out ModulationType data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenModulationType(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOFuncGenModulationType property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOFuncGenModulationType(string channel, ModulationType data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenModulationType(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOFuncGenModulationType property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOFuncGenModulationType(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenModulationType(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOFuncGenFMDeviation property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOFuncGenFMDeviation(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenFMDeviation(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOFuncGenFMDeviation property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOFuncGenFMDeviation(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenFMDeviation(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOFuncGenFMDeviation property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOFuncGenFMDeviation(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenFMDeviation(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOOutputImpedance property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOOutputImpedance(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOOutputImpedance(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOOutputImpedance property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOOutputImpedance(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOOutputImpedance(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOOutputImpedance property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOOutputImpedance(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOOutputImpedance(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOLoadImpedance property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOLoadImpedance(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOLoadImpedance(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOLoadImpedance property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOLoadImpedance(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOLoadImpedance(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOLoadImpedance property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOLoadImpedance(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOLoadImpedance(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOIdleOutputBehavior property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOIdleOutputBehavior(string channel, out AOIdleOutputBehavior data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOIdleOutputBehavior(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOIdleOutputBehavior property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOIdleOutputBehavior(string channel, AOIdleOutputBehavior data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOIdleOutputBehavior(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOIdleOutputBehavior property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOIdleOutputBehavior(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOIdleOutputBehavior(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOTermCfg property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOTermCfg(string channel, out OutputTermCfg data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOTermCfg(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOTermCfg property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOTermCfg(string channel, OutputTermCfg data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOTermCfg(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOTermCfg property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOTermCfg(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOTermCfg(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOCommonModeOffset property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOCommonModeOffset(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOCommonModeOffset(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOCommonModeOffset property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOCommonModeOffset(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOCommonModeOffset(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOCommonModeOffset property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOCommonModeOffset(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOCommonModeOffset(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOResolutionUnits property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOResolutionUnits(string channel, out ResolutionType1 data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOResolutionUnits(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOResolutionUnits property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOResolutionUnits(string channel, ResolutionType1 data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOResolutionUnits(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOResolutionUnits property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOResolutionUnits(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOResolutionUnits(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOResolution property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOResolution(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOResolution(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Gets the AODACRngHigh property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAODACRngHigh(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACRngHigh(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AODACRngHigh property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAODACRngHigh(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRngHigh(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AODACRngHigh property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAODACRngHigh(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRngHigh(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AODACRngLow property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAODACRngLow(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACRngLow(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AODACRngLow property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAODACRngLow(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRngLow(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AODACRngLow property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAODACRngLow(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRngLow(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AODACRefConnToGnd property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAODACRefConnToGnd(string channel, out int data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            // The property is carried as an int rather than a bool. The native signature takes
            // int, so callers pass and receive the driver's integer form as is.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACRefConnToGnd(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AODACRefConnToGnd property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAODACRefConnToGnd(string channel, int data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefConnToGnd(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AODACRefConnToGnd property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAODACRefConnToGnd(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefConnToGnd(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AODACRefAllowConnToGnd property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAODACRefAllowConnToGnd(string channel, out int data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACRefAllowConnToGnd(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AODACRefAllowConnToGnd property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAODACRefAllowConnToGnd(string channel, int data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            // Takes an int, as the getter returns one, so a value read with the getter can be
            // written back unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefAllowConnToGnd(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AODACRefAllowConnToGnd property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAODACRefAllowConnToGnd(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefAllowConnToGnd(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AODACRefSrc property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAODACRefSrc(string channel, out SourceSelection data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACRefSrc(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AODACRefSrc property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAODACRefSrc(string channel, SourceSelection data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefSrc(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AODACRefSrc property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAODACRefSrc(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefSrc(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AODACRefExtSrc property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAODACRefExtSrc(string channel, out string data)
        {
            // Uses the same two-step size query as GetAOCustomScaleName: first query the length
            // with an empty buffer, then fill a buffer of that size. It has the same restart on
            // the two listed codes, with no retry limit.
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            int bufferSize = 0;
            int actualSize;
            Utf8.Builder data_ = null;
            do
            {
                data_ = new Utf8.Builder(bufferSize);
                actualSize = Native.DAQmxGetAODACRefExtSrc(this.handle, channel_marshaled, data_.Bytes, (uint)bufferSize);
                // These two codes reset the size to 0 and restart from the size query. This
                // repeats for as long as the driver returns them.
                if (actualSize == -200234 || actualSize == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                else if (actualSize > 0 && bufferSize == 0)
                {
                    bufferSize = actualSize;
                    continue;
                }
                break;
            }
            while (true);
            // Assigned before the status check, so on error the exception replaces this result.
            data = data_.ToString();
            DaqException.ThrowOnError(actualSize, logger);
        }

        /// <summary>
        /// Sets the AODACRefExtSrc property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAODACRefExtSrc(string channel, string data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            // The external source name is sent as UTF-8 bytes, like the channel name.
            byte[] data_marshaled = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefExtSrc(this.handle, channel_marshaled, data_marshaled), logger);
        }

        /// <summary>
        /// Resets the AODACRefExtSrc property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAODACRefExtSrc(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefExtSrc(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AODACRefVal property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAODACRefVal(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACRefVal(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AODACRefVal property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAODACRefVal(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefVal(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AODACRefVal property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAODACRefVal(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefVal(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AODACOffsetSrc property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAODACOffsetSrc(string channel, out SourceSelection data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACOffsetSrc(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AODACOffsetSrc property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAODACOffsetSrc(string channel, SourceSelection data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACOffsetSrc(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AODACOffsetSrc property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAODACOffsetSrc(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACOffsetSrc(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AODACOffsetExtSrc property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAODACOffsetExtSrc(string channel, out string data)
        {
            // Uses the same two-step size query as the other string getters: ask for the length
            // with an empty buffer, then fetch into a buffer of that size.
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            int bufferSize = 0;
            int actualSize;
            Utf8.Builder data_ = null;
            do
            {
                data_ = new Utf8.Builder(bufferSize);
                actualSize = Native.DAQmxGetAODACOffsetExtSrc(this.handle, channel_marshaled, data_.Bytes, (uint)bufferSize);
                // These two codes send the loop back to the size query. There is no upper limit on
                // how many times this can happen.
                if (actualSize == -200234 || actualSize == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                else if (actualSize > 0 && bufferSize == 0)
                {
                    bufferSize = actualSize;
                    continue;
                }
                break;
            }
            while (true);
            // Assigned before ThrowOnError, so a failing status still throws after this copy.
            data = data_.ToString();
            DaqException.ThrowOnError(actualSize, logger);
        }

        /// <summary>
        /// Sets the AODACOffsetExtSrc property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAODACOffsetExtSrc(string channel, string data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            // Converted to UTF-8 bytes like the channel name before the call.
            byte[] data_marshaled = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAODACOffsetExtSrc(this.handle, channel_marshaled, data_marshaled), logger);
        }

        /// <summary>
        /// Resets the AODACOffsetExtSrc property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAODACOffsetExtSrc(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACOffsetExtSrc(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AODACOffsetVal property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAODACOffsetVal(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACOffsetVal(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AODACOffsetVal property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAODACOffsetVal(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACOffsetVal(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AODACOffsetVal property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAODACOffsetVal(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACOffsetVal(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOReglitchEnable property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOReglitchEnable(string channel, out int data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOReglitchEnable(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOReglitchEnable property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOReglitchEnable(string channel, int data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOReglitchEnable(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOReglitchEnable property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOReglitchEnable(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOReglitchEnable(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOFilterDelay property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOFilterDelay(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFilterDelay(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOFilterDelay property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOFilterDelay(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFilterDelay(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOFilterDelay property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOFilterDelay(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFilterDelay(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOFilterDelayUnits property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOFilterDelayUnits(string channel, out DigitalWidthUnits4 data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFilterDelayUnits(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOFilterDelayUnits property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOFilterDelayUnits(string channel, DigitalWidthUnits4 data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFilterDelayUnits(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOFilterDelayUnits property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOFilterDelayUnits(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFilterDelayUnits(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOFilterDelayAdjustment property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOFilterDelayAdjustment(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFilterDelayAdjustment(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOFilterDelayAdjustment property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOFilterDelayAdjustment(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFilterDelayAdjustment(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOFilterDelayAdjustment property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOFilterDelayAdjustment(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFilterDelayAdjustment(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOGain property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOGain(string channel, out double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOGain(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOGain property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOGain(string channel, double data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOGain(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOGain property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOGain(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOGain(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOUseOnlyOnBrdMem property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOUseOnlyOnBrdMem(string channel, out int data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOUseOnlyOnBrdMem(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOUseOnlyOnBrdMem property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOUseOnlyOnBrdMem(string channel, int data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOUseOnlyOnBrdMem(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOUseOnlyOnBrdMem property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOUseOnlyOnBrdMem(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOUseOnlyOnBrdMem(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AODataXferMech property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAODataXferMech(string channel, out DataTransferMechanism data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODataXferMech(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AODataXferMech property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAODataXferMech(string channel, DataTransferMechanism data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODataXferMech(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AODataXferMech property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAODataXferMech(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODataXferMech(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AODataXferReqCond property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAODataXferReqCond(string channel, out OutputDataTransferCondition data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODataXferReqCond(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AODataXferReqCond property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAODataXferReqCond(string channel, OutputDataTransferCondition data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODataXferReqCond(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AODataXferReqCond property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAODataXferReqCond(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODataXferReqCond(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOUsbXferReqSize property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOUsbXferReqSize(string channel, out uint data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            // Unsigned, matching the native type, so negative sizes cannot be expressed from the
            // caller's side.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOUsbXferReqSize(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOUsbXferReqSize property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOUsbXferReqSize(string channel, uint data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            // The uint is passed through unchanged. The driver alone decides which sizes it
            // accepts, and reports a rejected one as an error that throws here.
            DaqException.ThrowOnError(Native.DAQmxSetAOUsbXferReqSize(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOUsbXferReqSize property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOUsbXferReqSize(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOUsbXferReqSize(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOUsbXferReqCount property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOUsbXferReqCount(string channel, out uint data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            // Starts at 0 until the driver writes the count. An error status throws before the
            // caller sees the value.
            DaqException.ThrowOnError(Native.DAQmxGetAOUsbXferReqCount(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOUsbXferReqCount property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOUsbXferReqCount(string channel, uint data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOUsbXferReqCount(this.handle, channel_marshaled, data), logger);
        }

        /// <summary>
        /// Resets the AOUsbXferReqCount property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        public virtual void ResetAOUsbXferReqCount(string channel)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOUsbXferReqCount(this.handle, channel_marshaled), logger);
        }

        /// <summary>
        /// Gets the AOMemMapEnable property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// receives the value of this property
        /// </param>
        public virtual void GetAOMemMapEnable(string channel, out int data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            data = 0;
            // An int flag, as with the other enable properties here. Whatever the driver writes is
            // returned as is.
            DaqException.ThrowOnError(Native.DAQmxGetAOMemMapEnable(this.handle, channel_marshaled, ref data), logger);
        }

        /// <summary>
        /// Sets the AOMemMapEnable property.
        /// </summary>
        /// <param name="channel">
        /// Specifies the names of the channels.
        /// </param>
        /// <param name="data">
        /// the value to which to set this property
        /// </param>
        public virtual void SetAOMemMapEnable(string channel, int data)
        {
            byte[] channel_marshaled = Utf8.ConvertString(channel);
            // Only a setter is shown beside the getter for this property, and it follows the same
            // throw-on-error rule.
            DaqException.ThrowOnError(Native.DAQmxSetAOMemMapEnable(this.handle, channel_marshaled, data), logger);
        }
    }
}
