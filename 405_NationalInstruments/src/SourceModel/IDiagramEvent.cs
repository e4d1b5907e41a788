using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An event that a model raises on the diagram (a control's value change, a panel's closing, ...), which an event
    /// structure handles.
    /// </summary>
    public interface IDiagramEvent
    {
        /// <summary>Gets how many event cases handle the event.</summary>
        int UsageCount { get; }

        /// <summary>Gets the type the event's data is marshaled as.</summary>
        ValriTor MarshalType { get; }

        /// <summary>Gets a value indicating whether handling the event locks the panel.</summary>
        bool ShouldLockPanel { get; }
    }
}
