namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask
    {
        #region AIEddyCurrentProxProbe

        #region SensitivityUnits

        /// <summary>
        /// Resets the sensitivity specified in
        /// the channel to the default value.
        /// </summary>
        public void ResetAIEddyCurrentProxProbeSensitivity(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Reset affects only the channel named in the string; other channels in the task are
            // left as they are.
            DaqException.ThrowOnError(Native.DAQmxResetAIEddyCurrentProxProbeSensitivity(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Gets the sensitivity unit specified in
        /// the channel.
        /// </summary>
        public void GetAIEddyCurrentProxProbeSensitivityUnits(string channel, out EddyCurrentProxProbeSensitivityUnits data)
        {
            // Every method here converts the channel name first and passes the result on. The
            // driver's return code goes through DaqException.ThrowOnError with the task's logger.
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // An out parameter must be assigned before it can be passed by ref, so it starts at
            // the enum's default. That value is what remains if the driver does not write it.
            data = default(EddyCurrentProxProbeSensitivityUnits);
            // The native getter writes through the ref argument. Any error code it returns is
            // raised and logged by ThrowOnError.
            DaqException.ThrowOnError(Native.DAQmxGetAIEddyCurrentProxProbeSensitivityUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the sensitivity unit specified in
        /// the channel.
        /// </summary>
        public void SetAIEddyCurrentProxProbeSensitivityUnits(string channel, EddyCurrentProxProbeSensitivityUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // The enum value is passed straight to the driver with no range check here. An
            // unsupported value comes back as an error code from the driver.
            DaqException.ThrowOnError(Native.DAQmxSetAIEddyCurrentProxProbeSensitivityUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the sensitivity unit specified in
        /// the channel to the default value.
        /// </summary>
        public void ResetAIEddyCurrentProxProbeSensitivityUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIEddyCurrentProxProbeSensitivityUnits(handle, utf8Channel), logger);
        }
        #endregion

        #endregion

        #region AISoundPressure

        #region MaxSoundPressureLevel

        /// <summary>
        /// Gets the maximum sound pressure level
        /// specified in the channel.
        /// </summary>
        public void GetAISoundPressureMaxSoundPressureLvl(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Assigned first because the out parameter is passed by ref below. A failed call
            // leaves 0.0 here before the exception is thrown.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAISoundPressureMaxSoundPressureLvl(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the maximum sound pressure level
        /// specified in the channel.
        /// </summary>
        public void SetAISoundPressureMaxSoundPressureLvl(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // The level is passed as given. Any limits on the value are enforced by the driver's
            // return code, not by this method.
            DaqException.ThrowOnError(Native.DAQmxSetAISoundPressureMaxSoundPressureLvl(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the maximum sound pressure level
        /// specified in the channel
        /// to the default value.
        /// </summary>
        public void ResetAISoundPressureMaxSoundPressureLvl(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAISoundPressureMaxSoundPressureLvl(handle, utf8Channel), logger);
        }
        #endregion
        #region SoundPressureUnits

        /// <summary>
        /// Gets the soundpressure unit specified in
        /// the channel.
        /// Specifies in what units to
        /// express the sound pressure measured
        /// in a particular channel.
        /// </summary>
        public void GetAISoundPressureUnits(string channel, out SoundPressureUnits1 data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. The value read is only meaningful together with the
            // channel's sound pressure configuration.
            data = default(SoundPressureUnits1);
            DaqException.ThrowOnError(Native.DAQmxGetAISoundPressureUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the sound pressure unit specified in
        /// the channel.
        /// Specifies in what units to
        /// express the sound pressure measured
        /// in a particular channel.
        /// </summary>
        public void SetAISoundPressureUnits(string channel, SoundPressureUnits1 data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAISoundPressureUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the sound pressure unit specified in
        /// the channel to the default value.
        /// Specifies in what units to
        /// express the sound pressure measured
        /// in a particular channel.
        /// </summary>
        public void ResetAISoundPressureUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAISoundPressureUnits(handle, utf8Channel), logger);
        }
        #endregion
        #region dBRef

        /// <summary>
        /// Gets the reference value specified in
        /// the channel used to convert sound pressure
        /// to dB or dBA.
        /// </summary>
        public void GetAISoundPressuredBRef(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Zero until the driver writes the reference value. The reference is a double with no
            // unit attached here; the driver interprets it.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAISoundPressuredBRef(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the reference value specified in
        /// the channel used to convert sound pressure
        /// to dB or dBA.
        /// </summary>
        public void SetAISoundPressuredBRef(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // The reference only affects dB or dBA results. It is stored per channel, so each
            // channel that reports in decibels needs its own value.
            DaqException.ThrowOnError(Native.DAQmxSetAISoundPressuredBRef(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the reference value specified in
        /// the channel used to convert sound pressure
        /// to dB or dBA to the default value.
        /// </summary>
        public void ResetAISoundPressuredBRef(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAISoundPressuredBRef(handle, utf8Channel), logger);
        }
        #endregion
        #region MicrophoneSensitivity

        /// <summary>
        /// Gets the sensitivity of the microphone
        /// specified in
        /// the channel.
        /// </summary>
        public void GetAIMicrophoneSensitivity(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Microphone sensitivity is read as a bare double. Its unit is not carried by this
            // call.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIMicrophoneSensitivity(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the sensitivity of the microphone
        /// specified in
        /// the channel.
        /// </summary>
        public void SetAIMicrophoneSensitivity(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Changing the sensitivity changes how voltage is scaled to pressure on this channel
            // from then on.
            DaqException.ThrowOnError(Native.DAQmxSetAIMicrophoneSensitivity(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the sensitivity of the microphone
        /// specified in
        /// the channel to the default value.
        /// </summary>
        public void ResetAIMicrophoneSensitivity(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIMicrophoneSensitivity(handle, utf8Channel), logger);
        }
        #endregion

        #endregion

        #region AIAccel

        #region AccelUnits

        /// <summary>
        /// Gets the unit of the acceleration
        /// measured by the accelerometer.
        /// </summary>
        public void GetAIAccelUnits(string channel, out AccelUnits2 data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. The enum read back is the task's unit for this channel.
            data = default(AccelUnits2);
            DaqException.ThrowOnError(Native.DAQmxGetAIAccelUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the acceleration unit of a channel.
        /// Specifies the unit of the acceleration
        /// measured by the accelerometer.
        /// </summary>
        public void SetAIAccelUnits(string channel, AccelUnits2 data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIAccelUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the acceleration unit of a channel to the default value.
        /// Specifies the unit of the acceleration
        /// measured by the accelerometer.
        /// </summary>
        public void ResetAIAccelUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIAccelUnits(handle, utf8Channel), logger);
        }
        #endregion
        #region dBRef

        /// <summary>
        /// Gets the reference value to convert the units
        /// to dB or dBA.
        /// </summary>
        public void GetAIAcceldBRef(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Same decibel reference pattern as the sound pressure channel, but held separately
            // for acceleration channels.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIAcceldBRef(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the reference value to convert the units
        /// to dB or dBA.
        /// </summary>
        public void SetAIAcceldBRef(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIAcceldBRef(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the reference value to convert the units
        /// to dB or dBA to the default value.
        /// </summary>
        public void ResetAIAcceldBRef(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIAcceldBRef(handle, utf8Channel), logger);
        }
        #endregion
        #region Accel4WireDCVoltageSensitivity

        /// <summary>
        /// Gets the sensitivity of the accelerometer.
        /// The value of this property is used along with the Accel 4 Wire DC Voltage Sensitivity Units property
        /// to convert a voltage reading to a corresponding acceleration.
        /// </summary>
        public void GetAIAccel4WireDCVoltageSensitivity(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // This sensitivity and the 4-wire DC sensitivity units are separate properties.
            // Reading one without the other does not give the full scale factor.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIAccel4WireDCVoltageSensitivity(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the sensitivity of the accelerometer.
        /// The value of this property is used along with the Accel 4 Wire DC Voltage Sensitivity Units property
        /// to convert a voltage reading to a corresponding acceleration.
        /// </summary>
        public void SetAIAccel4WireDCVoltageSensitivity(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Setting the value alone keeps the existing units, so the scale factor changes in the
            // units already on the channel.
            DaqException.ThrowOnError(Native.DAQmxSetAIAccel4WireDCVoltageSensitivity(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the accelerometer sensitivity to the
        /// default value.
        /// </summary>
        public void ResetAIAccel4WireDCVoltageSensitivity(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIAccel4WireDCVoltageSensitivity(handle, utf8Channel), logger);
        }
        #endregion
        #region Accel4WireDCVoltageSensitivityUnits

        /// <summary>
        /// Gets the sensitivity units of the accelerometer.
        /// The value of this property is used along with
        /// the Accel 4 Wire DC Voltage Sensitivity property
        /// to convert a voltage reading to a corresponding
        /// acceleration.
        /// </summary>
        public void GetAIAccel4WireDCVoltageSensitivityUnits(string channel, out AccelSensitivityUnits1 data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. This units value pairs with the 4-wire DC voltage
            // sensitivity, not with the plain accelerometer sensitivity.
            data = default(AccelSensitivityUnits1);
            DaqException.ThrowOnError(Native.DAQmxGetAIAccel4WireDCVoltageSensitivityUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the sensitivity units of the accelerometer.
        /// The value of this property is used along with
        /// the Accel 4 Wire DC Voltage Sensitivity property
        /// to convert a voltage reading to a corresponding
        /// acceleration.
        /// </summary>
        public void SetAIAccel4WireDCVoltageSensitivityUnits(string channel, AccelSensitivityUnits1 data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Changing the units without changing the sensitivity reinterprets the stored number
            // in the new units.
            DaqException.ThrowOnError(Native.DAQmxSetAIAccel4WireDCVoltageSensitivityUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the accelerometer sensitivity units to the
        /// default value.
        /// </summary>
        public void ResetAIAccel4WireDCVoltageSensitivityUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIAccel4WireDCVoltageSensitivityUnits(handle, utf8Channel), logger);
        }
        #endregion
        #region AccelSensitivity

        /// <summary>
        /// Gets the sensitivity of the accelerometer.
        /// When you use a charge amplifier module, the value of this property
        /// corresponds to the stimulus (acceleration, for example)
        /// necessary to generate 1.0 volt.
        /// When you use a charge amplifier module configured for IEPE Sensor mode,
        /// the value of this property corresponds
        /// to the stimulus (acceleration, for example)
        /// that the sensor returns when voltage from the
        /// source is 1.0 volts.
        /// </summary>
        public void GetAIAccelSensitivity(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // The value is a double with no unit attached. Its meaning depends on the separate
            // accelerometer sensitivity units setting.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIAccelSensitivity(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the sensitivity of the accelerometer.
        /// When you use a charge amplifier module, the value of this property
        /// corresponds to the stimulus (acceleration, for example)
        /// necessary to generate 1.0 volt.
        /// When you use a charge amplifier module configured for IEPE Sensor mode,
        /// the value of this property corresponds
        /// to the stimulus (acceleration, for example)
        /// that the sensor returns when voltage from the
        /// source is 1.0 volts.
        /// </summary>
        public void SetAIAccelSensitivity(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Sensitivity and its units are written by separate calls. A caller changing both
            // sends each one.
            DaqException.ThrowOnError(Native.DAQmxSetAIAccelSensitivity(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the accelerometer sensitivity
        /// to the default value.
        /// </summary>
        public void ResetAIAccelSensitivity(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIAccelSensitivity(handle, utf8Channel), logger);
        }
        #endregion
        #region AccelSensitivityUnits

        /// <summary>
        /// Gets the sensitivity unit of the accelerometer.
        /// The value of this property is used along with the Accel Sensitivity property to
        /// convert the result of the task from volts to other units.
        /// </summary>
        public void GetAIAccelSensitivityUnits(string channel, out AccelSensitivityUnits1 data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. This unit pairs with the accelerometer sensitivity read
            // above.
            data = default(AccelSensitivityUnits1);
            DaqException.ThrowOnError(Native.DAQmxGetAIAccelSensitivityUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the sensitivity unit of the accelerometer.
        /// The value of this property is used along with the Accel Sensitivity property to
        /// convert the result of the task from volts to other units.
        /// </summary>
        public void SetAIAccelSensitivityUnits(string channel, AccelSensitivityUnits1 data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIAccelSensitivityUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the accelerometer sensitivity unit to the
        /// default value.
        /// </summary>
        public void ResetAIAccelSensitivityUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIAccelSensitivityUnits(handle, utf8Channel), logger);
        }
        #endregion
        #region AccelChargeSensitivity

        /// <summary>
        /// Gets the charge sensitivity of the accelerometer
        /// used in charge mode. For example, if the value of this property
        /// is 1.0 pC/m/s^2, the accelerometer generates 1.0 pC
        /// when the input is 1.0 m/s^2.
        /// </summary>
        public void GetAIAccelChargeSensitivity(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // With 1.0 pC per m/s², a reading of 5 pC corresponds to 5 m/s². Halving the
            // sensitivity to 0.5 doubles that to 10 m/s².
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIAccelChargeSensitivity(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the charge sensitivity of the accelerometer
        /// used in charge mode. For example, if the value of this property
        /// is 1.0 pC/m/s^2, the accelerometer generates 1.0 pC
        /// when the input is 1.0 m/s^2.
        /// </summary>
        public void SetAIAccelChargeSensitivity(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // The charge sensitivity is only used with its own units property, which is set by a
            // separate call.
            DaqException.ThrowOnError(Native.DAQmxSetAIAccelChargeSensitivity(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the charge sensitivity of the accelerometer
        /// used in charge mode to the default value.
        /// </summary>
        public void ResetAIAccelChargeSensitivity(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIAccelChargeSensitivity(handle, utf8Channel), logger);
        }
        #endregion
        #region AccelChargeSensitivityUnits

        /// <summary>
        /// Gets the charge sensitivity unit of the accelerometer
        /// used in charge mode.
        /// </summary>
        public void GetAIAccelChargeSensitivityUnits(string channel, out AccelChargeSensitivityUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. This unit describes the charge sensitivity, not the
            // channel's output units.
            data = default(AccelChargeSensitivityUnits);
            DaqException.ThrowOnError(Native.DAQmxGetAIAccelChargeSensitivityUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the charge sensitivity unit of the accelerometer
        /// used in charge mode.
        /// </summary>
        public void SetAIAccelChargeSensitivityUnits(string channel, AccelChargeSensitivityUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIAccelChargeSensitivityUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the charge sensitivity unit of the accelerometer
        /// used in charge mode to the default value.
        /// </summary>
        public void ResetAIAccelChargeSensitivityUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIAccelChargeSensitivityUnits(handle, utf8Channel), logger);
        }
        #endregion
        
        #endregion

        #region AIVelocity

        #region VelocityUnits

        /// <summary>
        /// Gets the velocity units that NI-DAQmx uses for a Velocity Vibrometer channel.
        /// </summary>
        public void GetAIVelocityUnits(string channel, out VelocityUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. This is the output unit, separate from the sensor's
            // sensitivity units.
            data = default(VelocityUnits);
            DaqException.ThrowOnError(Native.DAQmxGetAIVelocityUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the velocity units that NI-DAQmx uses for a Velocity Vibrometer channel.
        /// </summary>
        public void SetAIVelocityUnits(string channel, VelocityUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIVelocityUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the velocity units for the channel to the default value.
        /// </summary>
        public void ResetAIVelocityUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIVelocityUnits(handle, utf8Channel), logger);
        }
        #endregion
        #region dBRef

        /// <summary>
        /// Gets the reference value that NI-DAQmx uses to convert velocity to dB or dBA.
        /// </summary>
        public void GetAIVelocityIEPESensordBRef(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Reads the velocity channel's own decibel reference, separate from the acceleration
            // and sound pressure ones.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIVelocityIEPESensordBRef(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the reference value that NI-DAQmx uses to convert velocity to dB or dBA.
        /// </summary>
        public void SetAIVelocityIEPESensordBRef(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Only affects results reported in dB or dBA on this channel.
            DaqException.ThrowOnError(Native.DAQmxSetAIVelocityIEPESensordBRef(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the reference value to convert the units to a decibel or adjusted decibel
        /// to the default value.
        /// </summary>
        public void ResetAIVelocityIEPESensordBRef(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIVelocityIEPESensordBRef(handle, utf8Channel), logger);
        }
        #endregion
        #region IEPESensorSensitivity

        /// <summary>
        /// Gets the sensitivity of the velocity sensor,
        /// which is used with the IEPE Sensor
        /// Sensitivity Units setting to convert the measurements
        /// to the units in IEPE Sensor Velocity units.
        /// </summary>
        public void GetAIVelocityIEPESensorSensitivity(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // A bare double. Its unit comes from the IEPE sensor sensitivity units property, read
            // separately.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIVelocityIEPESensorSensitivity(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the sensitivity of the velocity sensor,
        /// which is used with the IEPE Sensor
        /// Sensitivity Units setting to convert the measurements
        /// to the units in IEPE Sensor Velocity units.
        /// </summary>
        public void SetAIVelocityIEPESensorSensitivity(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Scaling uses this value together with the sensitivity units. Changing only one
            // alters the conversion.
            DaqException.ThrowOnError(Native.DAQmxSetAIVelocityIEPESensorSensitivity(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the sensitivity of the velocity sensor to the default value.
        /// </summary>
        public void ResetAIVelocityIEPESensorSensitivity(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIVelocityIEPESensorSensitivity(handle, utf8Channel), logger);
        }
        #endregion
        #region IEPESensorSensitivityUnits

        /// <summary>
        /// Gets the units of the velocity sensor.
        /// This property includes the
        /// units that the velocity device uses.
        /// NI-DAQmx can convert
        /// the acceleration, velocity, or
        /// displacement to another unit, such as
        /// mils per second, as specified by
        /// the Velocity Units property.
        /// </summary>
        public void GetAIVelocityIEPESensorSensitivityUnits(string channel, out VelocityIEPESensorSensitivityUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. These are the sensor's sensitivity units, not the output
            // velocity units.
            data = default(VelocityIEPESensorSensitivityUnits);
            DaqException.ThrowOnError(Native.DAQmxGetAIVelocityIEPESensorSensitivityUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the units of the velocity sensor.
        /// This property includes the
        /// units that the velocity device uses.
        /// NI-DAQmx can convert
        /// the acceleration, velocity, or
        /// displacement to another unit, such as
        /// mils per second, as specified by
        /// the Velocity Units property.
        /// </summary>
        public void SetAIVelocityIEPESensorSensitivityUnits(string channel, VelocityIEPESensorSensitivityUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIVelocityIEPESensorSensitivityUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the units of the velocity sensor to the default value.
        /// </summary>
        public void ResetAIVelocityIEPESensorSensitivityUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIVelocityIEPESensorSensitivityUnits(handle, utf8Channel), logger);
        }
        #endregion

        #endregion

        #region AIForce

        #region ForceUnits

        /// <summary>
        /// Gets the units in which the force value appears.
        /// NI-DAQmx converts measured values to the specified units.
        /// </summary>
        public void GetAIForceUnits(string channel, out ForceUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. Force readings are returned in this unit.
            data = default(ForceUnits);
            DaqException.ThrowOnError(Native.DAQmxGetAIForceUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the units in which the force value appears.
        /// NI-DAQmx converts measured values to the specified units.
        /// </summary>
        public void SetAIForceUnits(string channel, ForceUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIForceUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the unit to use when you request a force measurement
        /// to the default value.
        /// </summary>
        public void ResetAIForceUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIForceUnits(handle, utf8Channel), logger);
        }
        #endregion
        #region ForceIEPESensorSensitivity

        /// <summary>
        /// Gets the sensitivity of the force sensor,
        /// which is used with the IEPE Sensor
        /// Sensitivity Units setting to convert
        /// the measurements to the units in IEPE Sensor Force
        /// Units.
        /// </summary>
        public void GetAIForceIEPESensorSensitivity(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // A bare double. It is paired with the force IEPE sensitivity units for conversion.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIForceIEPESensorSensitivity(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the sensitivity of the force sensor,
        /// which is used with the IEPE Sensor
        /// Sensitivity Units setting to convert
        /// the measurements to the units in IEPE Sensor Force
        /// Units.
        /// </summary>
        public void SetAIForceIEPESensorSensitivity(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // The driver receives the value as given. Its unit is whatever the separate units
            // property holds.
            DaqException.ThrowOnError(Native.DAQmxSetAIForceIEPESensorSensitivity(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the sensitivity of the force sensor
        /// to the default value.
        /// </summary>
        public void ResetAIForceIEPESensorSensitivity(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIForceIEPESensorSensitivity(handle, utf8Channel), logger);
        }
        #endregion
        #region ForceIEPESensorSensitivityUnits

        /// <summary>
        /// Gets the sensitivity unit of the sensitivity value.
        /// This property is used with the IEPE Sensor Sensitivity property.
        /// </summary>
        public void GetAIForceIEPESensorSensitivityUnits(string channel, out ForceIEPESensorSensitivityUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. This describes the sensitivity value, not the force
            // output unit.
            data = default(ForceIEPESensorSensitivityUnits);
            DaqException.ThrowOnError(Native.DAQmxGetAIForceIEPESensorSensitivityUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the sensitivity unit of the sensitivity value.
        /// This property is used with the IEPE Sensor Sensitivity property.
        /// </summary>
        public void SetAIForceIEPESensorSensitivityUnits(string channel, ForceIEPESensorSensitivityUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIForceIEPESensorSensitivityUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the sensitivity unit of the sensitivity
        /// to the default value.
        /// </summary>
        public void ResetAIForceIEPESensorSensitivityUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIForceIEPESensorSensitivityUnits(handle, utf8Channel), logger);
        }
        #endregion

        #endregion

        #region AIPressure

        #region PressureUnits

        /// <summary>
        /// Gets the units in which the pressure value appears.
        /// NI-DAQmx converts measured values to the specified units.
        /// </summary>
        public void GetAIPressureUnits(string channel, out PressureUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. Pressure readings are converted to this unit.
            data = default(PressureUnits);
            DaqException.ThrowOnError(Native.DAQmxGetAIPressureUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the units in which the pressure value appears.
        /// NI-DAQmx converts measured values to the specified units.
        /// </summary>
        public void SetAIPressureUnits(string channel, PressureUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIPressureUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the unit to use when you request pressure
        /// measurements to the default value.
        /// </summary>
        public void ResetAIPressureUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIPressureUnits(handle, utf8Channel), logger);
        }
        #endregion

        #endregion

        #region AITorque

        #region TorqueUnits

        /// <summary>
        /// Gets the units in which the torque value appears.
        /// NI-DAQmx converts measured values to the specified units.
        /// </summary>
        public void GetAITorqueUnits(string channel, out TorqueUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. Torque readings are converted to this unit.
            data = default(TorqueUnits);
            DaqException.ThrowOnError(Native.DAQmxGetAITorqueUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the units in which the torque value appears.
        /// NI-DAQmx converts measured values to the specified units.
        /// </summary>
        public void SetAITorqueUnits(string channel, TorqueUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAITorqueUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the units to use when you request
        /// torque measurements to its default value.
        /// </summary>
        public void ResetAITorqueUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAITorqueUnits(handle, utf8Channel), logger);
        }
        #endregion

        #endregion

        #region AIBridge

        #region BridgeUnits

        /// <summary>
        /// Gets the units to use to return Bridge measurements.
        /// </summary>
        public void GetAIBridgeUnits(string channel, out BridgeUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. The bridge units decide what form measurements come back
            // in.
            data = default(BridgeUnits);
            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the units to use to return Bridge measurements.
        /// </summary>
        public void SetAIBridgeUnits(string channel, BridgeUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the unit to use to return Bridge measurements
        /// to its default value.
        /// </summary>
        public void ResetAIBridgeUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeUnits(handle, utf8Channel), logger);
        }
        #endregion
        #region BridgeElectricalUnits

        /// <summary>
        /// Gets the electrical unit of the sensor.
        /// </summary>
        public void GetAIBridgeElectricalUnits(string channel, out BridgeElectricalUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // The electrical unit applies to the first and second electrical values and the
            // electrical table below.
            data = default(BridgeElectricalUnits);
            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeElectricalUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the electrical unit of the sensor.
        /// </summary>
        public void SetAIBridgeElectricalUnits(string channel, BridgeElectricalUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeElectricalUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the electrical unit of the sensor
        /// to the default value.
        /// </summary>
        public void ResetAIBridgeElectricalUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeElectricalUnits(handle, utf8Channel), logger);
        }
        #endregion
        #region BridgePhysicalUnits

        /// <summary>
        /// Gets the unit to which to convert bridge measurements.
        /// </summary>
        public void GetAIBridgePhysicalUnits(string channel, out BridgePhysicalUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // The physical unit applies to the physical values of the two-point scale and of the
            // table.
            data = default(BridgePhysicalUnits);
            DaqException.ThrowOnError(Native.DAQmxGetAIBridgePhysicalUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the unit to which to convert bridge
        /// measurements.
        /// </summary>
        public void SetAIBridgePhysicalUnits(string channel, BridgePhysicalUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgePhysicalUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the unit to which to convert bridge
        /// measurements to its default value.
        /// </summary>
        public void ResetAIBridgePhysicalUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIBridgePhysicalUnits(handle, utf8Channel), logger);
        }
        #endregion
        #region BridgeScaleType

        /// <summary>
        /// Gets the method to use to scale measurements.
        /// </summary>
        public void GetAIBridgeScaleType(string channel, out ScaleType4 data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // The scale type picks which of the value sets below (two-point, table or polynomial)
            // the channel uses. The others can still be read and written.
            data = default(ScaleType4);
            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeScaleType(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the method to use to scale measurements.
        /// </summary>
        public void SetAIBridgeScaleType(string channel, ScaleType4 data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Setting the scale type does not fill in the values for that scale. They are written
            // by their own calls.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeScaleType(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the method to use to scale measurements
        /// to its default value.
        /// </summary>
        public void ResetAIBridgeScaleType(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeScaleType(handle, utf8Channel), logger);
        }
        #endregion
        #region BridgeTwoPointLinFirstElectricalVal

        /// <summary>
        /// Gets the first electrical value of
        /// the linear scale used in the calculation,
        /// which is in the units you specify with
        /// the Bridge Electrical Units property.
        /// </summary>
        public void GetAIBridgeTwoPointLinFirstElectricalVal(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // With a first point of 0.0 → 0.0 and a second point of 2.0 → 100.0, the slope is 50
            // per electrical unit, so an electrical 1.0 maps to 50.0.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeTwoPointLinFirstElectricalVal(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the first electrical value of
        /// the linear scale used in the calculation,
        /// which is in the units you specify with
        /// the Bridge Electrical Units property.
        /// </summary>
        public void SetAIBridgeTwoPointLinFirstElectricalVal(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // This is one of four separate values. The scale uses all four, so changing one point
            // moves the line through the other.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTwoPointLinFirstElectricalVal(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the first electrical value of the linear
        /// scale to its default value.
        /// </summary>
        public void ResetAIBridgeTwoPointLinFirstElectricalVal(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTwoPointLinFirstElectricalVal(handle, utf8Channel), logger);
        }
        #endregion
        #region BridgeTwoPointLinFirstPhysicalVal

        /// <summary>
        /// Gets the first physical value that corresponds to the electrical value you specify with the Bridge Two Point Lin First Electrical Val property.
        /// For example, if the first electrical value is 0.0 volts per volt,
        /// the first physical value would be the physical value that corresponds
        /// to your first electrical value in volts per volt.
        /// </summary>
        public void GetAIBridgeTwoPointLinFirstPhysicalVal(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Read on its own. A full point needs this value and the first electrical value.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeTwoPointLinFirstPhysicalVal(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the first physical value that corresponds to the electrical value you specify with the Bridge Two Point Lin First Electrical Val property.
        /// For example, if the first electrical value is 0.0 volts per volt,
        /// the first physical value would be the physical value that corresponds
        /// to your first electrical value in volts per volt.
        /// </summary>
        public void SetAIBridgeTwoPointLinFirstPhysicalVal(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Pairs with the first electrical value. Setting only this one shifts where that
            // electrical value maps.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTwoPointLinFirstPhysicalVal(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the first physical value of the linear
        /// scale to its default value.
        /// </summary>
        public void ResetAIBridgeTwoPointLinFirstPhysicalVal(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTwoPointLinFirstPhysicalVal(handle, utf8Channel), logger);
        }
        #endregion
        #region BridgeTwoPointLinSecondElectricalVal

        /// <summary>
        /// Gets the second electrical value of the linear
        /// scale used to convert electrical values to physical values.
        /// </summary>
        public void GetAIBridgeTwoPointLinSecondElectricalVal(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Read on its own, like each of the four two-point values.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeTwoPointLinSecondElectricalVal(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the second electrical value of the linear
        /// scale used to convert electrical values to physical values.
        /// </summary>
        public void SetAIBridgeTwoPointLinSecondElectricalVal(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // In the 0.0/2.0 → 0.0/100.0 example, moving this to 4.0 halves the slope to 25 per
            // electrical unit.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTwoPointLinSecondElectricalVal(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the second electrical value of the linear
        /// scale to its default value.
        /// </summary>
        public void ResetAIBridgeTwoPointLinSecondElectricalVal(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTwoPointLinSecondElectricalVal(handle, utf8Channel), logger);
        }
        #endregion
        #region BridgeTwoPointLinSecondPhysicalVal

        /// <summary>
        /// Gets the second physical value of the linear
        /// scale used to convert electrical values to physical values.
        /// </summary>
        public void GetAIBridgeTwoPointLinSecondPhysicalVal(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            data = default(double);
            // Read on its own. Together with the second electrical value it forms the second
            // point.
            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeTwoPointLinSecondPhysicalVal(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the second physical value of the linear
        /// scale used to convert electrical values to physical values.
        /// </summary>
        public void SetAIBridgeTwoPointLinSecondPhysicalVal(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Pairs with the second electrical value. Changing it alone changes the slope of the
            // scale.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTwoPointLinSecondPhysicalVal(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the second physical value of
        /// the linear scale to its default value.
        /// </summary>
        public void ResetAIBridgeTwoPointLinSecondPhysicalVal(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTwoPointLinSecondPhysicalVal(handle, utf8Channel), logger);
        }
        #endregion
        #region BridgeTableElectricalVals

        /// <summary>
        /// Gets a list of electrical values that corresponds
        /// to the physical values that you specify with
        /// the Physical Values property.
        /// </summary>
        public void GetAIBridgeTableElectricalVals(string channel, out double[] data)
        {
            // The channel name reaches the driver as the byte array from Utf8.ConvertString. The
            // conversion runs before the driver is touched, so the same converted name serves
            // every pass of the loop below.
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Starting at zero makes the first pass a size query. The driver receives an empty
            // array and a length of 0, so it has no room to write any values on that call.
            int requiredArraySize = 0;
            int retVal;
            // In the usual case the loop runs twice: once to learn the element count and once to
            // fill an array of that size. It goes back to a size query only when a call returns
            // -200234.
            do
            {
                // A new array is made on every pass, so data always refers to the array used by
                // the last driver call. After a size query that array is empty.
                data = new double[requiredArraySize];
                // The length passed always equals the array's length. The cast to uint is lossless
                // because requiredArraySize is only ever 0 or a positive value returned by the
                // driver.
                retVal = Native.DAQmxGetAIBridgeTableElectricalVals(handle, utf8Channel, data, (uint)requiredArraySize);
                // A return of -200234 resets the size to zero and repeats the query. A positive
                // return after a query (size still zero) is taken as the element count, and the
                // loop goes round once more. Anything else ends the loop: zero, any other negative
                // code, or a positive return from the filling pass. For example, if the query
                // returns 4, the second pass allocates double[4] and reads into it.
                if (retVal == -200234)
                    requiredArraySize = 0;
                else if (retVal > 0 && requiredArraySize == 0)
                    requiredArraySize = retVal;
                else
                    break;
            } while (true);
            // The check runs after the loop, so it sees the return of the final call and not the
            // count from the query. When the query itself returns zero, the loop ends at once and
            // data is left as an empty array.
            DaqException.ThrowOnError(retVal, logger);

        }

        /// <summary>
        /// Sets the electrical values that correspond
        /// to the table scale.
        /// </summary>
        public void SetAIBridgeTableElectricalVals(string channel, double[] data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // data.Length is evaluated while the arguments are built, so a null array throws
            // NullReferenceException before the driver is called. An empty array is sent with a
            // length of 0.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTableElectricalVals(handle, utf8Channel, data, (uint)data.Length), logger);
        }

        /// <summary>
        /// Resets the electrical values that correspond
        /// to the table scale to the default value.
        /// </summary>
        public void ResetAIBridgeTableElectricalVals(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTableElectricalVals(handle, utf8Channel), logger);
        }
        #endregion
        #region BridgeTablePhysicalVals

        /// <summary>
        /// Gets the physical values that correspond
        /// to the electrical values you specify with
        /// the Table Electrical Vals property.
        /// </summary>
        public void GetAIBridgeTablePhysicalVals(string channel, out double[] data)
        {
            // Same sizing loop as the electrical table read. The physical table is fetched on its
            // own, so reading both tables takes two separate query-then-fill sequences.
            byte[] utf8Channel = Utf8.ConvertString(channel);
            int requiredArraySize = 0;
            int retVal;
            do
            {
                data = new double[requiredArraySize];
                // The length argument must match the array just allocated. On the query pass both
                // are zero.
                retVal = Native.DAQmxGetAIBridgeTablePhysicalVals(handle, utf8Channel, data, (uint)requiredArraySize);
                // -200234 restarts from a size query. A positive return while the size is zero
                // becomes the element count. Every other result leaves the loop with data as last
                // allocated.
                if (retVal == -200234)
                    requiredArraySize = 0;
                else if (retVal > 0 && requiredArraySize == 0)
                    requiredArraySize = retVal;
                else
                    break;
            } while (true);
            // Only the last call's return is checked. A positive count used to size the array is
            // never passed here unless the filling pass also returned it.
            DaqException.ThrowOnError(retVal, logger);

        }

        /// <summary>
        /// Sets the physical values that correspond
        /// to the electrical values you specify with
        /// the Table Electrical Vals property.
        /// </summary>
        public void SetAIBridgeTablePhysicalVals(string channel, double[] data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // The physical table is written by its own call. Replacing both tables takes this call
            // and the electrical one, and each sends its own array length.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTablePhysicalVals(handle, utf8Channel, data, (uint)data.Length), logger);
        }

        /// <summary>
        /// Resets the physical values that correspond
        /// to the electrical values specified with the
        /// Table Electrical Vals property to the default
        /// value.
        /// </summary>
        public void ResetAIBridgeTablePhysicalVals(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTablePhysicalVals(handle, utf8Channel), logger);
        }
        #endregion
        #region BridgePolyForwardCoeff

        /// <summary>
        /// Gets an unordered list of the non-zero forward polynomial coefficients for a custom scale.
        /// NI-DAQmx computes the linear scale using these forward coefficients.
        /// Successive elements are multiplied by increasing powers of x. For example, you can use
        /// the following polynomial to specify a linear scale to return
        /// temperature values: y = 0.0392x + 0.098. In this situation,
        /// you would assign 0.0392 as the value of element 1 of the array
        /// and 0.098 as the value of element 0 of the array.
        /// Refer to the Polynomials to Express Relationships Between Electrical Properties
        /// and Temperature topic for more information about how these forward
        /// polynomial coefficient properties are used.
        /// </summary>
        public void GetAIBridgePolyForwardCoeff(string channel, out double[] data)
        {
            // The coefficients come back through the same two-pass sizing loop as the bridge
            // tables, so the caller gets an array sized exactly to what the driver reported.
            byte[] utf8Channel = Utf8.ConvertString(channel);
            int requiredArraySize = 0;
            int retVal;
            // With y = 0.0392x + 0.098 the array reads {0.098, 0.0392}, index being the power of
            // x. At x = 10 that gives 0.098 + 0.392 = 0.49.
            do
            {
                data = new double[requiredArraySize];
                retVal = Native.DAQmxGetAIBridgePolyForwardCoeff(handle, utf8Channel, data, (uint)requiredArraySize);
                // A restart on -200234 goes back to an empty array and a zero length before asking
                // again. It does not reuse the count from an earlier pass.
                if (retVal == -200234)
                    requiredArraySize = 0;
                else if (retVal > 0 && requiredArraySize == 0)
                    requiredArraySize = retVal;
                else
                    break;
            } while (true);
            // Checked once, after the final pass. If the first query returns zero, data is an
            // empty coefficient array.
            DaqException.ThrowOnError(retVal, logger);

        }

        /// <summary>
        /// Specifies an unordered list of the non-zero forward polynomial coefficients
        /// for a custom scale. NI-DAQmx computes the custom scale using these forward coefficients.
        /// Successive elements are multiplied by increasing powers of x. For example, you can use
        /// the following polynomial to specify a scale for temperature: y = 0.0392x + 0.098. In this
        /// situation, you would assign 0.0392 as the value of element 1 of the array and 0.098 as the
        /// value of element 0 of the array.
        /// Refer to the Polynomials to Express Relationships Between Electrical Properties
        /// and Temperature topic for more information about how these forward
        /// polynomial coefficient properties are used.
        /// </summary>
        public void SetAIBridgePolyForwardCoeff(string channel, double[] data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Coefficients are sent in the order they sit in the array; element 0 is the constant
            // term. A null array fails on data.Length before the driver call.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgePolyForwardCoeff(handle, utf8Channel, data, (uint)data.Length), logger);
        }

        /// <summary>
        /// Resets the forward polynomial coefficients list
        /// to the default value.
        /// Refer to the Polynomials to Express Relationships Between Electrical Properties
        /// and Temperature for more information about how these forward
        /// polynomial coefficient properities are used.
        /// </summary>
        public void ResetAIBridgePolyForwardCoeff(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIBridgePolyForwardCoeff(handle, utf8Channel), logger);
        }
        #endregion
        #region BridgePolyReverseCoeff

        /// <summary>
        /// Gets an unordered list of the non-zero reverse
        /// polynomial coefficients for a custom scale.
        /// NI-DAQmx computes the linear scale using the reverse coefficients.
        /// Successive elements are multiplied by increasing powers of x. For example, you can use
        /// the following polynomial to specify a linear scale to return
        /// temperature values: y = 0.0392x + 0.098. In this situation,
        /// you would assign 0.0392 as the value of element 1 of the array
        /// and 0.098 as the value of element 0 of the array.
        /// Refer to the Polynomials to Express Relationships Between Electrical Properties
        /// and Temperature for more information about how these reverse
        /// polynomial coefficient properities are used.
        /// </summary>
        public void GetAIBridgePolyReverseCoeff(string channel, out double[] data)
        {
            // Reverse coefficients use the same sizing loop as the forward ones. The two lists are
            // read, written and reset independently of each other.
            byte[] utf8Channel = Utf8.ConvertString(channel);
            int requiredArraySize = 0;
            int retVal;
            do
            {
                // Rebuilt on every pass, so an array from an abandoned pass is never returned.
                data = new double[requiredArraySize];
                retVal = Native.DAQmxGetAIBridgePolyReverseCoeff(handle, utf8Channel, data, (uint)requiredArraySize);
                // Same exit rules as the other array reads: -200234 restarts, a first positive
                // return sizes the array, anything else stops.
                if (retVal == -200234)
                    requiredArraySize = 0;
                else if (retVal > 0 && requiredArraySize == 0)
                    requiredArraySize = retVal;
                else
                    break;
            } while (true);
            // The return checked is that of the final driver call only.
            DaqException.ThrowOnError(retVal, logger);

        }

        /// <summary>
        /// Specifies an unordered list of the non-zero reverse
        /// polynomial coefficients
        /// for a custom scale. NI-DAQmx computes the custom scale using these reverse coefficients.
        /// Successive elements are multiplied by increasing powers of x. For example, you can use
        /// the following polynomial to specify a reverse scale for temperature:
        /// y = 0.0392x + 0.098. In this situation, you would assign
        /// 0.0392 as the value of element 1 of the array
        /// and 0.098 as the value of element 0 of the array.
        /// Refer to the Polynomials to Express Relationships Between Electrical Properties
        /// and Temperature for more information about how these reverse
        /// polynomial coefficient properities are used.
        /// </summary>
        public void SetAIBridgePolyReverseCoeff(string channel, double[] data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Same rules as the forward coefficient write: the length is taken from the array, and
            // null fails before the native call.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgePolyReverseCoeff(handle, utf8Channel, data, (uint)data.Length), logger);
        }

        /// <summary>
        /// Resets the reverse polynomial coefficients list
        /// to the default value.
        /// Refer to the Polynomials to Express Relationships Between Electrical Properties
        /// and Temperature for more information about how these reverse
        /// polynomial coefficient properities are used.
        /// </summary>
        public void ResetAIBridgePolyReverseCoeff(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIBridgePolyReverseCoeff(handle, utf8Channel), logger);
        }
        #endregion

        #endregion

        #region AICharge

        #region ChargeUnits

        /// <summary>
        /// Gets the units in which the charge value appears.
        /// NI-DAQmx converts measured values to the specified units.
        /// </summary>
        public void GetAIChargeUnits(string channel, out ChargeUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. Charge readings are converted to this unit.
            data = default(ChargeUnits);
            DaqException.ThrowOnError(Native.DAQmxGetAIChargeUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Specifies the units in which the charge value appears.
        /// NI-DAQmx converts measured values to the specified units.
        /// </summary>
        public void SetAIChargeUnits(string channel, ChargeUnits data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIChargeUnits(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the units for the charge value
        /// to the default value.
        /// </summary>
        public void ResetAIChargeUnits(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChargeUnits(handle, utf8Channel), logger);
        }
        #endregion

        #endregion

        #region AIChan

        #region IsTEDS

        /// <summary>
        /// Indicates whether the current virtual channel is driven by
        /// a TEDS (Template Electronic Datasheet) bitstream.
        /// </summary>
        public void GetAIIsTEDS(string channel, out int data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // The flag is read into an int, not a bool. Callers receive the raw integer the driver
            // wrote, or 0 if it wrote nothing.
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIIsTEDS(handle, utf8Channel, ref data), logger);
        }
        #endregion
        #region TEDSUnits

        /// <summary>
        /// Indicates the units the TEDS physical sensor natively returns.
        /// </summary>
        public void GetAITEDSUnits(string channel, out string data)
        {
            // The TEDS unit string is read with the same query-then-fill pattern, but into a
            // Utf8.Builder instead of a double array.
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Here the size counts bytes for the builder, not characters of the resulting string.
            int requiredArraySize = 0;
            Utf8.Builder builder;
            int retVal;
            do
            {
                // The builder is made with the same requiredArraySize that is passed as the length
                // on the next line, so the length given to the driver matches builder.Bytes.
                builder = new Utf8.Builder(requiredArraySize);
                retVal = Native.DAQmxGetAITEDSUnits(handle, utf8Channel, builder.Bytes, (uint)requiredArraySize);
                // Unlike the double-array reads, 200026 also sends the loop back to a size query,
                // next to -200234. This test comes before the positive-return branch, so 200026 is
                // never taken as a buffer size even though it is positive.
                if (retVal == -200234 || retVal == 200026)
                    requiredArraySize = 0;
                else if (retVal > 0 && requiredArraySize == 0)
                    requiredArraySize = retVal;
                else
                    break;
            } while (true);
            // The string is built before the error check, so data is assigned on every path out of
            // the loop. After a zero-length query it comes from an empty builder.
            data = builder.ToString();
            // Checked last, so data already holds whatever the final pass wrote when this runs.
            DaqException.ThrowOnError(retVal, logger);

        }
        #endregion
        #region Coupling

        /// <summary>
        /// Gets the input coupling for the voltage (ai) channels.
        /// Input coupling for a channel can be either AC or DC.
        /// </summary>
        public void GetAICoupling(string channel, out Coupling1 data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Defaulted for the ref call. The coupling read back applies to the named channel
            // only.
            data = default(Coupling1);
            DaqException.ThrowOnError(Native.DAQmxGetAICoupling(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the input coupling for the voltage (ai) channels.
        /// Input coupling for a channel can be either AC or DC.
        /// </summary>
        public void SetAICoupling(string channel, Coupling1 data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // The coupling enum is passed unchecked. The driver reports any value the channel does
            // not support.
            DaqException.ThrowOnError(Native.DAQmxSetAICoupling(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the input coupling for the voltage (ai) channels to the default value.
        /// Input coupling for a channel can be either AC or DC.
        /// </summary>
        public void ResetAICoupling(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAICoupling(handle, utf8Channel), logger);
        }
        #endregion
        #region Impedance

        /// <summary>
        /// Gets the input impedance of the analog input channels.
        /// This property controls the impedance of input voltage (ai) channels.
        /// </summary>
        public void GetAIImpedance(string channel, out double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Impedance is read as a bare double. Its unit is set by the driver, not by this
            // method.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIImpedance(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Specifies the input impedance of the analog input channels.
        /// This property controls the impedance of input voltage (ai) channels.
        /// </summary>
        public void SetAIImpedance(string channel, double data)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            // Passed as given. The driver decides which impedance values the channel accepts and
            // reports others as errors.
            DaqException.ThrowOnError(Native.DAQmxSetAIImpedance(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Resets the input impedance of the analog input channels
        /// to the default value.
        /// This property controls the impedance of input voltage (ai) channels.
        /// </summary>
        public void ResetAIImpedance(string channel)
        {
            byte[] utf8Channel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIImpedance(handle, utf8Channel), logger);
        }
        #endregion

        #endregion
    }
}
