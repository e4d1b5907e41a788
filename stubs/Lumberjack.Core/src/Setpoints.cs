// Stand-in for the data-logging program's core (D21): the setpoints an operator's panel writes to an output channel
// (the panel is the host's; it hands the written value to the channel's setpoint target), the source an output
// channel's engine consumer reads, and the sync monitor the host's run-time services hand in (nothing here
// implements it: the engine is absent). Written from the DAQmx (371) and calculated-channel (372) providers' calls only.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Hmi.Core.Services
{
    /// <summary>A value written to or read from a tag.</summary>
    public interface ITagValue
    {
        object Value { get; }
    }

    /// <summary>Makes tag values.</summary>
    public static class TagFactory
    {
        /// <summary>A tag value holding <paramref name="value"/> as it is given (a double stays a boxed double).</summary>
        public static ITagValue CreateTag(object value) => new TagValue(value);

        private sealed class TagValue : ITagValue
        {
            public TagValue(object value)
            {
                Value = value;
            }

            public object Value { get; }
        }
    }

    /// <summary>
    /// What a setpoint writes to: its current value, a request to write it again, and the value written.
    /// </summary>
    public interface ISetpointTarget : INotifyPropertyChanged
    {
        /// <summary>The bound element's current value.</summary>
        ITagValue DefaultValue { get; }

        /// <summary>Set to have the setpoint written again although its value did not change.</summary>
        bool ForceUpdate { get; set; }

        /// <summary>A new value was written to the setpoint.</summary>
        void SetpointUpdated(ITagValue value);
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// Holds the value a setpoint wants and writes it to the model, through the callback it is given, in one transaction.
    /// </summary>
    public class UpdateSetpointValueStrategy
    {
        private readonly Action<double> _updateValue;
        private double _desiredValue;

        public UpdateSetpointValueStrategy(Action<double> updateValue)
        {
            _updateValue = updateValue;
        }

        /// <summary>Records the value to write.</summary>
        public void SetDesiredValue(double value)
        {
            _desiredValue = value;
        }

        /// <summary>Writes the recorded value in a transaction of <paramref name="transactionManager"/> and commits it.</summary>
        public void CommitDesiredValue(ITransactionManager transactionManager)
        {
            using (var transaction = transactionManager.BeginTransaction("Update setpoint value"))
            {
                _updateValue(_desiredValue);
                transaction.Commit();
            }
        }
    }

    /// <summary>The engine signal an output channel writes (its full name) and the source whose values it takes.</summary>
    public class ConsumerSourceConfiguration
    {
        public ConsumerSourceConfiguration(string signal, string source)
        {
            Signal = signal;
            Source = source;
        }

        public string Signal { get; }

        public string Source { get; }
    }
}

namespace NationalInstruments.Lumberjack.Core.Sync
{
    /// <summary>Watches the synchronization of the system's devices while the host runs it.</summary>
    public interface ISyncMonitorService
    {
        /// <summary>Completes when the devices' first synchronization is done.</summary>
        Task InitialSynchronizationCompleteAsync();

        /// <summary>The configured channels changed; what is synchronized changes with them.</summary>
        void OnConfiguredChannelsChanged();
    }
}
