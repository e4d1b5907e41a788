using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// IDataContext defines an object which represents the contents between two transactions.
    /// </summary>
    public interface IDataContext
    {
        /// <summary>
        /// Gets the name of this object
        /// </summary>
        string Name { get; }

        /// <summary>
        /// This method raises the DataContextChanged events for all control and indicators
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This cannot be an event, it is a method that gets called by the user interface thread.")]
        void FireDataContextChangedEvents();
    }
}
