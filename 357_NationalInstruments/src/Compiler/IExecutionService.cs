using System.ComponentModel;
using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Create and/or destroy the debug clone executables for a program.
    /// </summary>
    /// <remarks>It is also its function's document lock (<see cref="ILockDocument.IsLocked"/>, raised through PropertyChanged):
    /// the component lock services and the data editors read it from the execution service.</remarks>
    public interface IExecutionService : IEnvoyPermissions, INotifyPropertyChanged, ILockDocument
    {
        #region Methods

        /// <summary>
        /// Create the debug clone executables for this program.
        /// </summary>
        Task DeployAsync(CompileCancellationToken cancellationToken, AsyncTaskPriorityToken priority, ProgressToken progressToken);

        /// <summary>
        /// Starts or restarts an application.
        /// Will throw an InvalidOperationException if called multiple times consecutively
        /// </summary>
        Task BeginRunAsync();

        /// <summary>
        /// Indicates if any messages of the given severity exist in a specific compile specification.
        /// </summary>
        bool HasMessages(MessageSeverity minimumSeverity, CompileSpecification compileSpecification);
        #endregion

        #region Properties

        /// <summary>
        /// If true, disable run top level for this Envoy
        /// </summary>
        bool ShouldDisableRunTopLevel { get; }

        /// <summary>
        /// Gets the <see cref="Envoy"/> associated with this <see cref="IExecutionService"/>.
        /// </summary>
        /// <value>The associated <see cref="Envoy"/>.</value>
        Envoy? AssociatedEnvoy { get; }
        
        /// <summary>
        /// Master executable for service. This property only makes sense if
        /// the executions service is reserved. Getting it on an unreserved
        /// execution service produces undefined behavior (depends on the
        /// implementation of the service).
        /// Global Variables and Reentrant components do not have a MasterExecutable.
        /// </summary>
        ITopLevelExecutable? MasterExecutable { get; }

        #endregion

        /// <summary>
        /// Indicates whether the service is reserved
        /// </summary>
        bool IsReserved { get; }

        /// <summary>
        /// Increments the reservation count.
        /// </summary>
        void IncrementReservedCount();

        /// <summary>
        /// Decrements the reservation count.
        /// </summary>
        void DecrementReservedCount();
        
        /// <summary>
        /// Occurs when an Executable's current simple execution state changes.
        /// </summary>
        event System.EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> ExecutableCurrentSimpleExecutionStateChanged;

        /// <summary>
        /// Occurs when an Executable becomes reserved or unreserved.
        /// </summary>
        event ExecutableReserveUnreserveHandler? ExecutableReservationChanged;
        
        /// <summary>
        /// Occurs when an individual <see cref="IExecutable" /> becomes reserved or unreserved.
        /// </summary>
        event System.EventHandler<ReservedUnreservedEventArgs>? ReservedUnreserved;
    }
}
