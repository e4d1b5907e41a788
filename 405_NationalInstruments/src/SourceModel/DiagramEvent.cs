using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An event of a diagram element, bound to a behavior in the generated XAML: the type of its data, how often the
    /// diagram uses it, and whether handling it locks the panel.
    /// </summary>
    public class DiagramEvent : Content, IDiagramEvent
    {
        /// <summary>Gets or sets how many event structures of the diagram handle the event.</summary>
        public int UsageCount { get; set; }

        /// <summary>Gets or sets the type of the event's data as it is marshalled to the diagram.</summary>
        public ValriTor MarshalType { get; set; }

        /// <summary>Gets or sets whether the panel is locked while the event is handled.</summary>
        public bool ShouldLockPanel { get; set; }
    }
}
