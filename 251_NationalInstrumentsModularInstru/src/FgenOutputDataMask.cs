using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    ///<Summary>Represents a series of methods that configure the analog and digital data masks
    ///and static values for the specified NI-FGEN session.</Summary>
    public sealed class FgenOutputDataMask : FgenSubObject
    {
        /// <summary>
        /// This object holds no state of its own. Each call reads or writes a driver attribute on
        /// the shared session.
        /// </summary>
        internal FgenOutputDataMask(DrateMex session)
            : base(session)
        {
        }
        
        /// <summary>
        /// Gets the analog data mask.
        /// </summary>
        /// <remarks>
        /// The data mask determines which analog or digital bits can be changed (masklisted).
        /// If a data mask bit is set, the corresponding predefined static value is driven.
        /// A non-masklisted analog bit takes the value of the current sample.  A non-masklisted
        /// digital bit takes the value from the previous sample.
        /// 
        /// <para>Masklisting is the ability to mask data from being affected by the
        /// function generator.  A user may specify that one or more of the bits be masklisted;</para>
        /// <para>this means that for the masklisted bit, the output value is the value defined in the
        /// Data Mask register regardless of the waveform.</para>
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <returns> Returns the value representing the current analog data mask.</returns>
        /// <exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        /// </exception>
        /// <seealso cref="FgenOutputDataMask.SetAnalogDataMask(string,int)" />
        public int GetAnalogDataMask(string channelName)
        {
            // Every getter takes the session lock, so a read cannot see a half-applied set from
            // another thread.
            using (Session.Utility.Lock())
            {
                // The channel name is passed through unchecked. Any error for a null or empty name
                // comes from the driver.
                return Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.AnalogDataMask);
            }
        }
        
        /// <summary>
        /// Sets the analog data mask.
        /// </summary>
        /// <remarks>
        /// The data mask determines which analog or digital bits can be changed (masklisted).
        /// If a data mask bit is set, the corresponding predefined static value is driven.
        /// A non-masklisted analog bit takes the value of the current sample.  A non-masklisted
        /// digital bit takes the value from the previous sample.
        /// 
        /// <para>Masklisting is the ability to mask data from being affected by the
        /// function generator.  A user may specify that one or more of the bits be masklisted;</para>
        /// <para>this means that for the masklisted bit, the output value is the value defined in the
        /// Data Mask register regardless of the waveform.</para>
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="analogDataMask">
        /// Value representing new analog data mask.<br />Default value: 0x0000<br />
        /// </param>
        /// <exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        /// </exception>
        /// <seealso cref="FgenOutputDataMask.GetAnalogDataMask(string)" />
        public void SetAnalogDataMask(string channelName, int analogDataMask)
        {
            // A mask set here and its static value set by SetAnalogStaticValue are two separate
            // locked calls. Output can briefly reflect one without the other.
            using (Session.Utility.Lock())
            {
                // The int is written unchanged. Which bits are meaningful depends on the device,
                // and nothing is masked here.
                Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.AnalogDataMask, analogDataMask);
            }
        }
        
        /// <summary>
        /// Gets the analog static value.
        /// </summary>
        /// <remarks>
        /// For a bit that is masklisted by the <see cref="FgenOutputDataMask.SetAnalogDataMask(string,int)" /> method
        /// this value sets the state of the function generator.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <returns> Returns the analog static value.</returns>
        /// <exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        /// </exception>
        /// <seealso cref="FgenOutputDataMask.SetAnalogStaticValue(string,int)" />
        public int GetAnalogStaticValue(string channelName)
        {
            // This reads the same attribute that SetAnalogStaticValue writes, under the same lock.
            using (Session.Utility.Lock())
            {
                // The value is returned as the raw int stored by the driver.
                return Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.AnalogStaticValue);
            }
        }
        
        /// <summary>
        /// Sets the analog static value.
        /// </summary>
        /// <remarks>
        /// For a bit that is masklisted by the <see cref="FgenOutputDataMask.SetAnalogDataMask(string,int)" /> method,
        /// this value sets the state of the function generator.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="analogStaticValue">
        /// Value representing the analog static value.<br />Default value: 0x0000<br />
        /// </param>
        /// <exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        /// </exception>
        /// <seealso cref="FgenOutputDataMask.GetAnalogStaticValue(string)" />
        public void SetAnalogStaticValue(string channelName, int analogStaticValue)
        {
            // The static value matters only for bits that are set in the analog data mask.
            using (Session.Utility.Lock())
            {
                // The value is written unchanged, with no range check here.
                Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.AnalogStaticValue, analogStaticValue);
            }
        }
        
        /// <summary>
        /// Gets the digital data mask.
        /// </summary>
        /// <remarks>
        /// The data mask determines which analog or digital bits can be changed (masklisted).
        /// If a data mask bit is set, the corresponding predefined static value is driven.
        /// A non-masklisted analog bit takes the value of the current sample.  A non-masklisted
        /// digital bit takes the value from the previous sample.
        /// 
        /// <para>Masklisting is the ability to mask data from being affected by the
        /// function generator.  A user may specify that one or more of the bits be masklisted;</para>
        /// <para>this means that for the masklisted bit, the output value is the value defined in the
        /// Data Mask register regardless of the waveform.</para>
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <returns> Returns the value representing the current digital data mask.</returns>
        /// <exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        /// </exception>
        /// <seealso cref="FgenOutputDataMask.SetDigitalDataMask(string,int)" />
        public int GetDigitalDataMask(string channelName)
        {
            // The digital mask is a separate attribute from the analog mask, so setting one does
            // not change the other.
            using (Session.Utility.Lock())
            {
                // This reads the same attribute that SetDigitalDataMask writes.
                return Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.DigitalDataMask);
            }
        }
        
        /// <summary>
        /// Sets the digital data mask.
        /// </summary>
        /// <remarks>
        /// The data mask determines which analog or digital bits can be changed (masklisted).
        /// If a data mask bit is set, the corresponding predefined static value is driven.
        /// A non-masklisted analog bit takes the value of the current sample.  A non-masklisted
        /// digital bit takes the value from the previous sample.
        /// 
        /// <para>Masklisting is the ability to mask data from being affected by the
        /// function generator.  A user may specify that one or more of the bits be masklisted;</para>
        /// <para>this means that for the masklisted bit, the output value is the value defined in the
        /// Data Mask register regardless of the waveform.</para>
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="digitalDataMask">
        /// Value representing new digital data mask.<br />Default value: 0x0000<br />
        /// </param>
        /// <exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        /// </exception>
        /// <seealso cref="FgenOutputDataMask.GetDigitalDataMask(string)" />
        public void SetDigitalDataMask(string channelName, int digitalDataMask)
        {
            // A mask and its static value are set by separate locked calls, so setting both is not
            // atomic.
            using (Session.Utility.Lock())
            {
                // The int is written unchanged.
                Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.DigitalDataMask, digitalDataMask);
            }
        }
        
        /// <summary>
        /// Gets the digital static value.
        /// </summary>
        /// <remarks>
        /// The digital static value sets the state of the digital bit when it is
        /// masklisted with the <b>SetDigitalDataMask</b> method.   When the bit is 0, then
        /// the corresponding digital bit driven out of the instrument's digital connector
        /// is set to 0V.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <returns> Returns the digital static value.</returns>
        /// <exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        /// </exception>
        /// <seealso cref="FgenOutputDataMask.SetDigitalStaticValue(string,int)" />
        /// <seealso cref="FgenOutputDataMask.SetDigitalDataMask(string,int)" />
        public int GetDigitalStaticValue(string channelName)
        {
            // This reads the same attribute that SetDigitalStaticValue writes.
            using (Session.Utility.Lock())
            {
                // The raw int is returned as stored by the driver.
                return Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.DigitalStaticValue);
            }
        }
        
        /// <summary>
        /// Sets the digital static value.
        /// </summary>
        /// <remarks>
        /// The digital static value sets the state of the digital bit when it is
        /// masklisted with the <b>SetDigitalDataMask</b> method.   When the bit is 0, then
        /// the corresponding digital bit driven out of the instrument's digital connector
        /// is set to 0V.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="digitalStaticValue">
        /// Value representing the digital static value.<br />Default value: 0x0000<br />
        /// </param>
        /// <exception cref="IviDriverRuntime.IviDriverInducedException">
        ///     Thrown when operation with instrument driver fails.
        /// </exception>
        /// <seealso cref="FgenOutputDataMask.SetDigitalDataMask(string,int)" />
        /// <seealso cref="FgenOutputDataMask.GetDigitalStaticValue(string)" />
        public void SetDigitalStaticValue(string channelName, int digitalStaticValue)
        {
            // The static value affects only bits that are set in the digital data mask.
            using (Session.Utility.Lock())
            {
                // The value is written unchanged.
                Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.DigitalStaticValue, digitalStaticValue);
            }
        }
    }
}
