using System;
using Ivi.Driver;
using Ivi.Fgen;
using NationalInstruments.ModularInstruments.DrateMex.Internal;
using NationalInstruments.Restricted;
using NationalInstruments;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    ///<Summary>Represents a series of methods that configure the analog and digital output filters
    ///and flatness correction for the specified NI-FGEN session.</Summary>
    public sealed class FgenOutputFilter : FgenSubObject
    {
        /// <summary>
        /// This object holds no state of its own. All settings live in per-channel driver
        /// attributes.
        /// </summary>
        internal FgenOutputFilter(DrateMex session)
            : base(session)
        {
        }
        
        ///<Summary>Gets whether to enable or disable the analog filter.</Summary>
        ///<Returns>Returns whether to enable or disable the analog filter.</Returns>
        ///<Param name="channelName">Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br /></Param>
        ///<Exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</Exception>
        ///<Seealso Member="FgenOutputFilter.SetAnalogFilterEnabled(string,bool)" />
        public bool GetAnalogFilterEnabled(string channelName)
        {
            using (Session.Utility.Lock())
            {
                // The channel name is passed through unchecked.
                return Session.Impl.GetAttributeBoolean(channelName, FgenPropertyId.AnalogFilterEnabled);
            }
        }
        
        ///<Summary>Sets whether to enable or disable the analog filter.</Summary>
        ///<Param name="channelName">Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br /></Param>
        ///<Param name="enabled">Enable or disable the analog filter.<br />Default value: False.<br /></Param>
        ///<Exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</Exception>
        ///<Seealso Member="FgenOutputFilter.GetAnalogFilterEnabled(string)" />
        public void SetAnalogFilterEnabled(string channelName, bool enabled)
        {
            using (Session.Utility.Lock())
            {
                // This only toggles the filter. Use EnableAnalogFilter to set a correction
                // frequency.
                Session.Impl.SetAttributeBoolean(channelName, FgenPropertyId.AnalogFilterEnabled, enabled);
            }
        }
        
        ///<Summary>Enables the analog filter with the given filter correction frequency.</Summary>
        ///<Param name="channelName">Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br /></Param>
        ///<Param name="filterCorrectionFrequency">The frequency, in Hz, with the best gain flatness.<br />Default value: 1.0e+7<br /></Param>
        ///<Exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</Exception>
        ///<Seealso Member="FgenOutputFilter.SetAnalogFilterEnabled(string,bool)" />
        public void EnableAnalogFilter(string channelName, double filterCorrectionFrequency)
        {
            using (Session.Utility.Lock())
            {
                // Enabling and setting the correction frequency happen in one driver call under
                // one lock. This is unlike calling SetAnalogFilterEnabled and then setting the
                // frequency separately.
                Session.Impl.EnableAnalogFilter(channelName, filterCorrectionFrequency);
            }
        }
        
        ///<Summary>Gets whether to enable or disable the digital filter in the onboard signal processing.</Summary>
        ///<Returns>Returns whether to enable or disable the digital filter in the onboard signal processing.</Returns>
        ///<Param name="channelName">Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br /></Param>
        ///<Exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</Exception>
        ///<Seealso Member="FgenOutputFilter.SetDigitalFilterEnabled(string,bool)" />
        public bool GetDigitalFilterEnabled(string channelName)
        {
            using (Session.Utility.Lock())
            {
                // This reads the attribute that SetDigitalFilterEnabled writes.
                return Session.Impl.GetAttributeBoolean(channelName, FgenPropertyId.DigitalFilterEnabled);
            }
        }
        
        ///<Summary>Sets whether to enable or disable the digital filter in the onboard signal processing.</Summary>
        ///<Param name="channelName">Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br /></Param>
        ///<Param name="enabled">Enables or disables the digital filter.<br />Default value: True<br /></Param>
        ///<Exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</Exception>
        ///<Seealso Member="FgenOutputFilter.GetDigitalFilterEnabled(string)" />
        public void SetDigitalFilterEnabled(string channelName, bool enabled)
        {
            using (Session.Utility.Lock())
            {
                // The value is written unchanged.
                Session.Impl.SetAttributeBoolean(channelName, FgenPropertyId.DigitalFilterEnabled, enabled);
            }
        }
        
        ///<Summary>Gets the interpolation factor used by the onboard digital filter. When interpolation is enabled, this is an integer value.</Summary>
        ///<Returns>Returns the interpolation factor used by the onboard digital filter. When interpolation is enabled, this is an integer value.</Returns>
        ///<Param name="channelName">Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br /></Param>
        ///<Exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</Exception>
        ///<Seealso Member="FgenOutputFilter.SetDigitalFilterInterpolationFactor(string,double)" />
        public double GetDigitalFilterInterpolationFactor(string channelName)
        {
            using (Session.Utility.Lock())
            {
                // The factor is returned as a double even though the summary says it is an integer
                // when interpolation is on.
                return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.DigitalFilterInterpolationFactor);
            }
        }
        
        ///<Summary>Sets the interpolation factor used by the onboard digital filter. When interpolation is enabled, this is an integer value.</Summary>
        ///<Param name="channelName">Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br /></Param>
        ///<Param name="interpolationFactor">Specifies the interpolation factor used by the onboard digital filter.<br />Default value: 1.0<br />
        ///<p><b>Note:</b> The maximum interpolation factor supported by NI 5412 is 2. NI 5412 only accepts multiples of 2 for interpolation factor.</p>
        /// </Param>
        ///<Exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</Exception>
        ///<Seealso Member="FgenOutputFilter.GetDigitalFilterInterpolationFactor(string)" />
        public void SetDigitalFilterInterpolationFactor(string channelName, double interpolationFactor)
        {
            using (Session.Utility.Lock())
            {
                // The factor is passed as a double with no check that it is an integer here.
                // Device limits such as NI 5412 accepting only multiples of 2 are enforced by the
                // driver, not here.
                Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.DigitalFilterInterpolationFactor, interpolationFactor);
            }
        }
        
        ///<Summary>Gets whether the device uses gain flatness correction to correct amplitude roll-off.</Summary>
        ///<Returns>Returns whether the device uses gain flatness correction to correct amplitude roll-off.</Returns>
        ///<Param name="channelName">Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br /></Param>
        ///<Exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</Exception>
        ///<Seealso Member="FgenOutputFilter.SetFlatnessCorrectionEnabled(string,bool)" />
        public bool GetFlatnessCorrectionEnabled(string channelName)
        {
            using (Session.Utility.Lock())
            {
                // This reads the attribute that SetFlatnessCorrectionEnabled writes.
                return Session.Impl.GetAttributeBoolean(channelName, FgenPropertyId.FlatnessCorrectionEnabled);
            }
        }
        
        ///<Summary>Sets whether the device uses gain flatness correction to correct amplitude roll-off.</Summary>
        ///<Param name="channelName">Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br /></Param>
        ///<Param name="enabled">Whether the device uses gain flatness correction to correct amplitude roll-off.<br />Default value: False<br /></Param>
        ///<Exception cref='IviDriverRuntime.IviDriverInducedException'>Thrown when operation with instrument driver fails.</Exception>
        ///<Seealso Member="FgenOutputFilter.GetFlatnessCorrectionEnabled(string)" />
        public void SetFlatnessCorrectionEnabled(string channelName, bool enabled)
        {
            using (Session.Utility.Lock())
            {
                // The value is written unchanged.
                Session.Impl.SetAttributeBoolean(channelName, FgenPropertyId.FlatnessCorrectionEnabled, enabled);
            }
        }
    }
}
