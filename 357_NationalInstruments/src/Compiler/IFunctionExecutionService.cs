using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Create and/or destroy the debug clone executables for a program for Types other then
    /// reentrant components.
    /// </summary>
    public interface IFunctionExecutionService : IExecutionService, INotifyPropertyChanged
    {
        /// <summary>
        /// Thread safe wrapper around an access to the collection of 
        /// <see cref="ITopLevelExecutable"/>s in this execution service.
        /// Take care to do your work quickly and release the lock promptly.
        /// If you need the data for longer then the lifespan of your thread,
        /// copy your data into a new collection.
        /// This is primarily for use by sequencer components when they reserve some
        /// executbles but have not locked down the environment by reserving a flattening service.
        /// </summary>
        /// <param name="action"><see cref="ExecutableFunctionAction"/>.</param>
        void ExecutableFunctionsLockedAccessor(ExecutableFunctionAction action);

        /// <summary>
        /// Thread-safe wrapper around an access to the collection of 
        /// <see cref="IDebuggableFunction"/>s in this execution service.
        /// Take care to do your work quickly and release the lock promptly.
        /// If you need the data for longer then the lifespan of your thread,
        /// copy your data into a new collection.
        /// </summary>
        /// <param name="action"><see cref="DebuggableFunctionAction"/>.</param>
        void DebuggableFunctionsLockedAccessor(DebuggableFunctionAction action);

        /// <summary>
        /// Get the Debuggable object for the master function
        /// </summary>
        IDebuggableFunction? MasterDebuggableFunction
        {
            // Null when the service has no master function, so callers must check for null before
            // using it.
            get;
        }

        /// <summary>
        /// Gets the executable of the master function (the <see cref="IExecutionService.MasterExecutable"/> of a function's
        /// execution service); null when there is none. The common model's clone paths and the VI's run panels read it.
        /// </summary>
        ITopLevelExecutable? MasterExecutableFunction { get; }

        /// <summary>
        /// Returns the on-disk resource associated with this execution service.
        /// </summary>
        IDataspace FunctionDataspace { get; }

        /// <summary>
        /// Gets the current panel. Null is a valid value
        /// </summary>
        PlatformVisual? CurrentPanel { get; }

        /// <summary>
        /// Registers a request for an Executable to be created for all clone paths bound for a FrontPanel.
        /// </summary>
        Task RegisterRequestForAllCloneExecutablesToBeCreatedAsync();

        /// <summary>
        /// Unregisters a request for an Executable to be created for all clone paths bound for a FrontPanel.
        /// </summary>
        void UnregisterRequestForAllCloneExecutablesToBeCreated();

        /// <summary>
        /// Gets the <see cref="ITopLevelExecutable"/> associated with the specified <see cref="ClonePath"/>.
        /// </summary>
        /// <value>
        /// The <see cref="ITopLevelExecutable"/> associated with the specified <see cref="ClonePath"/>.
        /// </value>
        ITopLevelExecutable? GetExecutableFromClonePath(ClonePath clonePath);

        /// <summary>
        /// Gets the <see cref="ClonePath"/> associated with the specified <see cref="ITopLevelExecutable"/>.
        /// </summary>
        /// <value>
        /// The <see cref="ClonePath"/> associated with the specified <see cref="ITopLevelExecutable"/>.
        /// </value>
        ClonePath GetClonePathForExecutable(ITopLevelExecutable executable);

        /// <summary>
        /// Retrieves the Executable from a Debuggable.
        /// </summary>
        /// <value>
        /// The <see cref="IDebuggableFunction"/> associated with the specified <see cref="ITopLevelExecutable"/>.
        /// </value>
        IDebuggableFunction? GetDebuggableFromExecutable(ITopLevelExecutable executable);

        /// <summary>
        /// Event raised when the collection of <see cref="ITopLevelExecutable"/> contained in the service is changed.
        /// </summary>
        event NotifyCollectionChangedEventHandler? ExecutableFunctionsCollectionChanged;

        /// <summary>
        /// Event raised when the collection of <see cref="IDebuggableFunction"/> contained in the service is changed.
        /// </summary>
        event NotifyCollectionChangedEventHandler? DebuggableFunctionsCollectionChanged;
    }
}
