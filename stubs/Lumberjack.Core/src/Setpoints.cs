// Stand-in for the data-logging program's core: the setpoints an operator's panel writes to an output channel
// (the panel is the host's; it hands the written value to the channel's setpoint target), the source an output
// channel's engine consumer reads, and the run-time services the host hands in (the sync monitor, the tag service:
// nothing here implements them, the engine is absent). Written from the DAQmx (371) and calculated-channel (372) providers' calls only.
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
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

    /// <summary>Writes values to the running system's tags (a tag goes by its channel's full name).</summary>
    public interface ITagService
    {
        Task SetTagValueAsync(string fullName, ITagValue value);
    }

    /// <summary>
    /// The services of the running system: what the host exports for it (the sync monitor, the tag service), or null where
    /// nothing does (the logging engine is absent here, so nothing is exported for it).
    /// </summary>
    public sealed class RunTimeServiceProvider
    {
        private readonly ICompositionHost _host;

        public RunTimeServiceProvider(ICompositionHost host)
        {
            _host = host;
        }

        public T GetService<T>() where T : class => _host.GetSharedExportedValueOrDefault<T>();
    }

    /// <summary>The running system's services and setpoints, reached through the host.</summary>
    public static class RunTimeServiceHostExtensions
    {
        public static RunTimeServiceProvider ActiveRunTimeServiceProvider(this ICompositionHost host) => new RunTimeServiceProvider(host);

        /// <summary>The setpoint target of the active system's channel named <paramref name="fullName"/>, or null.</summary>
        public static ISetpointTarget GetSetpointTargetForFullName(this ICompositionHost host, string fullName) =>
            host.ActivePefSystemManager().AllChannels.FirstOrDefault(c => c.FullName == fullName)?.QueryService<ISetpointTarget>().FirstOrDefault();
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
