using System.ComponentModel;
using System.Windows;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.Design
{
    /// <summary>
    /// VI compiler abstraction to run the VI.
    /// </summary>
    public interface IVICompilerService : INotifyPropertyChanged
    {
        /// <summary>
        /// Compiles the VI. The step before running.
        /// </summary>
        void Compile();

        /// <summary>
        /// Executes the compiled code of the VI.
        /// </summary>
        void StartRun();

        /// <summary>
        /// Returns whether there are any issues in the block diagram that would prevent us from 
        /// compiling this VI.
        /// </summary>
        /// <returns>whether there are any issues in the block diagram that would prevent us from 
        /// compiling this VI</returns>
        bool HasSourceErrors();

        /// <summary>
        /// This is a readonly property that callers can use once the _vi is running to get the execution vi.
        /// It returns the execution VI metadata.
        /// </summary>
        /// <returns>The generated execution VI metadata. Returns null if the code generation errors out.</returns>
        IExecutionVI ExecutionVI { get; }

        /// <summary>
        /// This is the data context of the VI when it is running.
        /// </summary>
        IDataContext VIDataContext { get; }

        /// <summary>
        /// Creates a dialog window that has the Panel element as its content and displays the dialog as modeless. 
        /// </summary>
        void ShowRuntimePanelWindow();

        /// <summary>
        /// Gets the root <see cref="FrameworkElement"/> that holds the UI for the VI
        /// </summary>
        FrameworkElement Panel { get; }

        /// <summary>
        /// Number of times the IVICompilerService has run or compiled. 
        /// </summary>
        int CompileCounter { get; }

        /// <summary>
        /// Increments the compile counter.
        /// </summary>
        void IncrementCompileCounter();

        /// <summary>
        /// Method called by the VIEditor when the VI is opened.
        /// This allows us to disable compile when certain compilers fail
        /// to merge the required namespaces
        /// </summary>
        void EditorAttached();

        /// <summary>
        /// When true, locks the model and callers hold until all locks are retracted.
        /// This locks functionality such as dropping objects, copy+paste, and deleting on the diagram and panel
        /// to ensure that when the application's state is loaded, the canvases are not modified by
        /// the user or other actions.
        /// </summary>
        bool LockModel { get; }
    }
}
