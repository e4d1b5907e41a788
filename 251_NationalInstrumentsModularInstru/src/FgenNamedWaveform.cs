using System;
using NationalInstruments.ModularInstruments.DrateMex.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>
    /// Represents a series of methods that allocate, write, position and delete
    /// named waveforms for the specified NI-FGEN session.
    /// </summary>
    /// <remarks>
    /// The named waveform methods let you work with multiple waveforms at the same time.
    /// Each waveform is identified by a name.
    /// You can use multiple names simultaneously.
    /// For example, a square wave called MyWfmData, then a sine wave called MyWfmData2,
    /// then a triangle wave called MyWfmData3.
    /// You can use the named waveform methods if you do not want to type a different string for every waveform name.
    /// You can write a value array for a waveform and create a channel for it.
    /// Afterward, you can fill the area  with the data specified in the array.
    /// You can also either free the memory from a waveform or change the size of its area in memory.
    /// Finally, you can also check how much memory the waveform uses.
    /// </remarks>
    public sealed class FgenNamedWaveform : FgenSubObject
    {
        internal FgenNamedWaveform(DrateMex session)
            : base(session)
        {
        }
        
        /// <summary>
        /// Allocates additional onboard memory to be used by the data transfer methods.
        /// </summary>
        /// <remarks>
        /// The allocation is in addition to the memory allocation in
        /// <see cref="FgenStreaming.AllocateNamedWaveformForStreaming(string,string,int)" />.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="waveformName">
        /// Name of the waveform to be written.<br />Default value: "*RST"<br />
        /// </param>
        /// <param name="numberOfSamples">
        /// Specifies the number of samples in the named waveform. The value must be greater than or equal to 2 for arbitrary waveforms or greater than or equal to 4 for arbitrary sequences. Each sample must be set at sizeof(NIComplexI16) or 4 bytes.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        /// <seealso cref="FgenStreaming.AllocateNamedWaveformForStreaming(string,string,int)"/>
        public void Allocate(string channelName, string waveformName, int numberOfSamples)
        {
            // Only the waveform name is checked here, so a null name fails with
            // ArgumentNullException before the session lock is taken. The channel name is passed
            // on as given, whether null or empty.
            if (waveformName == null)
                throw ExceptionBuilderBase.ArgumentNull("waveformName");
            // Taking the session lock around the driver call keeps this allocation from
            // interleaving with any other call on the same session. The lock is released by the
            // using block even if the driver call throws.
            using (Session.Utility.Lock())
            {
                // The sample count goes to the driver unchanged. No lower bound and no zero or
                // negative check is made here, so the limits in the parameter docs are left to the
                // driver.
                Session.Impl.AllocateNamedWaveform(channelName, waveformName, numberOfSamples);
            }
        }
        
        /// <summary>
        /// Removes a previously created named waveform from memory.
        /// </summary>
        /// <remarks>
        /// Named waveforms created with <see cref="FgenStreaming.AllocateNamedWaveformForStreaming(string,string,int)" /> are temporary buffers and are freed after streaming has been stopped. Calling this function to free the named waveforms will cause them to be allocated again.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="waveformName">
        /// Name of the waveform to be written.<br />Default value: "*RST"<br />
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        /// <seealso cref="FgenStreaming.AllocateNamedWaveformForStreaming(string,string,int)"/>
        public void Delete(string channelName, string waveformName)
        {
            // Null is rejected before locking, the same as in Allocate. A deleted name can be
            // reused by a later Allocate call.
            if (waveformName == null)
                throw ExceptionBuilderBase.ArgumentNull("waveformName");
            // Delete holds the same session lock as Write and Allocate. A delete therefore cannot
            // land partway through another thread's write to the same name.
            using (Session.Utility.Lock())
            {
                // The channel name is not validated here, and any error for an unknown waveform
                // name comes only from the driver.
                Session.Impl.DeleteNamedWaveform(channelName, waveformName);
            }
        }
        
        /// <summary>
        /// Changes the write position in the waveform.
        /// </summary>
        /// <remarks>
        /// The next call to <see cref="FgenNamedWaveform.Write(string,string,double[])" /> writes the new waveform data starting from the specified place.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="waveformName">
        /// Name of the waveform to be written.<br />Default value: "*RST"<br />
        /// </param>
        /// <param name="relativeTo">
        /// Specifies the position of the write position.  <br />Defined Values:
        /// <list type="bullet"><item><see cref="NationalInstruments.ModularInstruments.DrateMex.WaveformWritePosition.Start" />: Set the write position to the start of the
        /// waveform.</item><item><see cref="NationalInstruments.ModularInstruments.DrateMex.WaveformWritePosition.StartOrAppend" />: Set the write position to the first
        /// location in the waveform where new data can be appended. </item><item><see cref="NationalInstruments.ModularInstruments.DrateMex.WaveformWritePosition.CurrentPosition" />
        /// : Set the write position to the current write position.</item><item><see cref="NationalInstruments.ModularInstruments.DrateMex.WaveformWritePosition.EndOrAppend" />: Set
        /// the write position to the first location in the waveform where new data can be
        /// appended.        </item>
        /// </list>
        /// </param>
        /// <param name="offset">
        /// Specifies the offset from RelativeTo.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        public void SetNextWritePosition(string channelName, string waveformName, WaveformWritePosition relativeTo, int offset)
        {
            // Null is rejected before locking. The offset is not range-checked here, so a negative
            // or out-of-range offset reaches the driver as is.
            if (waveformName == null)
                throw ExceptionBuilderBase.ArgumentNull("waveformName");
            // Setting the position and the later Write are two separate lock scopes. Another
            // thread can move the position between them unless the caller serializes both calls.
            using (Session.Utility.Lock())
            {
                // The enum is passed to the driver as its int value. The WaveformWritePosition
                // members must therefore keep the numbers the driver expects, and reordering or
                // renumbering them changes behavior.
                Session.Impl.SetNamedWaveformNextWritePosition(channelName, waveformName, (int)relativeTo, offset);
            }
        }
        
        /// <overloads>This method has several overloads.</overloads>
        /// <summary>
        /// Writes an array of arbitrary waveform data to the specified waveform buffer.
        /// </summary>
        /// <remarks>
        /// For NI 5421/5441, normalized range is -2047 to 2047.
        /// 
        /// For NI 5422/5442, normalized range is -32767 to +32767.
        /// 
        /// To create an arbitrary waveform, you must load the points that make up the waveform
        /// in the waveform memory.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="waveformName">
        /// Name of the waveform to be written.<br />Default value: "*RST"<br />
        /// </param>
        /// <param name="waveform">
        /// The waveform that you want to write.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        public void Write(string channelName, string waveformName, double[] waveform)
        {
            // Both the name and the data array are checked before the lock is taken. An empty
            // array passes this check and goes to the driver.
            if (waveformName == null)
                throw ExceptionBuilderBase.ArgumentNull("waveformName");
            // Only null is rejected. The sample values are not scaled or range-checked here.
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            // Holding the lock for the whole transfer blocks other calls on the session while a
            // large array is written.
            using (Session.Utility.Lock())
            {
                // This overload resolves to the double[] form of WriteNamedWaveform. Which
                // overload runs depends only on the static array type.
                Session.Impl.WriteNamedWaveform(channelName, waveformName, waveform);
            }
        }
        
        /// <summary>
        /// Writes a waveform to memory as unscaled 16-bit integer values.
        /// </summary>
        /// <remarks>
        /// This method generates a waveform as 16-bit or 32-bit integer values.   In this format,
        /// the full resolution of the generator is utilized. For 12-bit devices,
        /// the values range from -2048 to 2047, and for 16-bit devices, values range from -32768 to 32767.
        /// This is faster then loading a waveform as scaled values, because the type is preserved and no
        /// conversion is needed within the driver.
        /// This format is also useful when saving and restoring waveforms from disk, because they are
        /// stored in their native format.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="waveformName">
        /// Name of the waveform to be written.<br />Default value: "*RST"<br />
        /// </param>
        /// <param name="waveform">
        /// The waveform that you want to write.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        public void Write(string channelName, string waveformName, short[] waveform)
        {
            // This has the same null checks as the double overload. The name is checked before the
            // data array, so when both are null the exception names waveformName.
            if (waveformName == null)
                throw ExceptionBuilderBase.ArgumentNull("waveformName");
            // The short values are passed as raw integers, with no scaling or clipping in this
            // method.
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            // Taking the lock only after validation means a bad argument never acquires the
            // session lock.
            using (Session.Utility.Lock())
            {
                // This call resolves to the short[] overload, so the data reaches the driver as
                // integers rather than being converted to double here.
                Session.Impl.WriteNamedWaveform(channelName, waveformName, waveform);
            }
        }
        
        /// <summary>
        /// Writes an array of scaled complex waveform data to the specified waveform buffer.
        /// </summary>
        /// <remarks>
        /// For NI 5451, normalized range is -8191 to + 8191 for real and imaginary components.
        /// 
        /// For NI 5431 non-MTP mode, normalized range is -8191 to 8191 for real and imaginary components.
        /// 
        /// For NI 5431 MTP mode, normalized range is -32767 to 32767 for real and imaginary components.
        /// 
        /// For NI 5450, normalized range is -1 to 1 for real and imaginary components.
        /// 
        /// To create an arbitrary waveform, you must load the points that make up the waveform in the waveform memory.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="waveformName">
        /// Name of the waveform to be written.<br />Default value: "*RST"<br />
        /// </param>
        /// <param name="waveform">
        /// The waveform that you want to write.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        public void Write(string channelName, string waveformName, NationalInstruments.ComplexDouble[] waveform)
        {
            // Null checks run before the lock, matching the other Write overloads.
            if (waveformName == null)
                throw ExceptionBuilderBase.ArgumentNull("waveformName");
            // An empty ComplexDouble array is not rejected here.
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            // The same session lock as every other call on this session is held for the full
            // transfer.
            using (Session.Utility.Lock())
            {
                // This call resolves to the ComplexDouble[] overload. The real and imaginary parts
                // go to the driver together and unchanged.
                Session.Impl.WriteNamedWaveform(channelName, waveformName, waveform);
            }
        }
        
        /// <summary>
        /// Writes a waveform to memory as unscaled complex 16-bit integer values.
        /// </summary>
        /// <remarks>
        /// This method generates a waveform as 16-bit or 32-bit integer values.   In this format,
        /// the full resolution of the generator is utilized. For 12-bit devices,
        /// the values range from -2048 to 2047, and for 16-bit devices, values range from -32768 to 32767.
        /// This is faster then loading a waveform as scaled values, because the type is preserved and no
        /// conversion is needed within the driver.
        /// This format is also useful when saving and restoring waveforms from disk, because they are
        /// stored in their native format.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="waveformName">
        /// Name of the waveform to be written.<br />Default value: "*RST"<br />
        /// </param>
        /// <param name="waveform">
        /// The waveform that you want to write.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        public void Write(string channelName, string waveformName, NationalInstruments.ComplexInt16[] waveform)
        {
            // The null-check order (name, then data) is the same as in the other overloads.
            if (waveformName == null)
                throw ExceptionBuilderBase.ArgumentNull("waveformName");
            // Only null is rejected. The ComplexInt16 values are not range-checked.
            if (waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            // The lock covers just the single driver write.
            using (Session.Utility.Lock())
            {
                // This call resolves to the ComplexInt16[] overload, so the samples stay integer
                // pairs all the way to the driver.
                Session.Impl.WriteNamedWaveform(channelName, waveformName, waveform);
            }
        }
        
        /// <summary>
        /// Writes an array of analog waveform data to the specified waveform buffer.
        /// </summary>
        /// <remarks>
        /// For NI 5421/5441, normalized range is -2047 to 2047.
        /// 
        /// For NI 5422/5442, normalized range is -32767 to 32767.
        /// 
        /// For NI 5451, normalized range is -8191 to 8191 for I and Q.
        /// 
        /// For NI 5431 non-MTP mode, normalized range is -8191 to 8191 for I and Q.
        /// 
        /// For NI 5431 MTP mode, normalized range is -32767 to 32767 for I and Q.
        /// 
        /// For NI 5450, normalized range is -1.0 to 1.0 for I and Q.
        /// 
        /// To create an arbitrary waveform, you must load the points that make up the waveform
        /// in the waveform memory.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="waveformName">
        /// Name of the waveform to be written.<br />Default value: "*RST"<br />
        /// </param>
        /// <param name="waveform">
        /// The waveform that you want to write.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        public void Write<TData>(string channelName, string waveformName, NationalInstruments.AnalogWaveform<TData> waveform)
        {
            // The name is checked first, so a call with both arguments null reports waveformName.
            if (waveformName == null)
                throw ExceptionBuilderBase.ArgumentNull("waveformName");
            // The cast to object forces a reference null test. That keeps the check working even
            // if AnalogWaveform defines its own == operator.
            if ((object)waveform == null)
                throw ExceptionBuilderBase.ArgumentNull("waveform");
            // The scaled data is fetched inside the lock, so the conversion time also counts
            // toward lock hold time.
            using (Session.Utility.Lock())
            {
                // Only GetScaledData() is written. Timing and any other waveform metadata are not
                // passed to the driver, and the resulting array picks which WriteNamedWaveform
                // overload runs.
                Session.Impl.WriteNamedWaveform(channelName, waveformName, waveform.GetScaledData());
            }
        }
    }
}
