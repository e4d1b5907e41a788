using NationalInstruments.Core;
using System;
using System.Collections.Generic;

namespace NationalInstruments.UsageDataLogging;

/// <summary>
/// A service class for retaining the source and target of a usage data event.
/// Declare a single instance of this service object anywhere in the view model
/// that is the source for command usage events.
/// </summary>
public class UsageEventSource
{
    /// <summary>
    /// One shared empty dictionary is kept so that AdditionalMetadata never returns null when no
    /// handler was given.
    /// </summary>
    private readonly Dictionary<string, object> _empty = new();
    private readonly Func<IReadOnlyDictionary<string, object>> _getAdditionalMetadata;

    /// <summary>
    /// Constructor for the UsageEventSource service.
    /// </summary>
    /// <param name="source">A top-level panel which identifies the destination of a command event fired in a panel.</param>
    public UsageEventSource(string source)
        : this(source, string.Empty)
    {
    }

    /// <summary>
    /// Constructor for the UsageEventSource service.
    /// </summary>
    /// <param name="source">A top-level panel which identifies the destination of a command event fired in a panel.</param>
    /// <param name="target">The element within the top-level panel that the command is targeted for.</param>
    public UsageEventSource(string source, string target)
        : this(source, target, null)
    {
    }

    /// <summary>
    /// Constructor for the UsageEventSource service.
    /// </summary>
    /// <param name="source">A top-level panel which identifies the destination of a command event fired in a panel.</param>
    /// <param name="getAdditionalMetadata">Handler that will provide additional metadata for events logged using this service instance</param>
    public UsageEventSource(string source, Func<IReadOnlyDictionary<string, object>> getAdditionalMetadata)
        : this(source, string.Empty, getAdditionalMetadata)
    {
    }

    /// <summary>
    /// Constructor for the UsageEventSource service.
    /// </summary>
    /// <param name="source">A top-level panel which identifies the destination of a command event fired in a panel.</param>
    /// <param name="target">The element within the top-level panel that the command is targeted for.</param>
    /// <param name="getAdditionalMetadata">Handler that will provide additional metadata for events logged using this service instance</param>
    public UsageEventSource(string source, string target, Func<IReadOnlyDictionary<string, object>> getAdditionalMetadata)
    {
        // Source and Target are fixed at construction. Only LogEvent and the metadata handler's
        // output can change afterward.
        Source = source;
        Target = target;
        // The handler may be null. It is invoked again on every read of AdditionalMetadata, so its
        // results are never cached.
        _getAdditionalMetadata = getAdditionalMetadata;
    }

    /// <summary>
    ///  Gets a value indicating whether this event source's command and property change events should be logged.
    /// </summary>
    public bool LogEvent { get; set; } = true;

    /// <summary>
    /// The top-level panel that fired a command.
    /// </summary>
    public string Source { get; }

    /// <summary>
    /// The target element for the command that was fired.
    /// </summary>
    public string Target { get; }

    /// <summary>
    /// The additional metadata for this source.
    /// </summary>
    public IReadOnlyDictionary<string, object> AdditionalMetadata => _getAdditionalMetadata?.Invoke() ?? _empty;

    /// <summary>
    /// Attaches a <see cref="UsageEventSource"/> service created for a specific <paramref name="source"/> using the
    /// provided service aggregator.
    /// </summary>
    /// <param name="serviceAggregator">The service aggregator to which the usage event source will be attached.</param>
    /// <param name="source">The top-level panel that fired a command.</param>
    /// <returns>An <see cref="IDisposable"/> which can be used to detach the usage event source service.</returns>
    public static IDisposable AttachUsageEventSource(IServiceAggregator serviceAggregator, string source)
    {
        // Each call creates a new instance with an empty target and no metadata handler.
        var eventSource = new UsageEventSource(source);
        serviceAggregator.AttachService(eventSource);

        // Disposing the returned object removes exactly this instance, even if another source has
        // since been attached to the same aggregator.
        return new DisposeAction(
            () => serviceAggregator.RemoveService(eventSource));
    }
}
