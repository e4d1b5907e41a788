using NationalInstruments.CBSCommon;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using MeasurementValueFormatter = NationalInstruments.CBSCommon.MeasurementValueFormatter;
using System;
using System.Globalization;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
	/// <summary>
	/// Creates instances of the interpreted TEDS configuration status.
	/// </summary>
	public static class TedsConfigurationStatusFactory
	{
        /// <summary>
        /// A single shared success instance, created on first use; callers compare its Reason or
        /// Success and never change it.
        /// </summary>
        private static readonly Lazy<TedsConfigurationStatus> _goodStatus = 
            new Lazy<TedsConfigurationStatus>(() => new TedsConfigurationStatus(true, TedsConfigurationStatusReason.None, string.Empty));

        /// <summary>
        /// Returns an instance of <see cref="TedsConfigurationStatus"/> that represents success.
        /// </summary>
        public static TedsConfigurationStatus ForSuccess => _goodStatus.Value;

        /// <summary>
        /// Returns an instance of <see cref="TedsConfigurationStatus"/> such that <see cref="TedsConfigurationStatus.Success"/>
        /// is false and <see cref="TedsConfigurationStatus.Reason"/> is the <see cref="TedsConfigurationStatusReason.NoSensorDetected"/>
        /// enumeration value.
        /// </summary>
        public static TedsConfigurationStatus ForNoSensorDetected()
        {
            // The message is filled in, but the requester never shows it because NoSensorDetected
            // is not reported as an error.
            return new TedsConfigurationStatus(
                false, TedsConfigurationStatusReason.NoSensorDetected, LocalizedStrings.NoTedsSensorDetected);
        }

        /// <summary>
        /// Returns an instance of <see cref="TedsConfigurationStatus"/> such that <see cref="TedsConfigurationStatus.Success"/>
        /// is false and <see cref="TedsConfigurationStatus.Reason"/> is the <see cref="TedsConfigurationStatusReason.FailedToCreateConfigurationStrategy"/>
        /// enumeration value.
        /// </summary>
        public static TedsConfigurationStatus ForUnsupportedTransducerTemplate(TedsTransducerTemplates transducerTemplate)
        {
            // Formatted with the current culture because the message is shown to the user; the
            // template's enum name is inserted.
            string message = string.Format(CultureInfo.CurrentCulture,
                LocalizedStrings.SensorTypeUnsupportedByFlexLoggerError,
                transducerTemplate.ToString());
            return new TedsConfigurationStatus(
                false, TedsConfigurationStatusReason.FailedToCreateConfigurationStrategy, message);
        }

        /// <summary>
        /// Returns an instance of <see cref="TedsConfigurationStatus"/> such that <see cref="TedsConfigurationStatus.Success"/>
        /// is false and <see cref="TedsConfigurationStatus.Reason"/> is the <see cref="TedsConfigurationStatusReason.FailedToCreateConfigurationStrategy"/>
        /// enumeration value.
        /// </summary>
        public static TedsConfigurationStatus ForUnsupportedLegacyTransducerTemplate(TedsTransducerTemplates transducerTemplate)
        {
            // The template argument is not used in the message; every legacy template gets the
            // same text.
            return new TedsConfigurationStatus(
                false, TedsConfigurationStatusReason.FailedToCreateConfigurationStrategy, LocalizedStrings.SensorTypeUnsupportedByFlexLoggerError_Legacy);
        }

        /// <summary>
        /// Returns an instance of <see cref="TedsConfigurationStatus"/> such that <see cref="TedsConfigurationStatus.Success"/>
        /// is false and <see cref="TedsConfigurationStatus.Reason"/> is the <see cref="TedsConfigurationStatusReason.ConfigurationUnsupportedByChannel"/>
        /// enumeration value.
        /// </summary>
        public static TedsConfigurationStatus ForUnsupportedPhysicalMeasurement(PhysicalMeasurement physicalMeasurement)
        {
            // Reason ConfigurationUnsupportedByChannel marks a valid sensor that this channel
            // cannot take, as opposed to a parse failure.
            string message = string.Format(CultureInfo.CurrentCulture,
                LocalizedStrings.PhysicalMeasurementUnsupportedByDeviceChannelError,
                physicalMeasurement.ToString());
            return new TedsConfigurationStatus(
                false, TedsConfigurationStatusReason.ConfigurationUnsupportedByChannel, message);
        }

        /// <summary>
        /// Returns an instance of <see cref="TedsConfigurationStatus"/> such that <see cref="TedsConfigurationStatus.Success"/>
        /// is false and <see cref="TedsConfigurationStatus.Reason"/> is the <see cref="TedsConfigurationStatusReason.ConfigurationUnsupportedByChannel"/>
        /// enumeration value.
        /// </summary>
        public static TedsConfigurationStatus ForUnsupportedSensorClass(SensorClass sensorClass)
        {
            string message = string.Format(CultureInfo.CurrentCulture,
                LocalizedStrings.SensorClassUnsupportedByDeviceChannelError,
                sensorClass.ToString());
            return new TedsConfigurationStatus(
                false, TedsConfigurationStatusReason.ConfigurationUnsupportedByChannel, message);
        }

        /// <summary>
        /// Returns an instance of <see cref="TedsConfigurationStatus"/> such that <see cref="TedsConfigurationStatus.Success"/>
        /// is false and <see cref="TedsConfigurationStatus.Reason"/> is the <see cref="TedsConfigurationStatusReason.ConfigurationStrategyFailedToParseRequiredInformationFromProperties"/>
        /// enumeration value.
        /// </summary>
        public static TedsConfigurationStatus ForTedsPropertyParseError(string tedsPropertyIdentifier)
        {
            // Parse failures share one Reason, so callers tell missing, unexpected and unit errors
            // apart only by the message.
            string message = string.Format(CultureInfo.CurrentCulture,
                LocalizedStrings.TedsPropertyParseError,
                tedsPropertyIdentifier);
            return new TedsConfigurationStatus(
                false, TedsConfigurationStatusReason.ConfigurationStrategyFailedToParseRequiredInformationFromProperties, message);
        }

        /// <summary>
        /// Returns an instance of <see cref="TedsConfigurationStatus"/> such that <see cref="TedsConfigurationStatus.Success"/>
        /// is false and <see cref="TedsConfigurationStatus.Reason"/> is the <see cref="TedsConfigurationStatusReason.ConfigurationStrategyFailedToParseRequiredInformationFromProperties"/>
        /// enumeration value.
        /// </summary>
        public static TedsConfigurationStatus ForUnexpectedTedsPropertyValue(string tedsPropertyIdentifier, string tedsPropertyValue)
        {
            string message = string.Format(CultureInfo.CurrentCulture,
                LocalizedStrings.UnexpectedTedsPropertyValue,
                tedsPropertyIdentifier, tedsPropertyValue);
            return new TedsConfigurationStatus(
                false, TedsConfigurationStatusReason.ConfigurationStrategyFailedToParseRequiredInformationFromProperties, message);
        }

        /// <summary>
        /// Returns an instance of <see cref="TedsConfigurationStatus"/> such that <see cref="TedsConfigurationStatus.Success"/>
        /// is false and <see cref="TedsConfigurationStatus.Reason"/> is the <see cref="TedsConfigurationStatusReason.ConfigurationStrategyFailedToParseRequiredInformationFromProperties"/>
        /// enumeration value.
        /// </summary>
        public static TedsConfigurationStatus ForUnexpectedPhysicalMeasurandUnits(string physicalMeasurandUnits)
        {
            string message = string.Format(CultureInfo.CurrentCulture,
                LocalizedStrings.UnexpectedPhysicalMeasurandUnits,
                physicalMeasurandUnits);
            return new TedsConfigurationStatus(
                false, TedsConfigurationStatusReason.ConfigurationStrategyFailedToParseRequiredInformationFromProperties, message);
        }

        /// <summary>
        /// Returns an instance of <see cref="TedsConfigurationStatus"/> such that <see cref="TedsConfigurationStatus.Success"/>
        /// is false and <see cref="TedsConfigurationStatus.Reason"/> is the <see cref="TedsConfigurationStatusReason.ConfigurationUnsupportedByChannel"/>
        /// enumeration value.
        /// </summary>
        public static TedsConfigurationStatus ForPropertyValueUnsupportedByChannelConfiguration(string channelConfigurationName, object propertyValue)
        {
            // propertyValue is formatted through its ToString under the current culture, so
            // numeric values follow local decimal separators.
            string message = string.Format(CultureInfo.CurrentCulture,
                LocalizedStrings.PropertyValueUnsupportedByDeviceChannelError,
                channelConfigurationName, propertyValue);
            return new TedsConfigurationStatus(
                false, TedsConfigurationStatusReason.ConfigurationUnsupportedByChannel, message);
        }

        /// <summary>
        /// Returns an instance of <see cref="TedsConfigurationStatus"/> such that <see cref="TedsConfigurationStatus.Success"/>
        /// is false and <see cref="TedsConfigurationStatus.Reason"/> is the <see cref="TedsConfigurationStatusReason.ConfigurationUnsupportedByChannel"/>
        /// enumeration value.
        /// </summary>
        public static TedsConfigurationStatus ForPropertyRangeUnsupportedByChannelConfiguration(
            string channelConfigurationName, double propertyRangeMin, double propertyRangeMax, MeasurementValueFormatter.Unit units)
        {
            // The format string takes the name, min, max and unit, in that order.
            string message = string.Format(CultureInfo.CurrentCulture,
                LocalizedStrings.PropertyValueRangeUnsupportedByDeviceChannelError,
                channelConfigurationName, propertyRangeMin, propertyRangeMax, units);
            return new TedsConfigurationStatus(
                false, TedsConfigurationStatusReason.ConfigurationUnsupportedByChannel, message);
        }
    }

    /// <summary>
    /// Represents the interpreted status of TEDS.
    /// </summary>
    public class TedsConfigurationStatus : ConfigurationStatus
    {
        /// <summary>
        /// Gets the unlocalized reason a configuration may fail.
        /// </summary>
        public TedsConfigurationStatusReason Reason { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TedsConfigurationStatus"/> class.
        /// </summary>
        /// <param name="success">Success of the TEDS status.</param>
        /// <param name="reason">The reason represented by this status, if not successful.</param>
        /// <param name="message">The message related to the configuration status.</param>
        public TedsConfigurationStatus(bool success, TedsConfigurationStatusReason reason, string message) : base(success, message)
        {
            // The success flag and message are stored by ConfigurationStatus; Reason only adds the
            // unlocalized cause that callers branch on.
            Reason = reason;
        }
    }
}
