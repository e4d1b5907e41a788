// Stand-in for the data-logging program's core: the engine supervisor's handle on a processing element (the logging
// engine runs the elements; it is absent here, so nothing in this tree implements IProcessingElement: the host hands
// them in) and the processing-element framework's controller and link interfaces, written from the calls of the DAQmx
// and calculated-channel providers (371, 372) only.
using System;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.PefSupervisor;
using NationalInstruments.PefSupervisor.IOPEFEngineMessages;

namespace NationalInstruments.PefSupervisor.IOPEFEngineMessages
{
    /// <summary>
    /// How a synchronization signal joins processing elements.
    /// </summary>
    public enum SignalType
    {
        /// <summary>No synchronization (the kind of the null signal).</summary>
        None,

        /// <summary>The elements share a named signal (a label).</summary>
        LabelName,
    }
}

namespace NationalInstruments.PefSupervisor
{
    /// <summary>
    /// How a string parameter's value is handed to a processing element.
    /// </summary>
    public enum StringParameter
    {
        Default,
        AsString,
        AsJson,
        HtmlUnsafeString,
        Optional,
        ImmutableByInterface,
    }

    /// <summary>
    /// A processing element running in the logging engine, by its engine alias.
    /// </summary>
    public interface IProcessingElement
    {
        string EngineAlias { get; }

        /// <summary>The kind of element, as the configuration sent to the engine names it.</summary>
        string ProcessingElementTypeId { get; }

        Task SetParameterAsync(string name, string value, StringParameter kind, CancellationToken cancellationToken);

        Task SetParameterAsync<T>(string name, T value, CancellationToken cancellationToken);

        Task<string> SendMessageAsync(string message, IntPtr userData, CancellationToken cancellationToken);

        Task ReconfigureAsync(IntPtr userData, CancellationToken cancellationToken);

        Task SubscribeToSynchronizationSignalAsync(ProcessingElementSynchronizationSignal synchronizationSignal, CancellationToken cancellationToken);

        Task UnsubscribeFromSynchronizationSignalAsync(ProcessingElementSynchronizationSignal synchronizationSignal, CancellationToken cancellationToken);
    }

    /// <summary>
    /// A signal that starts the timelines of the processing elements subscribed to it together.
    /// </summary>
    public sealed class ProcessingElementSynchronizationSignal
    {
        /// <summary>No signal: the element is not synchronized with others.</summary>
        public static ProcessingElementSynchronizationSignal NullSynchronizationSignal { get; } = new ProcessingElementSynchronizationSignal(null, SignalType.None);

        public ProcessingElementSynchronizationSignal(string engineAlias, SignalType synchronizationKind)
        {
            EngineAlias = engineAlias;
            SynchronizationKind = synchronizationKind;
        }

        /// <summary>The signal's name in the engine.</summary>
        public string EngineAlias { get; }

        public SignalType SynchronizationKind { get; }
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// A channel of a subsystem, by its full name.
    /// </summary>
    public interface ISubsystemChannel
    {
        string FullName { get; }
    }

    /// <summary>
    /// Where a channel's data enters or leaves a processing element.
    /// </summary>
    public interface ILinkNodeInfo
    {
        IProcessingElement ProcessingElement { get; }

        string Terminal { get; }
    }

    /// <summary>
    /// The controller of one channel of a subsystem, linked to the processing element that carries its data.
    /// </summary>
    public interface IProcessingElementCommonController
    {
        ISubsystemChannel SubsystemInfo { get; }

        string FullName { get; }

        bool Valid { get; set; }

        int StreamIndex { get; set; }

        ILinkNodeInfo LinkNodeInfo { get; }

        void SetLinkNodeInfo(ILinkNodeInfo linkNodeInfo);
    }
}
