using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// Execution Service for Executable VIs and Functions.
    /// </summary>
    public abstract class FunctionExecutionService : ExecutionService, IFunctionExecutionService
    {
        private readonly Dictionary<ClonePath, int> _clonePathToWindowIdentifier = new Dictionary<ClonePath, int>();
        private int _nextCloneNumber = 1;

        /// <summary>
        /// Gets the FunctionDefinition associated with this FunctionExecutionService.
        /// Returns null when not associated with a FunctionDefinition.
        /// </summary>
        protected FunctionDefinition FunctionDefinition
        {
            get
            {
                return AssociatedEnvoy.ReferenceDefinition as FunctionDefinition;
            }
        }

        /// <summary>
        /// This method is called when the function becomes reserved to unreserved.
        /// </summary>
        /// <param name="becomeReserved">Indicates whether the function became reserved or unreserved.</param>
        /// <param name="e">Event args associated with the execution state change.</param>
        protected override void HandleReserveUnreserve(bool becomeReserved,
            CurrentStateChangedEventArgs<ISimpleExecutionState> e)
        {
            // The cast assumes every reserved executable for this service is a top-level panel
            // executable; any other type throws InvalidCastException.
            var function = (ITopLevelPanelExecutable)e.Executable;
            var scheduler = Host.GetSharedExportedValue<IScheduledActivityManager>();

            if (becomeReserved)
            {
                DoReserveModelUpdates(function);

                // The dataspace refresh is posted asynchronously and is skipped if the project or
                // definition is closing by the time it runs.
                Host.Dispatcher.BeginInvokeIfNecessary(
                    PlatformDispatcherPriority.Normal,
                    () => !IsProjectOrDefinitionClosing,
                    () =>
                    {
                        function.Dataspace.Update(PeriodicUpdateCondition.WhenReadCurrent);
                    },
                        "HandleReserveUnreserve");
            }
            else 
            {
                // On unreserve, values are copied back only when a definition and dataspace exist
                // and the running code still matches unmodified source, so values from stale code
                // never overwrite the model.
                if (FunctionDataspace != null &&
                    FunctionDefinition != null &&
                    function.MatchesUnmodifiedSource)
                {
                    // Runs synchronously on the dispatcher, so the model is updated before the
                    // base unreserve handling continues.
                    Host.Dispatcher.InvokeIfNecessary(
                        PlatformDispatcherPriority.Normal,
                        () => DoUnreserveModelUpdates(function),
                        "HandleReserveUnreserve");
                }
            }
            
            base.HandleReserveUnreserve(becomeReserved, e);
        }
        
        private void DoReserveModelUpdates(ITopLevelPanelExecutable executableFunction)
        {
            var functionDefinition = FunctionDefinition;
            if (functionDefinition != null && 
                executableFunction.MatchesUnmodifiedSource &&
                functionDefinition.UIAttached)
            {
                using (functionDefinition.AcquireModelReadLock())
                {
                    // Rooted is rechecked under the read lock because it can change between the
                    // outer check and taking the lock.
                    if (functionDefinition.Rooted)
                    {
                        // Get the front panel value from the model and put it into
                        // the current execution front panel.
                        executableFunction.Dataspace.CopyMatchingFrom(FunctionDefinition.GetCurrentDataSet());
                    }
                }
            }
        }
        
        private void DoUnreserveModelUpdates(ITopLevelPanelExecutable executableFunction)
        {
            bool shouldUpdateUserFrontPanel = false;
            var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
            
            // With an open document, only the clone shown in its last active editor writes back,
            // or the master if that editor shows the master; with no document, only the master
            // does.
            var document = documentManager.GetAlreadyBoundDocument(AssociatedEnvoy);
            if (document != null)
            {
                var clonePath = GetClonePathForEditor(document.LastActiveEditor);
                var currentExecutable = GetExecutableFromClonePath(clonePath);
                if (executableFunction == currentExecutable)
                {
                    shouldUpdateUserFrontPanel = true;
                }
                else if (clonePath.IsUsingMaster() && executableFunction == MasterExecutable)
                {
                    shouldUpdateUserFrontPanel = true;
                }
            }
            else 
            {
                if (executableFunction == MasterExecutable)
                {
                    shouldUpdateUserFrontPanel = true;
                }
            }
            
            // FunctionDefinition is checked again because the definition may have been detached
            // since the caller's check.
            if (shouldUpdateUserFrontPanel && FunctionDefinition != null)
            {
                // Need to complete any outstanding UI events - Select etc
                executableFunction.ActivePanel?.PreparePanelForExecutionStop();

                // Take all the dirty values and put them back into the model
                using (var transaction = FunctionDefinition.TransactionManager.BeginTransaction(
                    "Copy values from run mode", TransactionPurpose.UserData))
                {
                    var definitionFrontPanel = FunctionDefinition.GetCurrentDataSet();
                    //When transactions are rolled back by the caller, the Edit front panel knows how to handle its reset
                    definitionFrontPanel.CopyMatchingFrom(executableFunction.Dataspace);
                    definitionFrontPanel.Update(PeriodicUpdateCondition.WhenReadCurrent);
                   
                    // If anybody rolls back to this transaction we don't want the
                    // unreserve code to happen again, so commit it.
                    transaction.CommitAndDiscardUnsafely();
                }
            }
        }

        /// <summary>
        /// Resolves the name of a function on the call stack in the scope of the associated envoy's file; services whose
        /// functions are built under a build spec (238's multirate diagram) resolve it there.
        /// </summary>
        /// <param name="scopeContainingBuildSpec">The scope.</param>
        /// <param name="name">The function's name.</param>
        /// <returns>The envoys the name resolves to.</returns>
        protected virtual IEnumerable<Envoy> ResolveUnderDefaultBuildSpec(IQualifiedScope scopeContainingBuildSpec, QualifiedName name)
        {
            return scopeContainingBuildSpec.Resolve(name);
        }

        /// <summary>
        /// Gets the ClonePath for the specified executable.
        /// </summary>
        /// <param name="executable">
        /// The executable provided can be from a different target explicit presentation.  
        /// We still want to generate the appropriate ClonePath in this scenario.
        /// </param>
        /// <returns>The ClonePath for the specified executable.</returns>
        public ClonePath GetClonePathForExecutable(ITopLevelExecutable executable)
        {
            ClonePath clonePath = null;

            // Returns null for a null executable or unrooted envoy; call stack entries whose envoy
            // has no signature cache add no element, so the path can be shorter than the stack.
            if (executable != null && AssociatedEnvoy != null && AssociatedEnvoy.Rooted)
            {
                using (AssociatedEnvoy.AcquireModelReadLock())
                {
                    // Rooted is rechecked under the lock because it can change after the unlocked
                    // check.
                    if (AssociatedEnvoy.Rooted)
                    {
                        var scope = TargetScopeServiceHelpers.GetDependencyResolutionScope(AssociatedEnvoy);

                        foreach (var callStackEntry in executable.ExecutionTarget.GetClonePath(executable))
                        {
                            var rootName = NationalInstruments.Compiler.ExtendedQualifiedNameHelper.ParseDfirRootNameFromRuntimeString(callStackEntry.VIName).Name;
                            var envoy = ResolveUnderDefaultBuildSpec(scope, rootName).FirstOrDefault();
                            var cache = GetFunctionDefinitionSignatureCache(envoy);

                            ClonePathElement pathElement;

                            if (cache != null)
                            {
                                switch (cache.Reentrancy)
                                {
                                    case FunctionReentrancy.None:
                                        pathElement = new NonReentrantPathElement(envoy);
                                    break;
                                    case FunctionReentrancy.Stateless:
                                        pathElement = new StatelessClonePathElement(envoy, callStackEntry.CloneNumber);
                                    break;
                                    case FunctionReentrancy.Stateful:
                                        // A missing caller identifier maps to ContentId.EmptyId;
                                        // otherwise the first id in the topmost source file
                                        // identifies the caller.
                                        var callerId = string.IsNullOrEmpty(callStackEntry.CallerIdentifier) ? ContentId.EmptyId : SourceModelIdCollectionWrapper.ConvertFromFlattenedString(callStackEntry.CallerIdentifier).IdsForTopmostSourceFile.First().SourceModelId;
                                        pathElement = new StatefulClonePathElement(envoy, callerId, callStackEntry.CloneNumber);
                                    break;
                                    default:
                                        throw new InvalidOperationException("Unknown reentrancy.");
                                }

                                // The first resolved entry becomes the root, and each later one is
                                // appended as a child.
                                clonePath = clonePath is null ?
                                    new ClonePath(pathElement) :
                                    clonePath.CreateChildPath(pathElement);
                            }   
                        }
                    }
                }
            }
            
            return clonePath;
        }
        
        /// <summary>
        /// Gets the window identifier for the specified ClonePath.
        /// </summary>
        /// <param name="clonePath">ClonePath to retrieve the window identifier for.</param>
        /// <returns>The window identifier for the specified ClonePath or null if ClonePath is the master
        /// clone, user type def, or other case where ClonePath does not provide a valid window identifier.</returns>
        /// <remarks>
        /// This method always returns the same window identifier value given the same ClonePath.
        /// </remarks>
        /// <exception cref="ArgumentException"> The clone path does not end with this function.</exception>
        public int? GetWindowIdentifierFromClonePath(ClonePath clonePath)
        {
            // The last element must be this service's envoy; an empty path throws
            // InvalidOperationException from Last() before this check.
            if (clonePath.Path.Last().Envoy != AssociatedEnvoy)
            {
                throw new ArgumentException("must be for the same envoy", nameof(clonePath));
            }

            if (clonePath.IsUsingMaster())
            {
                return null;
            }

            // The lookup and the assignment share one lock, so two threads cannot assign
            // different numbers to the same path.
            lock (_clonePathToWindowIdentifier)
            {
                if (_clonePathToWindowIdentifier.TryGetValue(clonePath, out int cloneNumber))
                {
                    return cloneNumber;
                }

                // Window identifiers start at 1 and are never reused during this service's
                // lifetime, e.g. first path gets 1, next new path 2.
                cloneNumber = _nextCloneNumber++;
                _clonePathToWindowIdentifier[clonePath] = cloneNumber;
                return cloneNumber;
            }
        }
        
        /// <summary>
        /// Gets the clone number for the specified ClonePath.
        /// </summary>
        /// <param name="clonePath">ClonePath to retrieve the clone number for.</param>
        /// <returns>The clone number for the specified ClonePath or null if ClonePath is the master
        /// clone, user type def, or other case where ClonePath does not provide a valid clone number.</returns>
        /// <remarks>
        /// This method always returns the same clone number value given the same clone path.
        /// This methods performs no caching and is suitable for use when the number is used to look up
        /// associated data (like a function on the diagram using a QualifiedName created with this clone
        /// and the associated property of a terminal not on the diagram.
        /// </remarks>
        /// <exception cref="ArgumentException"> The clone path does not end with this function.</exception>
        public int? GetCloneNumberFromClonePath(ClonePath clonePath)
        {
            clonePath.GetExecutableFromClonePath(MasterExecutable, out var cloneNumber);
            return cloneNumber;
        }

        /// <summary>
        /// Searches the execution for the ITopLevelExecutable associated with this ClonePath.
        /// </summary>
        /// <param name="clonePath"> The clone path to match on. </param>
        /// <returns>An ITopLevelExecutable for the given ClonePath.  Returns null if clonePath is not found.</returns>
        /// <exception cref="ArgumentException"> The clone path does not end with this function.</exception>
        public ITopLevelExecutable GetExecutableFromClonePath(ClonePath clonePath)
        {
            return clonePath.GetExecutableFromClonePath(MasterExecutable, out var cloneNumber);
        }

        /// <inheritdoc />
        public Task RegisterRequestForAllCloneExecutablesToBeCreatedAsync()
        {
            // With no execution target there is nothing to register, so an already completed task
            // is returned.
            if (ExecutionTarget == null)
                return NationalInstruments.Core.AsyncHelpers.CompletedTask;
            return ExecutionTarget.RegisterRequestForAllCloneExecutablesToBeCreatedAsync(
                new CompilableDefinitionName(RegisteredName, RegisteredComponentName));
        }

        /// <inheritdoc />
        public void UnregisterRequestForAllCloneExecutablesToBeCreated()
        {
            ExecutionTarget?.UnregisterRequestForAllCloneExecutablesToBeCreated(
                new CompilableDefinitionName(RegisteredName, RegisteredComponentName));
        }

        private FunctionDefinitionSignatureCache GetFunctionDefinitionSignatureCache(Envoy envoy)
        {
            if (envoy == null)
                return null;

            return envoy.GetFunctionDefinitionSignatureCache();
        }
        
        private static ClonePath GetClonePathForEditor(DocumentEditControl documentEditControl)
        {
            var cloneEditor = documentEditControl as ICloneDocumentEditControl;
            // Any editor that is not a clone editor is treated as showing the master clone.
            return cloneEditor == null ? ClonePath.Master : cloneEditor.ClonePath;
        }

        internal static FunctionExecutionService GetFunctionExecutionService(Envoy envoy)
        {
            return FunctionExecutionServiceHelper.GetFunctionExecutionService(envoy) as FunctionExecutionService;
        }
    }
}
