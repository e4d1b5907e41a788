using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using ScaleType = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.ScaleType;
using Unit = NationalInstruments.CBSCommon.MeasurementValueFormatter.Unit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.Ceip
{
    /// <summary>
    /// One usage record of a test's configuration: its properties, logged under the record's class name.
    /// </summary>
    internal abstract class DAQmxCeipAggregate : IDAQmxCeipDataLogger
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        protected DAQmxCeipAggregate(string testId)
        {
            _properties["TestId"] = testId;
        }

        protected void Add(string name, object value)
        {
            _properties[name] = value;
        }

        public void LogCeipData()
        {
            CoreEventSource.Log.LogUsage(GetType().Name, _properties);
        }
    }

    /// <summary>The rate of one sample-rate level, the modules that use it (by product name) and their channel count.</summary>
    internal sealed class DAQmxSampleRateConfigurationCeipAggregate : DAQmxCeipAggregate
    {
        public DAQmxSampleRateConfigurationCeipAggregate(string testId, SampleRateLevel sampleRateLevel, double rate, IEnumerable<string> moduleProductNames, int channelCount)
            : base(testId)
        {
            Add(nameof(sampleRateLevel), sampleRateLevel);
            Add(nameof(rate), rate);
            Add(nameof(moduleProductNames), string.Join(",", moduleProductNames));
            Add(nameof(channelCount), channelCount);
        }
    }

    /// <summary>How many input channels measure one physical measurement with one sensor class and scale type.</summary>
    internal sealed class DAQmxInputChannelConfigurationCeipAggregate : DAQmxCeipAggregate
    {
        public DAQmxInputChannelConfigurationCeipAggregate(string testId, PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, ScaleType scaleType, int channelCount)
            : base(testId)
        {
            Add(nameof(physicalMeasurement), physicalMeasurement);
            Add(nameof(sensorClass), sensorClass);
            Add(nameof(scaleType), scaleType);
            Add(nameof(channelCount), channelCount);
        }
    }

    /// <summary>How many output channels generate one physical quantity, with or without a reset value.</summary>
    internal sealed class DAQmxOutputChannelConfigurationCeipAggregate : DAQmxCeipAggregate
    {
        public DAQmxOutputChannelConfigurationCeipAggregate(string testId, PhysicalGeneration physicalGeneration, bool resetValueEnabled, int channelCount)
            : base(testId)
        {
            Add(nameof(physicalGeneration), physicalGeneration);
            Add(nameof(resetValueEnabled), resetValueEnabled);
            Add(nameof(channelCount), channelCount);
        }
    }

    /// <summary>How many input channels of one physical measurement use one physical unit.</summary>
    internal sealed class DAQmxPhysicalUnitsCeipAggregate : DAQmxCeipAggregate
    {
        public DAQmxPhysicalUnitsCeipAggregate(string testId, PhysicalMeasurement physicalMeasurement, Unit units, int channelCount)
            : base(testId)
        {
            Add(nameof(physicalMeasurement), physicalMeasurement);
            Add(nameof(units), units);
            Add(nameof(channelCount), channelCount);
        }
    }
}
