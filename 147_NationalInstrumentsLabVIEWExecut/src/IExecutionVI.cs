using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.ComponentModel;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// Represents a VI on a remote system.
    /// </summary>
    public interface IExecutionVI : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the panel to be displayed
        /// </summary>
        FrameworkElement Panel { get; }

        /// <summary>
        /// Gets whether the <see cref="IExecutionVI">Execution VI</see> is running.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Gets the current exception if it exists, null otherwise.
        /// </summary>
        Exception Exception { get; }

        /// <summary>
        /// This event is raised when the VI has stopped executing.
        /// </summary>
        event EventHandler<ExecutionStoppedEventArgs> ExecutionStopped;

        /// <summary>
        /// Aborts the current <see cref="IExecutionVI">Execution VI</see>
        /// </summary>
        void Abort();

        /// <summary>
        /// This method starts the <see cref="IExecutionVI">Execution VI</see>
        /// </summary>
        /// <param name="editDataContext">
        /// The edit data context which contains the data that is ready to be written
        /// to the controls.
        /// </param>
        void StartRun(IDataContext editDataContext);

        /// <summary>
        /// Gets the data context for this instance
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        IDataContext GetDataContext();

        /// <summary>
        /// An enumeration of the current execution state of the VI.
        /// </summary>
        VIExecutionState VIExecutionState { get; }

        /// <summary>
        /// Add an event handler to recieve notifications when the vi execution state has changed.
        /// </summary>
        event EventHandler<VIExecutionStateChangedEventArg> VIExecutionStateChangedEvent;
    }
}
