using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
   /// <summary>
   /// Mechanism for indicating that the knowledge of whether an IExecutionService is reserved
   /// has changed.
   /// </summary>
   public class ReservedUnreservedEventArgs : EventArgs
   {
      /// <summary>
      /// Indicates whether the service has transitioned to a reserved or unreserved state
      /// </summary>
      /// <value>
      /// true if the Execution Service has become Reserved;
      /// false if the Execution Service has become Unreserved.
      /// </value>
      public bool HasBecomeReserved { get; private set; }
      
      /// <summary>
      /// Initializes an instance of the <see cref="ReservedUnreservedEventArgs"/> class with the Parent Execution Service becoming Reserved/Unreserved
      /// </summary>
      /// <param name="hasBecomeReserved"><see langword="true"/> indicates the Execution Service has become Reserved,
      /// <see langword="false"/> indicates the Execution Service has become Unreserved.</param>
      public ReservedUnreservedEventArgs(bool hasBecomeReserved)
      {
         // Set only here, so the value stays fixed for the life of the event args.
         HasBecomeReserved = hasBecomeReserved;
      }
   }
   
   /// <summary>
   /// EventManager for the <see cref="IExecutionService.ReservedUnreserved"/> event
   /// </summary>
   public class ReservedUnreservedEventManager : WeakEventManagerBase<IExecutionService, ReservedUnreservedEventArgs, ReservedUnreservedEventManager>
   {
      /// <inheritdoc/>
      protected override void AddEventHandler(IExecutionService source, EventHandler<ReservedUnreservedEventArgs> handler)
      {
         // The weak event manager attaches the handler to the source through this method, so every
         // add goes through here.
         source.ReservedUnreserved += handler;
      }

      /// <inheritdoc/>
      protected override void RemoveEventHandler(IExecutionService source, EventHandler<ReservedUnreservedEventArgs> handler)
      {
         // Must undo exactly what AddEventHandler attached.
         source.ReservedUnreserved -= handler;
      }
   }
   
    /// <summary>
    /// Extension helpers for locating execution services, checking messages and starting
    /// deployment.
    /// </summary>
    public static class IExecutionServiceHelper
    {
        /// <summary>
        /// The activity name used for deployment. Anything matching on this text depends on it
        /// staying the same.
        /// </summary>
        public static readonly string DeployActivityName = "NationalInstruments.Compiler.IExecutionService.Deploy";

        /// <summary>
        /// Gets the <see cref="IExecutionService"/> for the given envoy, or
        /// null if the envoy provides no such service
        /// </summary>
        /// <param name="envoy">The envoy</param>
        /// <returns>The <see cref="IExecutionService"/></returns>
        public static IExecutionService GetExecutionService(this Envoy envoy)
        {
            if (envoy == null)
            {
                return null;
            }
            // If the envoy offers several services, only the first one QueryService yields is
            // returned. If it offers none, this returns null.
            return envoy.QueryService<IExecutionService>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the <see cref="IExecutionService"/> for the given file's envoy, or
        /// null if the envoy provides no such service
        /// </summary>
        /// <param name="file">The file</param>
        /// <returns>The <see cref="IExecutionService"/></returns>
        public static IExecutionService GetExecutionService(this SourceFileBase file)
        {
           if (file != null)
           {
              // ReferencingEnvoy may be null; the envoy overload returns null in that case.
              return GetExecutionService(file.ReferencingEnvoy);
           }
           return null;
        }

        /// <summary>
        /// Determines whether the given execution service has at least one message at the error level
        /// </summary>
        /// <param name="executionService">the execution service</param>
        /// <returns>true if there are error messages.</returns>
        public static bool HasErrors(this IExecutionService executionService)
        {
            // executionService must be non-null, because it is dereferenced inside HasMessages.
            return executionService.HasMessages(MessageSeverity.Error);
        }

        /// <summary>
        /// Determines whether the given execution service has at least one message at or above the given severity
        /// for the default compile specification of its envoy's compiler service
        /// </summary>
        /// <param name="executionService">the execution service</param>
        /// <param name="minimumSeverity">the minimum severity</param>
        /// <returns>true if there are such messages.</returns>
        public static bool HasMessages(this IExecutionService executionService, MessageSeverity minimumSeverity)
        {
            // If the envoy has no compiler service, this returns false instead of throwing.
            var compilerService = CompilerServiceHelper.GetCompilerService(executionService.AssociatedEnvoy);
            return compilerService != null && executionService.HasMessages(minimumSeverity, compilerService.DefaultCompileSpecification);
        }

        /// <summary>
        /// Deploy Asynchronously
        /// </summary>
        /// <param name="executionService">the executionService</param>
        /// <param name="cancellationToken">Token to let the activity cancel deployment if it chooses to.</param>
        /// <returns>A task to deploy the package.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static Task DeployAsync(this IExecutionService executionService, CompileCancellationToken cancellationToken)
        {
            // The helper is given Normal and picks the priority to use. The choice is made on the
            // calling thread before the task starts.
            var currentPriority = AsyncTaskPriorityHelpers.MaxPriorityOrCurrentBackgroundThread(AsyncTaskPriority.Normal);
            return DeployAsync(executionService, cancellationToken, currentPriority);
        }

        /// <summary>
        /// Deploy Asynchronously
        /// </summary>
        /// <param name="executionService">the executionService</param>
        /// <param name="cancellationToken">Token to let the activity cancel deployment if it choses to.</param>
        /// <param name="priority">represents the priority of this task</param>        
        /// <returns>A task to deploy the package.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static Task DeployAsync(this IExecutionService executionService, CompileCancellationToken cancellationToken, AsyncTaskPriorityToken priority)
        {
            // A new progress token labelled "DeployAsync" is made for each call, so progress from
            // separate deployments is not shared.
            var progressReporter = new ProgressToken("DeployAsync");
            return executionService.DeployAsync(cancellationToken, priority, progressReporter);
        }
    }
}
