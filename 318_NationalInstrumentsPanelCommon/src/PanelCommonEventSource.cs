using System;
using System.Diagnostics.Tracing;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon
{
    // Written new (declared in no part): the trace events of the panel common model that its files write
    // (ControlDefinitionHelper: a control replaced from its control definition).

    /// <summary>
    /// The trace events of the panel common model.
    /// </summary>
    [EventSource(Name = EventSourceName)]
    public sealed class PanelCommonEventSource : EventSourceBase
    {
        /// <summary>The name of the event source.</summary>
        public const string EventSourceName = "NI-PanelCommon";

        private static readonly Lazy<PanelCommonEventSource> _log = new Lazy<PanelCommonEventSource>(() => new PanelCommonEventSource());

        private PanelCommonEventSource()
        {
        }

        /// <summary>Gets the event source.</summary>
        public static PanelCommonEventSource Log => _log.Value;

        /// <summary>
        /// Traces a control replaced by the control its control definition creates.
        /// </summary>
        /// <param name="control">The control replaced.</param>
        /// <param name="controlDefinition">The control definition.</param>
        [NonEvent]
        public void ReplaceControlFromControlDefinition(Element control, Element controlDefinition)
        {
            if (IsEnabled())
            {
                ControlReplacedFromControlDefinition(
                    control?.GetType().Name ?? string.Empty,
                    (controlDefinition as Definition)?.ReferencingEnvoy?.Name?.ToString() ?? controlDefinition?.GetType().Name ?? string.Empty);
            }
        }

        [Event(1, Level = EventLevel.Informational, Message = "{0} replaced from control definition {1}")]
        private void ControlReplacedFromControlDefinition(string control, string controlDefinition)
        {
            WriteEvent(1, control, controlDefinition);
        }
    }
}
