// Stand-in for the data-logging program's core (D21): the channel-specification types the DAQmx provider (371) names,
// written from its calls only.
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    /// <summary>
    /// Gives the details text of a channel-specification element and the properties whose change makes it stale.
    /// </summary>
    public interface IDetailsProvider
    {
        string GetDetails(Element model);

        IReadOnlyCollection<string> GetPropertiesAffectingDetails(Element model);
    }

    /// <summary>
    /// The details of a calibration mode; the details may be shown in italics (a calibration not yet applied).
    /// </summary>
    public interface ICalibrationModeDetailsProvider : IDetailsProvider
    {
        bool ShouldItalicizeDetails(Element model);
    }

    /// <summary>
    /// The result of one calibration of a channel: what was calibrated, the value's label, the value with its unit and when.
    /// </summary>
    public class CalibrationDetails
    {
        public CalibrationDetails(string calibrationName, string valueLabel, double value, DateTime timestamp)
            : this(calibrationName, valueLabel, value, string.Empty, timestamp)
        {
        }

        public CalibrationDetails(string calibrationName, string valueLabel, double value, string unit, DateTime timestamp)
        {
            CalibrationName = calibrationName;
            ValueLabel = valueLabel;
            Value = value;
            Unit = unit ?? string.Empty;
            Timestamp = timestamp;
        }

        public string CalibrationName { get; }

        public string ValueLabel { get; }

        public double Value { get; }

        public string Unit { get; }

        public DateTime Timestamp { get; }
    }

    /// <summary>
    /// The channel-specification document (the host's document that holds the hardware and its channels); batch rules
    /// of the providers are exported for it.
    /// </summary>
    public abstract class ChannelSpecificationDefinition : Definition
    {
    }
}
