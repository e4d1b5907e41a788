using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.ComponentModel;
using System.Text;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.DFIRVIModelTranslation;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.SourceModel.Data;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.LabVIEW.Design;
using System.ComponentModel.Composition;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;
using System;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Provides the compile service and semantic analysis for <see cref="VirtualInstrument"/>s.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public class VICompilerService : ProjectService, IVICompilerService, INotifyPropertyChanged
    {
        #region Construction
        private SourceFile _referencedFile;
        private ITargetCompilerServices _targetServices;

        /// <summary>
        /// Creates a compiler service that is not yet connected to a source file.
        /// </summary>
        public VICompilerService()
        {
            // AnalysisCounter and CompileCounter start at 1, while the started, completed and
            // compiled markers start at 0. A new service therefore counts as needing both analysis
            // and compilation, and IsSemanticAnalysisComplete is false.
            AnalysisCounter = 1;
            CompileCounter = 1;
        }

        /// <summary>
        /// Creates a compiler service for the given source file and target services.
        /// </summary>
        /// <param name="sourceFile">The source file to compile.</param>
        /// <param name="targetServices">The target services used for compiling.</param>
        public VICompilerService(SourceFile sourceFile, ITargetCompilerServices targetServices ) : this()
        {
            _referencedFile = sourceFile;
            _targetServices = targetServices;
        }

        #endregion

        #region properties
        [Import]
        public ICompositionHost Host { get; set; }
        #endregion
        private bool _deferTypeProps = false;

        private IExecutionVI _executionVI;
        private IDataContext _viDataContext;

        private DFIR.VirtualInstrument _analyzedDFIR;

        private int _lastCompileCompleted;
        private int _lastAnalysisStarted;
        private int _lastAnalysisCompleted; 


        private int _compileCounter;

        #region ProjectService Overrides
        /// <summary>
        /// Called when the <see cref="ProjectItem"/> to which this <see cref="VICompilerService"/> is associated is loaded.
        /// </summary>
        /// <param name="associatedItem">The <see cref="ProjectItem"/> to which this <see cref="VICompilerService"/> is associated.</param>
        /// <exception cref="ArgumentNullException">When <paramref name="associatedItem"/> is null.</exception>
        /// <exception cref="InvalidOperationException">This service is already attached to a <see cref="ProjectItem"/>.</exception>
        public override void Attach(Envoy associatedItem)
        {
            base.Attach(associatedItem);

            var projectItem = (SourceFileReference)associatedItem;
            projectItem.PropertyChanged += OnProjectItemPropertyChanged;

            ConnectToReferencedFile();
            associatedItem.Project.PropertyChanged += Project_PropertyChanged;

            // While loads are pending, analysis waits. Project_PropertyChanged schedules it once
            // LoadsPending turns false.
            _deferTypeProps = associatedItem.Project.LoadsPending;
            if (!_deferTypeProps)
            {
                ScheduleSemanticAnalysisIfNeeded();
            }
        }

        /// <summary>
        /// Cleans up after Attach
        /// </summary>
        public override void Detach()
        {
            // AssociatedItem is still read below, so base.Detach runs last.
            DisconnectFromReferencedFile();

            var projectItem = (SourceFileReference)AssociatedItem;
            projectItem.PropertyChanged -= OnProjectItemPropertyChanged;

            AssociatedItem.Project.PropertyChanged -= Project_PropertyChanged;

            base.Detach();
        }

        private void Project_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "LoadsPending")
            {
                var project = sender as Project;
                if (project.IsClosed || AssociatedItem.IsDeleted)
                {
                    // The handler removes itself once the project is closed or the item is
                    // deleted, so later load-state changes do nothing.
                    project.PropertyChanged -= Project_PropertyChanged;
                    return;
                }
                if (!project.LoadsPending)
                {
                    _deferTypeProps = false ;
                    ScheduleSemanticAnalysisIfNeeded();
                }
                else
                {
                    _deferTypeProps = true;
                }
            }
        }
        #endregion


        #region Private properties
        /// <summary>
        /// Gets the <see cref="VirtualInstrument"/> for the <see cref="VIEditor"/>.
        /// </summary>
        private VirtualInstrument VirtualInstrument
        {
            get
            {
                // The cast requires the file's main definition to be a VirtualInstrument.
                return _referencedFile == null ? null : (VirtualInstrument)_referencedFile.MainDefinition;
            }
        }

        private SourceFile SourceFile
        {
            get { return _referencedFile; }
        }

        private int AnalysisCounter { get; set; }
#endregion

        #region Attach/Detach Helper Methods

        private void OnProjectItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ReferencedFile")
            {
                // when the reference file has been changed
                ConnectToReferencedFile();
            }
        }

        private void ConnectToReferencedFile()
        {
            // Disconnecting first removes the old handler, stops the old execution VI and
            // invalidates queued work. When the referenced file is not loaded, the field stays
            // null and the target services become null too.
            DisconnectFromReferencedFile();

            SourceFileReference projectItem = (SourceFileReference)AssociatedItem;
            if (projectItem.ReferencedFileLoaded)
                _referencedFile = projectItem.ReferencedFile;

            if (_referencedFile != null)
            {
                _referencedFile.TransactionManager.TransactionStateChanged += SourceFileTransactionOccurred;
            }
            _targetServices = GetTargetServices(_referencedFile);
        }

        private void DisconnectFromReferencedFile()
        {
            DisconnectExecutionVI();

            if (_referencedFile != null)
            {
                _referencedFile.TransactionManager.TransactionStateChanged -= SourceFileTransactionOccurred;
            }

            // Bumping the counter makes every queued analysis or reflection for the old file
            // stale, because AnalyzeDFIR and ReflectDFIR both drop records whose counter no longer
            // matches.
            AnalysisCounter++;

            _referencedFile = null;
            VIDataContext = null;
        }

        #endregion
        #region DFIR generation


        private void ScheduleSemanticAnalysisIfNeeded()
        {
            // This is skipped when analysis for the current counter has already started, so
            // repeated calls queue at most one request per counter.
            if (_lastAnalysisStarted != AnalysisCounter)
            {
                ScheduleSemanticAnalysis();
            }
            // if there is a pending request, do not schedule another.
        }

        private void ScheduleSemanticAnalysis()
        {
            _lastAnalysisStarted = AnalysisCounter;
            // The record captures the counter as it is now. Any later change to AnalysisCounter
            // makes this record stale.
            var record = new AsyncRecord(this, _lastAnalysisStarted);
            EnqueueAnalysis(record);
        }

        // This is the queuing for the first phase of reflection: calculating the new DFIR
        // and performing semantic analysis on it. These activities have the Semantic Analysis
        // lock. They need to be done in arrival order (we cannot starve).

        private static Queue<AsyncRecord> _analysisQueue = new Queue<AsyncRecord>();
        private static void EnqueueAnalysis(AsyncRecord action)
        {
            bool owner;

            lock (_analysisQueue)
            {
                // Only the caller that finds the queue empty starts a thread-pool worker. That
                // worker dequeues in arrival order until it finds the queue empty.
                owner = (_analysisQueue.Count == 0);
                _analysisQueue.Enqueue(action);
            }
            if (owner)
            {
                ThreadPool.QueueUserWorkItem(x => ProcessAnalysisQueue());
            }
        }

        private static void ProcessAnalysisQueue()
        {
            for (; ; )
            {
                AsyncRecord record;
                lock (_analysisQueue)
                {
                    if (_analysisQueue.Count == 0)
                    {
                        break;
                    }

                    record = _analysisQueue.Dequeue();
                }
                record.Compiler.AnalyzeDFIR(record);
            }
        }


        // This is the second part of our two-phase reflection algorithm. It allows us to starve
        // because no other VI Editor locks need services from other Dispatchers. However, this
        // operation needs to be accomplished on the dispatcher that represents the model (SourceFile)
        // so if we could run in arrival order, that is
        // what we would prefer. 

        private struct AsyncRecord
        {
            public VICompilerService Compiler;
            public int AnalysisCounter;
            public DFIRBuilder Builder;
            public SemanticAnalyzer TypeProp;
            public Exception Exception;
            public Dispatcher ModelDispatcher;
            public AsyncRecord(VICompilerService compiler, int analysisCounter)
            {
                Compiler = compiler;
                AnalysisCounter = analysisCounter;
                Builder = null;
                TypeProp = null;
                Exception = null;
                // This always returns the deployment dispatcher, so every record carries the same
                // dispatcher and the reflection queue acts as one shared lane.
                ModelDispatcher = GetReflectionDispatcher();
            }

            /// <summary>
            /// Gets the model dispatcher that is expected to process reflections.
            /// </summary>
            public static Dispatcher GetReflectionDispatcher()
            {
                // For any Dispatcher in the same main window as this, BeginInvoke
                // (we never want to use invoke for reflection) will preserve order.
                return Application.Current.Dispatcher;
            }
        }

        /// <summary>
        /// Maintains a queue of reflection requests. You can recieve the head of the
        /// queue for any given Dispatcher. Requests to a given dispatcher are only queued
        /// if the dispatcher has not been interrupted while processing a request to that
        /// dispatcher.
        /// </summary>
        private class ReflectionQueue
        {
            private List<AsyncRecord> _queue = new List<AsyncRecord>();

            private int Find(Dispatcher dispatcher)
            {
                return this._queue.FindIndex(item => item.ModelDispatcher == dispatcher);
            }

            /// <summary>
            /// Enqueues the specified request and returns whether or not the request should await a BeginInvoke.
            /// Return false when a previously enqueued action for this dispatcher exists.
            /// </summary>
            internal bool Enqueue(AsyncRecord action)
            {
                int index;
                lock (_queue)
                {
                    // The lookup happens before the add, so the result says whether a record for
                    // this dispatcher was already waiting. Only in that case is a BeginInvoke
                    // already on its way.
                    index = Find(action.ModelDispatcher);

                    // Only one record per compiler is kept. A newer AnalysisCounter overwrites the
                    // waiting record in place and keeps its queue position; an older or equal one
                    // is dropped. Example: with counter 4 waiting, an arriving 6 replaces it and
                    // an arriving 3 is ignored.
                    int replaced = _queue.FindIndex( item => item.Compiler == action.Compiler);
                    if( replaced < 0 )
                    {
                       _queue.Add( action);
                    }
                    else if (_queue[replaced].AnalysisCounter < action.AnalysisCounter )
                    {
                        _queue[replaced] = action;
                    }
                }
                // The one-second sleep blocks the caller. When called from AnalyzeDFIR, that
                // caller is the analysis worker, so new records are produced more slowly.
                if( _queue.Count > 20 )
                {
                    // If the queue is getting long, it may mean that the model thread is overworked.
                    // This is an insurance policy to keep the memory in check.
                    Thread.Sleep( 1000);
                }
                return index < 0; // we need a BeginInvoke if no inflight requests to this dispatcher
            }

            /// <summary>
            /// Returns true if there is no request.
            /// </summary>
            internal bool Dequeue(Dispatcher dispatcher, ref AsyncRecord action)
            {
                // The result is inverted: true means nothing is waiting for that dispatcher, and
                // action is left unchanged.
                lock (_queue)
                {
                    int index = Find(dispatcher);
                    if (index < 0) { return true; }

                    action = _queue[index];
                    _queue.RemoveAt(index);
                }
                return false;
            }
        }

        internal static string _RecursionMessageCategoryString = "Recursion";

        /// <summary>
        /// These codes separate the two kinds of message that share the Linking category: 1 for an
        /// unresolved dependency and 2 for a dependency that is not semantically valid.
        /// </summary>
        internal static string _LinkingMessageCategoryString = "Linking";
        internal static int _UnresolvedDependencyLinkingMessageCode = 1;
        internal static int _SemanticallyInvalidDependencyLinkingMessageCode = 2;

        private static ReflectionQueue _reflectionQueue = new ReflectionQueue();

        private static void EnqueueReflection(AsyncRecord action)
        {
            if (_reflectionQueue.Enqueue(action))
            {
                action.ModelDispatcher.BeginInvoke(ProcessReflectionQueue);
            }
        }

        private static void ProcessReflectionQueue()
        {
            // Stale records, for which ReflectDFIR returns false, are skipped in the same pass.
            // After one completed reflection the method posts itself again, so other dispatcher
            // work can run between reflections. When nothing is waiting it stops without
            // reposting, and the next Enqueue posts a new BeginInvoke.
            var dispatcher = AsyncRecord.GetReflectionDispatcher();
            AsyncRecord record;
            do
            {
                record = new AsyncRecord();
                if (_reflectionQueue.Dequeue(dispatcher, ref record))
                {
                    return;
                }

                if (!record.Compiler.ReflectDFIR(record))
                {
                    // The reflection could not be completed; continue with the next request.
                }
                else
                {
                    // This handles the normal case in which we complete a single reflection.
                    break;
                }
            } while (true);

            dispatcher.BeginInvoke(ProcessReflectionQueue);
        }

        internal static void FlushReflectionQueue(IEnumerable<VICompilerService> compilerServices)
        {
            // Reflections run synchronously on the calling thread until every given service
            // reports its current analysis as handled. If a pass reflected nothing, Sleep(0)
            // yields the thread so the analysis worker can produce the records being waited on.
            while (compilerServices.Any((compiler) => { return !compiler.IsSemanticAnalysisComplete; }))
            {
                var dispatcher = AsyncRecord.GetReflectionDispatcher();
                bool yield = false;
                for (; ; )
                {
                    AsyncRecord record = new AsyncRecord();
                    if (_reflectionQueue.Dequeue(dispatcher, ref record))
                    {
                        break;
                    }
                    if (record.Compiler.ReflectDFIR(record))
                    {
                        // We are not checking whether the reflect finished succesfully. 
                        // This is just an optimization to allow us to keep running and
                        // make more progress if something blocks on a VI. 
                        yield = true;
                    }
                }
                if (!yield) { Thread.Sleep(0); }
            }
        }

        /// <summary>
        /// There are some delayed load cases that can make recomputing our DFIR very expensive. To solve this
        /// we recognize that we depend on the fact that we are ready to move into pregeneration whenever the
        /// model thread is not already in processing, i.e. before an edit comes. This prevents stalls due to 
        /// delayed load girns just before edits, which is fatal
        /// </summary>
        private static IEnumerable<VirtualInstrument> GetVIsThatMustBePregenerated(VirtualInstrument vi)
        {
            // This collects each distinct VI called from the block diagram whose leaf name
            // contains the fixed marker string. The read lock is held only while the diagram is
            // walked.
            vi.TransactionManager.AcquireBackgroundReadLock();
            List<VirtualInstrument> result =
                (vi.BlockDiagram.GetDescendantsBreadthFirst()
                  .Where(t => t is MethodCall)
                  .Cast<MethodCall>()
                  .Select(t => t.SelectedMethod)
                  .Where(t => t is VirtualInstrument)
                  .Cast<VirtualInstrument>()
                  .Where(t => t.Name.Leaf.Contains("X3Placeholder_2A058539-ED76-4476-93FE-CCE8AA559C5A_DataLogMaster"))
                  .Distinct().ToList()
                );
            vi.TransactionManager.ReleaseBackgroundReadLock();
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Ignore all type propagation exceptions for now because most things will fail to type prop and this is not fatal.")]
        private void AnalyzeDFIR(AsyncRecord action)
        {
            VirtualInstrument virtualInstrument = VirtualInstrument;
            if (virtualInstrument == null)
            {
                return;
            }

            // List all source files that are reachable through VIs are in memory.
            IEnumerable<VirtualInstrument> preGenerationTargets = GetVIsThatMustBePregenerated(virtualInstrument);

            // traverse dependencies and prime their DFIR caches.
            foreach (var vi in preGenerationTargets)
            {
                // Each target is built under its own read lock, and the builder is discarded
                // afterwards. Exceptions from building a target are caught and ignored here.
                vi.TransactionManager.AcquireBackgroundReadLock();
                DFIRBuilder builder = new DFIRBuilder();
                try
                {
                    builder.VisitVirtualInstrument(vi);
                }
                catch (Exception)
                {
                    // Priming is optional; the analysis below reports real failures.
                }
                finally
                {
                    vi.TransactionManager.ReleaseBackgroundReadLock();
                }
            }

            virtualInstrument.TransactionManager.AcquireBackgroundReadLock();
            // The counter is compared while the read lock is held. A stale record is dropped after
            // the lock is released, and no reflection is queued for it.
            if (action.AnalysisCounter == AnalysisCounter)
            {
                // Builder and analyzer failures are stored in the record instead of being thrown,
                // so ReflectDFIR can replace the messages with a single failure message.
                try
                {
                    action.Builder = new DFIRBuilder();
                    action.Builder.VisitVirtualInstrument(virtualInstrument);
                }
                catch (Exception exception)
                {
                    action.Exception = exception;
                }
                finally
                {
                    virtualInstrument.TransactionManager.ReleaseBackgroundReadLock();
                }

                if (action.Exception == null)
                {
                    // Semantic checking runs after the read lock is released and works only on the
                    // DFIR that was just built.
                    try
                    {
                        action.TypeProp = new SemanticAnalyzer(action.Builder.DFIRVI, _targetServices.CompileTarget);
                        action.TypeProp.CheckSemantics();
                    }
                    catch (Exception exception)
                    {
                        action.Exception = exception;
                    }
                }

                // AsyncRecord is a struct, so the builder, analyzer and exception set above travel
                // with this copy.
                EnqueueReflection(action);
            }
            else
            {
                virtualInstrument.TransactionManager.ReleaseBackgroundReadLock();
            }
        }

        /// <summary>
        /// Reflect back the results of our analysis. This is purposefully broken up into
        /// small chunks to avoid blocking other users of the model dispatcher.
        /// returns true if we are done with this reflection, false if the analysis
        /// has been invalidated in the meantime.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Ignore all type propagation exceptions for now because most things will fail to type prop and this is not fatal.")]
        private bool ReflectDFIR(AsyncRecord action)
        {
            VirtualInstrument typePropVI = VirtualInstrument;
            // A record whose counter is no longer current returns false, and the caller moves on
            // to the next record.
            if (action.AnalysisCounter == AnalysisCounter)
            {
                ITransactionManager transactionManager = action.Compiler.VirtualInstrument.TransactionManager;

                // The model is inside a transaction, so no reflection transaction can be opened
                // now. The same counter is queued for analysis again, and this record is still
                // counted as completed further down.
                if (transactionManager != null && transactionManager.IsTransactionStarted)
                {
                    if (action.Compiler._lastAnalysisStarted == action.Compiler.AnalysisCounter)
                    {
                        action.Compiler.ScheduleSemanticAnalysis();
                    }
                }
                else if (action.Exception == null)
                {
                    try
                    {

                        // The SemanticAnalysisTransaction tag makes SourceFileTransactionOccurred
                        // ignore this transaction, so writing messages does not trigger another
                        // analysis. It is also kept out of undo and redo.
                        using (IActiveTransaction transaction = typePropVI.TransactionManager.BeginTransaction("Semantic Analysis", TransactionPurpose.NonUser))
                        {
                            transaction.AddTag(new BasicTag("SemanticAnalysisTransaction"));

                            // replaces the errors messages with error messages computed from the analysis
                            SemanticAnalysisReflectionVisitor visitor = new SemanticAnalysisReflectionVisitor(typePropVI, action.Builder.Map, action.TypeProp);
                            visitor.VisitVirtualInstrument(typePropVI);

                            CheckLinkingValidity(typePropVI);

                            bool hasBadRecursion = !CheckRecursionValidity();

                            // This is the same as AnyErrors() || hasBadRecursion.
                            // CheckRecursionValidity has already run above regardless of the
                            // outcome, because it also updates messages.
                            bool hasError = (action.TypeProp.AnyErrors()) ? true : hasBadRecursion;
                            // Validity has flipped when the old value equals hasError: the old
                            // value was true and there is now an error, or it was false and there
                            // is now none. Example: old true with hasError false gives no
                            // notification.
                            bool? wasSemanticallyValid = typePropVI.IsSemanticallyValid;
                            typePropVI.IsSemanticallyValid = !hasError;

                            // If we are the first respondent to this or the validity has changed,
                            // notify VIs back down the stack of a change.
                            if (wasSemanticallyValid == null || wasSemanticallyValid.Value == hasError)
                            {
                                NotifyVIsOfSemanticChanges(typePropVI);
                            }

                            transaction.Commit();
                        }
                        // The DFIR is kept only after a committed reflection. Compile takes it and
                        // clears it.
                        action.Compiler._analyzedDFIR = action.Builder.DFIRVI;
                    }
                    catch (Exception exception)
                    {
                        action.Exception = exception;
                    }
                }

                // Only use one message to inform the user that there were problems
                if (action.Exception != null)
                {
                    // Earlier type-propagation messages are cleared, so the failure message is the
                    // only one left in that category.
                    typePropVI.MessageScope.AllMessages.ClearByCategory(SemanticAnalysisReflectionVisitor.TypePropCategoryString);
                    string problem = "Semantic analysis failed to complete. The VI has become corrupt.\n" +
                                     "Try undoing or deleting your most recent changes.";
                    typePropVI.Messages.Add(new Message(typePropVI, MessageSeverity.Error, SemanticAnalysisReflectionVisitor.TypePropCategoryString, 0, problem));
                }

                CommandManager.InvalidateRequerySuggested(); // DE1394
                // This is set on every path with a current counter, including the failure and
                // open-transaction paths. IsSemanticAnalysisComplete therefore turns true, and
                // FlushReflectionQueue can stop waiting.
                _lastAnalysisCompleted = AnalysisCounter;
                return true;
            }

            // Need to tell caller that they should reschedule this.

            return false;

        }

        private void SourceFileTransactionOccurred(object sender, TransactionEventArgs e)
        {
            if (AssociatedItem.Project.IsClosed)
            {
                return;
            }

            // Update the DFIR when the source file is redone/undone transactions or
            // has committed an independent transaction (non-redo/undo).
            // Ignore any transaction that was started by us already.
            // Also ignore transactions that try to parse a diagram (redo/undo with nested transaction without commit)
            if (e.Scope == TransactionScope.Outer &&
                e.TransactionInfo.GetTag("SemanticAnalysisTransaction") == null)
            {
                // An item counts only if its transaction is not a parse transaction, the commit
                // succeeded, and it either carries the Semantic hint or touches the front
                // panel or something below it.
                var transactions = e.Transactions.Where(transaction => e.TransactionInfo.GetTag("ParseTransaction") == null &&
                                                                       e.Reason != TransactionChangeReason.Cancelled &&
                    // Only react the commit transactions that have the Semantic hint, or those that have
                    // modified the front panel subtree.
                    ((transaction.Hints & TransactionHints.Semantic) == TransactionHints.Semantic ||
                                                                       (transaction.TargetElement is FrontPanel ||
                                                                       transaction.TargetElement.GetLogicalAncestors().OfType<FrontPanel>().Any())));
                if (transactions.Any())
                {
                    var semanticAnalysisTransaction =
                        transactions.Where(transaction => (transaction.Hints & TransactionHints.Semantic) == TransactionHints.Semantic);
                    // Only hinted items invalidate the analysis. A change that only touches the
                    // front panel bumps CompileCounter alone, which forces a recompile without a
                    // new semantic analysis.
                    if (semanticAnalysisTransaction.Any())
                    {
                        // The counter moves even while analysis is deferred, so
                        // ScheduleSemanticAnalysisIfNeeded sees the mismatch once loads finish.
                        AnalysisCounter++;
                        if (!_deferTypeProps)
                        {
                            ScheduleSemanticAnalysis();
                        }
                    }

                    CompileCounter++;
                }
            }
        }

        private bool HasUnresolvedDependencies()
        {
            foreach (var dep in ((IQualifiedScope)VirtualInstrument.File.MainDefinition).GetAllDependencies(QualifiedDependentDepths.All))
            {
                if (!dep.QualifiedObjects.Any())
                {
                    return true;
                }
            }
            return false;
        }
        private void HandleExecutionStopped(object sender, ExecutionStoppedEventArgs e)
        {
            // UI work is posted to the host dispatcher instead of being done inside the handler.
            Host.Dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, () => CommandManager.InvalidateRequerySuggested());

            var executionVI = (IExecutionVI)sender;
            if (executionVI.Exception != null)
            {
                var errorMessage = "The VI has been aborted due to an exception during execution.";
                errorMessage += CreateExceptionMessage(executionVI.Exception);
                Host.Dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, () => NIMessageBox.Show(errorMessage));
            }
        }

        private void DisconnectExecutionVI()
        {
            // The handler is removed before disposal, and clearing the property raises the
            // ExecutionVI change. Nothing happens when there is no execution VI.
            if (ExecutionVI != null)
            {
                ExecutionVI.ExecutionStopped -= HandleExecutionStopped;
                ExecutionVI.Dispose();
                ExecutionVI = null;
            }
        }

        /// <summary>
        /// Check the recursion validity of this instance
        /// </summary>
        private bool CheckRecursionValidity()
        {
            // This brings recursion messages in line with the cycles found now and returns true
            // only when there are none. Cycles are compared with RotationallyEqual, so [A, B] and
            // [B, A] are the same cycle starting at a different VI.
            var vi = VirtualInstrument;

            List<List<VirtualInstrument>> allVICycles = RecursiveFindCycles(vi);
            int cycleCount = allVICycles.Count;

            bool[] foundCycles = new bool[cycleCount];

            List<RecursionMessage> unmatchedRecursionMessages = new List<RecursionMessage>();

            // Match up each recursion message to a cycle
            foreach (var messageObject in vi.Messages.Where(d => d.Category == _RecursionMessageCategoryString))
            {
                RecursionMessage recursionMessage = (RecursionMessage)messageObject;
                int index = allVICycles.FindIndex(c => recursionMessage.Cycle.RotationallyEqual(c));
                if (index < 0)
                {
                    unmatchedRecursionMessages.Add(recursionMessage);
                }
                else
                {
                    foundCycles[index] = true;
                }
            }

            // A new cycle gets a message on every member. Members other than this VI are marked
            // invalid and their callers are notified; this VI's own validity is set by
            // ReflectDFIR.
            for (int cyclesFoundAlready = 0; cyclesFoundAlready < cycleCount; ++cyclesFoundAlready)
            {
                if (!foundCycles[cyclesFoundAlready])
                {
                    var cycle = allVICycles[cyclesFoundAlready];
                    foreach (var cycleElement in cycle)
                    {
                        cycleElement.Messages.Add(new RecursionMessage(cycleElement, MessageSeverity.Error, _RecursionMessageCategoryString, 0, cycle,
                            "A non-reentrant recursive cycle exists with the VIs: " + cycle.RotationalToString(cycleElement)));

                        if (cycleElement != VirtualInstrument)
                        {
                            if (cycleElement.IsSemanticallyValid == true)
                            {
                                cycleElement.IsSemanticallyValid = false;

                                NotifyVIsOfSemanticChanges(cycleElement);
                            }
                        }
                    }
                }
            }

            // Messages for cycles that no longer exist are removed from each member of those
            // cycles.
            foreach (var recursionMessage in unmatchedRecursionMessages)
            {
                foreach (var cycleElement in recursionMessage.Cycle)
                {
                    var messages = cycleElement.Messages;

                    foreach (Message cycleMessage in messages.Where(d => d.Category == _RecursionMessageCategoryString))
                    {
                        if (((RecursionMessage)cycleMessage).Cycle.RotationallyEqual(recursionMessage.Cycle))
                        {
                            messages.Remove(cycleMessage);

                            // It is possible that there were multiple bad recursion errors on the VI,
                            // and only some were removed. In order to not remove the semantic invalidity
                            // of the whole VI, only set it valid if all other errors are gone. 
                            if (!cycleElement.MessageScope.AllMessages.Any(m =>
                                (m.Category == SemanticAnalysisReflectionVisitor.TypePropCategoryString || m.Category == _RecursionMessageCategoryString) &&
                                 m.Severity == MessageSeverity.Error))
                            {
                                cycleElement.IsSemanticallyValid = true;

                                NotifyVIsOfSemanticChanges(cycleElement);
                            }
                            // Only one matching message is removed per member. Leaving the loop
                            // right after Remove also stops the enumeration over the collection
                            // just modified.
                            break;
                        }
                    }
                }
            }
            return cycleCount == 0;
        }

        /// <summary>
        /// This method will set messages on a VirtualInstrument that indicate if there
        /// is a problem with dependencies. It also sets the VIs back above it in the
        /// hierarchy, changing their semantic valitity if dependencies are invalid.
        /// </summary>
        /// <param name="vi"></param>
        /// <returns>False if there are linking erros to display.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private static bool CheckLinkingValidity(VirtualInstrument vi)
        {
            // Old linking messages are captured before the category is cleared and re-added when
            // they still apply. The same message objects therefore stay on callers, where
            // NotifyVIsOfLinkingChanges removes them by reference. The method returns false when
            // any dependency is unresolved or not semantically valid.
            var sourceFile = vi.File;
            // With traverseEntireTree false, only direct VI dependencies are listed, after this
            // VI's own file at index 0.
            List<SourceFile> listOfSourceFiles = new List<SourceFile>();
            List<QualifiedName> listOfUnresolvedDependencies = new List<QualifiedName>();

            // Get the entire list of source files and unresolved dependencies that we depend on
            // (this will be all vis back down the heirarchy to the nodes in memory)
            ListSourceFileDependencies(vi, false, listOfSourceFiles, listOfUnresolvedDependencies);

            List<LinkingMessage> unresolvedDependencyMessages = new List<LinkingMessage>(
                vi.Messages.Where(m => { return m.Category == _LinkingMessageCategoryString && m.Code == _UnresolvedDependencyLinkingMessageCode; })
                .Cast<LinkingMessage>());
            // This runs parallel to unresolvedDependencyMessages. Entry i turns true when message
            // i is re-added or reported again by a dependency.
            bool[] matchedUnresolvedDependencyMessages = new bool[unresolvedDependencyMessages.Count];

            List<LinkingMessage> semanticInvalidDependencyMessages = new List<LinkingMessage>(
                vi.Messages.Where(m => { return m.Category == _LinkingMessageCategoryString && m.Code == _SemanticallyInvalidDependencyLinkingMessageCode; })
                .Cast<LinkingMessage>());
            List<LinkingMessage> newSemanticInvalidDependenciesMessages = new List<LinkingMessage>();

            vi.MessageScope.AllMessages.ClearByCategory(_LinkingMessageCategoryString);

            bool hasUnresolvedDependencies = false;
            int matchedSemanticInvalidDependencyMessages = 0;
            List<LinkingMessage> dynamicDepdendencies = new List<LinkingMessage>();

            if (listOfUnresolvedDependencies.Count > 0)
            {
                hasUnresolvedDependencies = true;
                foreach (var missingVI in listOfUnresolvedDependencies)
                {
                    int index = unresolvedDependencyMessages.FindIndex(m => { return m.TargetName.Equals(missingVI); });
                    if (index >= 0)
                    {
                        vi.Messages.Add(unresolvedDependencyMessages[index]);
                        matchedUnresolvedDependencyMessages[index] = true;
                    }
                    else
                    {
                        var message = new LinkingMessage(vi, MessageSeverity.Error, _LinkingMessageCategoryString,
                            _UnresolvedDependencyLinkingMessageCode, sourceFile, missingVI, null,
                            "Unresolvable or unloaded dependency: " + missingVI);
                        vi.Messages.Add(message);
                        dynamicDepdendencies.Add(message);
                    }
                }
            }

            // Create new messages for each semantically invalid dependency VI
            foreach (var validityListSourceFile in listOfSourceFiles.Skip(1))
            {
                // Skip(1) passes over this VI's own file. An IsSemanticallyValid of null, meaning
                // never analyzed, also counts as invalid below.
                var fileVI = (VirtualInstrument)validityListSourceFile.MainDefinition;

                if (fileVI.IsSemanticallyValid != true)
                {
                    int index = semanticInvalidDependencyMessages.FindIndex(m => { return m.ReportingElement == fileVI; });

                    LinkingMessage message;
                    if (index < 0)
                    {
                        message = new LinkingMessage(fileVI, MessageSeverity.Error, _LinkingMessageCategoryString,
                            _SemanticallyInvalidDependencyLinkingMessageCode, sourceFile, fileVI.Name,
                            validityListSourceFile, "Error in dependent VI: " + fileVI.Name);
                        newSemanticInvalidDependenciesMessages.Add(message);
                    }
                    else
                    {
                        message = semanticInvalidDependencyMessages[index];
                        matchedSemanticInvalidDependencyMessages++;
                    }
                    vi.Messages.Add(message);
                    hasUnresolvedDependencies = true; // Not exactly a unresolved dependency, but we'll throw the same error for now
                }
            }

            // Clean up and set semantic validity of VIs back down the heirarchy
            foreach (var validityListSourceFile in listOfSourceFiles.Skip(1))
            {
                var fileVI = (VirtualInstrument)validityListSourceFile.MainDefinition;
                var messages = fileVI.Messages;

                // Linking messages of the dependencies that do not concern our own file are
                // taken over, so that the whole hierarchy below us is reflected here.
                foreach (var dependencyMessage in messages.Where(m => m.Category == _LinkingMessageCategoryString
                    && ((LinkingMessage)m).TargetFile != sourceFile && ((LinkingMessage)m).ReportingFile != sourceFile).Cast<LinkingMessage>())
                {
                    // CollectionContainsLinkingMessage keeps one copy per target, so a problem
                    // reached through several dependencies is added only once.
                    if (!CollectionContainsLinkingMessage(vi.Messages, dependencyMessage))
                    {
                        vi.Messages.Add(dependencyMessage); // Refreshes message so we hold it ourselves

                        if (dependencyMessage.Code == _SemanticallyInvalidDependencyLinkingMessageCode)
                        {
                            int index = semanticInvalidDependencyMessages.IndexOf(dependencyMessage);

                            if (index < 0)
                            {
                                newSemanticInvalidDependenciesMessages.Add(dependencyMessage);
                            }
                            else
                            {
                                matchedSemanticInvalidDependencyMessages++;
                            }
                        }
                        else
                        {
                            int index = unresolvedDependencyMessages.FindIndex(m => { return m.TargetName.Equals(dependencyMessage.TargetName); });

                            if (index >= 0)
                            {
                                matchedUnresolvedDependencyMessages[index] = true;
                            }
                            else
                            {
                                dynamicDepdendencies.Add(dependencyMessage);
                            }
                        }
                    }
                }
            }


            bool remakeLists = false;
            // Call SemanticInvalid notification

            if (newSemanticInvalidDependenciesMessages.Count > 0)
            {
                NotifyVIsOfLinkingChanges(vi, true, newSemanticInvalidDependenciesMessages);
            }

            // A count mismatch means some earlier invalid-dependency message was not re-added, so
            // callers may still hold it.
            if (semanticInvalidDependencyMessages.Count != matchedSemanticInvalidDependencyMessages)
            {
                remakeLists = true;
            }

            if (dynamicDepdendencies.Count > 0)
            {
                NotifyVIsOfLinkingChanges(vi, true, dynamicDepdendencies);
            }

            if (unresolvedDependencyMessages.Count > 0)
            {
                List<LinkingMessage> unresolvedDependencyMessagesToRemove = new List<LinkingMessage>();
                for (int i = 0; i < unresolvedDependencyMessages.Count; i++)
                {
                    if (!matchedUnresolvedDependencyMessages[i])
                    {
                        var oldUnresolvedDependencyMessage = unresolvedDependencyMessages[i];

                        // An unmatched old message whose target leaf now names a listed file is
                        // resolved and is removed from callers. Any other unmatched message
                        // triggers a remake.
                        if (listOfSourceFiles.Any(file => file.MainDefinition.Name.Equals(oldUnresolvedDependencyMessage.TargetName.Leaf)))
                        {
                            unresolvedDependencyMessagesToRemove.Add(oldUnresolvedDependencyMessage);
                        }
                        else
                        {
                            remakeLists = true;
                        }
                    }
                }
                if (unresolvedDependencyMessagesToRemove.Count > 0)
                {
                    NotifyVIsOfLinkingChanges(vi, false, unresolvedDependencyMessagesToRemove);
                }
            }

            // Force clean lists outside of the transaction -- call this method again
            // when the messages have been cleaned
            if (remakeLists)
            {
                // The check is repeated for each direct caller other than this VI. Each of those
                // calls recurses further up on its own mismatch.
                foreach (var dep in sourceFile.Envoy.RootScope.GetDependencySources(vi))
                {
                    var hostVi = ((Element)dep.Dependent).GetFirstAncestorOfType<VirtualInstrument>();
                    if (hostVi != null && hostVi != vi)
                    {
                        CheckLinkingValidity(hostVi);
                    }
                }
            }

            return !hasUnresolvedDependencies;

        }

        /// <summary>
        /// Lists the entire file hierarchy that the given VI depends on (all
        /// VIs that call it. This does not catch VIs that are in-memory but not
        /// loaded.) It also returns all dependencies that do not resolve to any
        /// object at all.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public static void ListSourceFileDependencies(VirtualInstrument vi, bool traverseEntireTree,
            List<SourceFile> hierarchy, List<QualifiedName> unresolvedDependencies)
        {
            // The caller's list receives vi.File first. With traverseEntireTree true, the walk
            // goes depth-first over all VI dependencies; otherwise only direct ones are added. A
            // file already listed is not revisited, which ends the walk on recursive hierarchies.
            // Non-VI dependencies are ignored, and each unresolved name is recorded once.
            hierarchy.Add(vi.File);
            foreach (var dependency in ((IQualifiedScope)vi).GetExternalDependencies(QualifiedDependentDepths.All))
            {
                // This relies on IQualifiedScope.GetExternalDependencies(QualifiedDependentDepths.All) only returning resolvable dependencies.
                var dependentObject = dependency.QualifiedObjects.FirstOrDefault();
                if (dependentObject == null)
                {
                    if (!unresolvedDependencies.Contains(dependency.Name))
                    {
                        unresolvedDependencies.Add(dependency.Name);
                    }
                    continue;
                }
                var dependentVirtualInstrument = dependentObject as VirtualInstrument;
                if (dependentVirtualInstrument == null)
                {
                    continue;
                }
                if (!hierarchy.Contains(dependentVirtualInstrument.File))
                {
                    if (traverseEntireTree)
                    {
                        ListSourceFileDependencies(dependentVirtualInstrument, traverseEntireTree, hierarchy, unresolvedDependencies);
                    }
                    else
                    {
                        hierarchy.Add(dependentVirtualInstrument.File);
                    }
                }
            }
        }
        /// <summary>
        /// Each cycle lists VIs in call order, starting at startVI, without repeating startVI at
        /// the end. Example: if A calls B and B calls A, the result is [[A, B]]; if A calls itself,
        /// it is [[A]]. When the target supports recursion, only cycles with at least one
        /// non-reentrant VI are returned.
        /// </summary>
        internal List<List<VirtualInstrument>> RecursiveFindCycles(VirtualInstrument startVI)
        {
            HashSet<VirtualInstrument> currentHierarchy = new HashSet<VirtualInstrument>();
            Dictionary<VirtualInstrument, List<List<VirtualInstrument>>> viPathsBackToStart = new Dictionary<VirtualInstrument, List<List<VirtualInstrument>>>();

            RecursiveFindCyclesHelper(startVI, startVI, currentHierarchy, viPathsBackToStart);

            // The helper always records startVI first, so this key exists.
            List<List<VirtualInstrument>> allCycles = viPathsBackToStart[startVI];
            // What the result is depends on whether the compiler supports recursion.
            if (!_targetServices.CompileTarget.IsRecursionSupported())
            {
                return allCycles;
            }

            // But if the compiler supports recursion, filter the cycles...
            List<List<VirtualInstrument>> results = new List<List<VirtualInstrument>>();
            foreach (List<VirtualInstrument> cycle in allCycles)
            {
                bool isBadCycle = false;
                foreach (VirtualInstrument segment in cycle)
                {
                    if (!(segment.IsReentrant))
                    {
                        isBadCycle = true;
                        break;
                    }
                }
                if (isBadCycle)
                {
                    results.Add(cycle);
                }
            }
            return results;
        }

        /// <summary>
        /// viPathsBackToStart maps each visited VI to its paths back to startVI, and each path
        /// begins at that VI. A VI already in the map is not walked again; its stored paths are
        /// reused. currentHierarchy holds the VIs on the current call stack.
        /// </summary>
        private void RecursiveFindCyclesHelper(VirtualInstrument startVI, VirtualInstrument currentVI, HashSet<VirtualInstrument> currentHierarchy, Dictionary<VirtualInstrument, List<List<VirtualInstrument>>> viPathsBackToStart)
        {
            currentHierarchy.Add(currentVI);

            List<List<VirtualInstrument>> outEdges;
            if (!viPathsBackToStart.TryGetValue(currentVI, out outEdges))
            {
                outEdges = new List<List<VirtualInstrument>>();
                viPathsBackToStart[currentVI] = outEdges;
            }

            // Check all out edges...
            foreach (IQualifiedObject target in currentVI.GetAllDependencyObjects(QualifiedDependentDepths.All))
            {
                VirtualInstrument targetVI = target as VirtualInstrument;
                if (targetVI == null) continue;

                if (startVI == targetVI)
                {
                    // We found a cycle
                    List<VirtualInstrument> cycle = new List<VirtualInstrument> { currentVI };
                    outEdges.Add(cycle);
                    continue;
                }

                // We don't need to traverse if the target vi is already in our current hierarchy
                if (currentHierarchy.Contains(targetVI)) continue;

                //Since we mainly want to know "when we start from the start vi, can we get back to the start vi again"
                //We don't need to double check the paths of the vis that were already checked
                if (!viPathsBackToStart.ContainsKey(targetVI))
                {
                    RecursiveFindCyclesHelper(startVI, targetVI, currentHierarchy, viPathsBackToStart);
                }
                var targetOutEdges = viPathsBackToStart[targetVI];
                if (targetOutEdges == null || targetOutEdges.Count == 0) continue;

                // Each path from the target gets currentVI prepended. Example: B's path [B]
                // becomes [A, B] when seen from A.
                foreach (var oldCycle in targetOutEdges)
                {
                    var newCycle = new List<VirtualInstrument>(oldCycle.Count + 1);
                    newCycle.Add(currentVI);
                    newCycle.AddRange(oldCycle);

                    outEdges.Add(newCycle);
                }
            }
            currentHierarchy.Remove(currentVI);
        }

        /// <summary>
        /// This finds transitive callers through the root scope's dependency sources. Each caller
        /// is listed once, vi itself is never included, and the list is empty when nothing calls
        /// vi.
        /// </summary>
        private static List<VirtualInstrument> FindAllVIsThatDependOnUs(VirtualInstrument vi)
        {
            var rootScope = vi.File.Envoy.RootScope;
            List<VirtualInstrument> results = new List<VirtualInstrument>();
            Stack<VirtualInstrument> toProcess = new Stack<VirtualInstrument>();
            toProcess.Push(vi);

            while (toProcess.Count > 0)
            {
                var current = toProcess.Pop();
                foreach (IQualifiedDependency dependency in rootScope.GetDependencySources(current))
                {
                    var dependentVi = ((Element)dependency.Dependent).GetFirstAncestorOfType<VirtualInstrument>();
                    if (dependentVi != null && dependentVi != vi && !results.Contains(dependentVi))
                    {
                        results.Add(dependentVi);
                        toProcess.Push(dependentVi);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Reflects semantic changes in a top-down manner down the heirachy
        /// </summary>
        private static void NotifyVIsOfSemanticChanges(VirtualInstrument messagingVI)
        {
            // Validity of null counts as invalid. When the VI is valid, every invalid-dependency
            // message targeting its file is removed from all transitive callers. When it is
            // invalid, one shared message object is added to each caller that has no such message
            // yet.
            var sourceFile = messagingVI.File;
            var allDependentVIs = FindAllVIsThatDependOnUs(messagingVI);
            bool isValid = messagingVI.IsSemanticallyValid == true;            
            if (isValid)
            {
                // Remove the messages that reported this VI as a semantically invalid dependency
                foreach (VirtualInstrument vi in allDependentVIs)
                {
                    MessageCollection messages = vi.Messages;
                    var messagesToRemove = new List<Message>(messages.Where(m => m.Category == _LinkingMessageCategoryString &&
                                                                                 m.Code == _SemanticallyInvalidDependencyLinkingMessageCode &&
                                                                                 ((LinkingMessage)m).TargetFile == sourceFile));
                    foreach (var message in messagesToRemove)
                    {
                        vi.Messages.Remove(message);
                    }
                }
            }
            else
            {
                LinkingMessage message = new LinkingMessage(messagingVI, MessageSeverity.Error, _LinkingMessageCategoryString,
                    _SemanticallyInvalidDependencyLinkingMessageCode, sourceFile, messagingVI.Name, sourceFile,
                    "Error in dependent VI: " + messagingVI.Name);
                foreach (VirtualInstrument vi in allDependentVIs)
                {
                    MessageCollection messages = vi.Messages;

                    // Don't add duplicate messages to the VI when CheckLinkingValidity has already happend
                    var matchedMessages = new List<Message>(messages.Where(m => m.Category ==
                        _LinkingMessageCategoryString &&
                        m.Code == _SemanticallyInvalidDependencyLinkingMessageCode &&
                        ((LinkingMessage)m).TargetFile == sourceFile));
                    if (!matchedMessages.Any())
                    {
                        // add new message that will be the new cause of dependent VI semantic invalidity
                        messages.Add(message);
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the collection contains a LinkingMessage with the same target information
        /// as another LinkingMessage being searched for
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private static bool CollectionContainsLinkingMessage(MessageCollection messageCollection, LinkingMessage messageToFind)
        {
            // A message matches when it has the linking category and the same code, and is either
            // the same object, has the same non-null target file, or has an equal target name.
            var targetFile = messageToFind.TargetFile;
            var targetName = messageToFind.TargetName;
            var targetCode = messageToFind.Code;

            return messageCollection.Where(m =>
            {
                if (m.Category == _LinkingMessageCategoryString && m.Code == targetCode)
                {
                    if (m != messageToFind)
                    {
                        if (((LinkingMessage)m).TargetFile != targetFile || targetFile == null)
                        {
                            return ((LinkingMessage)m).TargetName.Equals(targetName);
                        }
                    }
                    return true;
                }
                return false;
            }).Any();
        }

        private static void NotifyVIsOfLinkingChanges(VirtualInstrument vi, bool addMessage, IEnumerable<LinkingMessage> messagesToAddOrRemove)
        {
            // Call to a VI some where up the stack that the dependencies are invalid so their semantic
            // analysis can be redone.
            Verifier.VerifyArgumentIsNotNull(messagesToAddOrRemove, "messagesToAddOrRemove");

            // Adding skips any caller whose own name equals the message target and any caller that
            // already holds a matching message. Removal is by reference, so only the exact objects
            // passed in are removed.
            List<VirtualInstrument> allDependentVIs = FindAllVIsThatDependOnUs(vi);

            if (addMessage)
            {
                foreach (VirtualInstrument allDependentVI in allDependentVIs)
                {
                    MessageCollection messageCollection = allDependentVI.Messages;
                    foreach (LinkingMessage currentValidityMessage in messagesToAddOrRemove)
                    {
                        if (!CollectionContainsLinkingMessage(messageCollection, currentValidityMessage) &&
                            !allDependentVI.Name.Equals(currentValidityMessage.TargetName))
                        {
                            messageCollection.Add(currentValidityMessage);
                        }
                    }
                }
            }
            else
            {
                foreach (VirtualInstrument allDependentVI in allDependentVIs)
                {
                    foreach (LinkingMessage currentValidityMessage in messagesToAddOrRemove)
                    {
                        allDependentVI.Messages.Remove(currentValidityMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a list of VIs that reside within a source file.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter", Justification = "TODO")]
        private void PopulateVIsFromSourceFiles(IList<SourceFile> sources, ref List<DFIR.VirtualInstrument> dfirVIs, out List<VI.SourceModel.VirtualInstrument> vis)
        {
            // dfirVIs is aligned with sources index for index, and a null list is first filled
            // with nulls. Each null entry is built here and checked for semantic errors and bad
            // cycles; entries already supplied are used as they are. The first VI with a problem
            // throws SemanticAnalysisException, leaving later entries unbuilt.
            vis = new List<VirtualInstrument>(sources.Count);

            if (dfirVIs == null)
            {
                dfirVIs = new List<DFIR.VirtualInstrument>(sources.Count);
                for (int i = 0; i < sources.Count; ++i)
                {
                    dfirVIs.Add(null);
                }
            }

            for (int index = 0; index < sources.Count; ++index)
            {
                VirtualInstrument vi = (VirtualInstrument)sources[index].MainDefinition;
                vis.Add(vi);

                if (dfirVIs[index] == null)
                {
                    DFIR.VirtualInstrument dfirVI = CreateDFIRForVI(vi);
                    dfirVIs[index] = dfirVI;

                    List<SemanticAnalysisNodeMessagePair> analysisMessages;
                    bool hasSemanticErrors = GetSemanticErrors(dfirVI, out analysisMessages);

                    var recursionErrors = RecursiveFindCycles(vi);
                    if (recursionErrors.Any())
                    {
                        // analysisMessages is read below, so make sure it isn't null.
                        if (analysisMessages == null)
                        {
                            analysisMessages = new List<SemanticAnalysisNodeMessagePair>();
                        }
                        analysisMessages.Add(new SemanticAnalysisNodeMessagePair(dfirVI, new SemanticUserMessage(SemanticUserMessageSeverity.Error, SemanticUserMessageCategory.RecursiveTree, 0, "This VI is involved in a bad recursive cycle.")));
                    }

                    if (hasSemanticErrors || recursionErrors.Any())
                    {
                        throw new SemanticAnalysisException(dfirVI, dfirVI, analysisMessages,
                            String.Format("We cannot compile the VI named {0}; Semantic analysis found errors in it.\nLook at the Messages window for more information.", dfirVI.Name));
                    }

                }
            }
        }

        private bool GetSemanticErrors(DFIR.VirtualInstrument dfirVI, out List<SemanticAnalysisNodeMessagePair> analysisMessages)
        {
            // This stays null when there are no errors.
            analysisMessages = null;

            SemanticAnalyzer typeProp = new SemanticAnalyzer(dfirVI, _targetServices.CompileTarget);
            typeProp.CheckSemantics();

            bool hasSemanticErrors = typeProp.AnyErrors();
            if (hasSemanticErrors)
            {
                analysisMessages = typeProp.ListAllNodeUserMessages(false);
            }
            return hasSemanticErrors;
        }

        private static DFIR.VirtualInstrument CreateDFIRForVI(VI.SourceModel.VirtualInstrument vi)
        {
            DFIRBuilder builder = new DFIRBuilder();
            builder.VisitVirtualInstrument(vi);
            return builder.DFIRVI;
        }

        /// <summary>
        /// Recursive method to trace all the source files of the VIs that the given VI depends on.
        /// </summary>
        /// <param name="vi"></param>
        /// <returns></returns>        
        private static IList<SourceFile> ListSourceFileDependencies(VirtualInstrument vi)
        {
            // The walk is full depth and depth-first, with this VI's own file first. Unresolved
            // and non-VI dependencies are skipped.
            var hierarchy = new List<SourceFile>();
            RecursiveListSourceFileDependencies(vi, ref hierarchy);

            return hierarchy;
        }

        private static void RecursiveListSourceFileDependencies(VirtualInstrument vi, ref List<SourceFile> hierarchy)
        {
            hierarchy.Add(vi.File);
            foreach (var dependency in ((IQualifiedScope)vi).GetExternalDependencies(QualifiedDependentDepths.All))
            {
                // This relies on IQualifiedScope.GetExternalDependencies(QualifiedDependentDepths.All) only returning resolvable dependencies.
                var dependentObject = dependency.QualifiedObjects.FirstOrDefault();
                var dependentVirtualInstrument = dependentObject as VirtualInstrument;

                if (dependentVirtualInstrument != null && !hierarchy.Contains(dependentVirtualInstrument.File))
                {
                    RecursiveListSourceFileDependencies(dependentVirtualInstrument, ref hierarchy);
                }
            }
        }

        private static VICompilerService GetCompilerService(SourceFile file)
        {
            // This returns null when the file has no envoy or its envoy offers no
            // VICompilerService.
            if (file == null || file.Envoy == null) { return null; }

            return file.Envoy.QueryService<IVICompilerService>().FirstOrDefault() as VICompilerService;
        }

        private ITargetCompilerServices GetTargetServices(SourceFile file)
        {
            if (file == null || file.Envoy == null) { return null; }

            return file.Envoy.FindTargetCompilerServices(Host);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Compiles all dependencies of the <see cref="VirtualInstrument"/> on to the current target services.
        /// </summary>
        public void Compile()
        {
            this.Compile(_targetServices);
        }

        /// <summary>
        /// Compiles all dependencies of the <see cref="VirtualInstrument"/> on to the specified <paramref name="targetServicesOverride"/>.
        /// </summary>
        /// <param name="targetServicesOverride"></param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Ignore all compilation exceptions. We will mark the VI as bad.")]
        public void Compile(ITargetCompilerServices targetServicesOverride)
        {
            // An open transaction or a pending load drops the current executable, so no outdated
            // one stays runnable.
            if (SourceFile.TransactionManager.IsTransactionStarted)
            {
                DisconnectExecutionVI();
                return;
            }

            // Compile the entire hierarchy that we are dependent on, rather than the directed hierarchy
            if (VirtualInstrument.File.Envoy.Project.LoadsPending)
            {
                DisconnectExecutionVI();
                return;
            }

            // if the DFIR is current, we don't need to recompile
            if (_lastCompileCompleted != _compileCounter || ExecutionVI == null)
            {
                // Compile all the dependencies
                IList<SourceFile> listOfSourceFiles = ListSourceFileDependencies(VirtualInstrument);
                // The load state is rechecked after the dependency walk, so a load that began
                // during the walk also stops the compile.
                if (VirtualInstrument.File.Envoy.Project.LoadsPending)
                {
                    DisconnectExecutionVI();
                    return;
                }
                // There is one entry per listed file, in the same order, which keeps the DFIR list
                // below aligned with listOfSourceFiles for PopulateVIsFromSourceFiles.
                IEnumerable<VICompilerService> allOpenVIs = 
                    listOfSourceFiles.Select((file) => { return GetCompilerService(file); });

                // After the flush, every listed VI has its current analysis reflected or marked as
                // failed before HasSourceErrors reads the messages.
                FlushReflectionQueue(allOpenVIs); // Just an optimization to resume when something blocks on the VI.
                if (!HasSourceErrors())           // consider making this completely lazy: do not base our DFIR on current semantic errors.
                {
                    // Get a list of VIs that we need to compile
                    List<DFIR.VirtualInstrument> allDFIRVIs = new List<DFIR.VirtualInstrument>(listOfSourceFiles.Count);
                    // Each analyzed DFIR is taken and cleared, so it serves only one compile. The
                    // CompileCounter setter later calls RegenerateDFIRIfNeeded to queue a fresh
                    // analysis.
                    foreach (var service in allOpenVIs)
                    {
                        // Copy the DFIR we generated
                        service._lastCompileCompleted = service._compileCounter;
                        service.DisconnectExecutionVI();
                        allDFIRVIs.Add(service._analyzedDFIR);
                        service._analyzedDFIR = null;
                    }
                    try
                    {
                        // Populate any VIs with null DFIR
                        List<VI.SourceModel.VirtualInstrument> allOurVIs;
                        this.PopulateVIsFromSourceFiles(listOfSourceFiles, ref allDFIRVIs, out allOurVIs);
                        // One package is built and deployed for the VI being compiled. Every VI in
                        // the hierarchy then gets its execution VI from that package by name.
                        var VICompileSpec = new VICompileSpec(VirtualInstrument, targetServicesOverride.CompileTarget);
                        var builtPackage = targetServicesOverride.CompileTarget.Compile(VICompileSpec);
                        var deployedPackage = targetServicesOverride.DeployTarget.Deploy(builtPackage);

                        foreach (var ourVi in allOpenVIs)
                        {
                            var executionVI = targetServicesOverride.ExecutionTarget.GetVI(deployedPackage, ourVi.VirtualInstrument.Name.ToString());
                            ourVi.ExecutionVI = executionVI;
                            if (executionVI == null) continue;
                            var oldVIDataContext = ourVi.VIDataContext;
                            ourVi.VIDataContext = executionVI.GetDataContext();

                            // The reserved state and data set consulted here belong to the VI
                            // of the current loop entry.
                            if (oldVIDataContext != null && ourVi.VirtualInstrument.IsReserved)
                            {
                                // Push the current data set to the cache.
                                ourVi.VIDataContext.CopyMatchingFrom(oldVIDataContext);
                            }
                            else
                            {
                                // Pull the data set from the cache.
                                ourVi.VIDataContext.CopyMatchingFrom(ourVi.VirtualInstrument.GetCurrentDataSet());
                            }
                        }
                        // Only this service listens for its own execution stopping.
                        if (ExecutionVI != null)
                        {
                            ExecutionVI.ExecutionStopped += HandleExecutionStopped;
                        }
                    }
                    // just catching all for now because we want to not kill ourselves too heavily
                    // if eg. you delete all items on diagram and have an unrun floating message
                    // because you cancelled out of a pl dialogue
                    catch (Exception)
                    {
                        // The added error message makes HasSourceErrors true, so Panel falls back
                        // to the static front panel.
                        DisconnectExecutionVI();
                        string errorString = "Compilation failed to complete. The VI has become corrupt.\n" +
                                             "Try undoing or deleting your most recent changes.";
                        VirtualInstrument.Messages.Add(new Message(VirtualInstrument, MessageSeverity.Error, SemanticAnalysisReflectionVisitor.TypePropCategoryString, 0, errorString));
                    }
                }
            }
            // This restores the data context when no recompile was needed but the context had been
            // cleared.
            if (VIDataContext == null && ExecutionVI != null)
            {
                VIDataContext = ExecutionVI.GetDataContext();
            }
        }

        /// <summary>
        /// Creates a string that contains the message information of the exception for all inner exceptions.
        /// </summary>
        private static string CreateExceptionMessage(Exception exception)
        {
            // Example: an exception with message "boom" and an inner IOException with an empty
            // message gives "Exception: boom", then "Inner exception: IOException", then a stack
            // trace. Only the innermost exception's stack trace is included.
            StringBuilder message = new StringBuilder("\n\nException: ");
            if (exception.Message.Length == 0)
            {
                message.Append(exception.GetType().Name);
            }
            else
            {
                message.Append(exception.Message);
            }
            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
                message.AppendLine().Append("Inner exception: ");
                if (exception.Message.Length == 0)
                {
                    message.Append(exception.GetType().Name);
                }
                else
                {
                    message.Append(exception.Message);
                }
            }
            message.AppendLine().Append(exception.StackTrace);

            return message.ToString();
        }

        /// <summary>
        /// Starts execution of a <see cref="VirtualInstrument"/>.
        /// </summary>
        /// <example>
        /// This example starts the execution of a <see cref="VIEditor"/>.
        /// <code>
        /// VIEditor editor = envoy.Edit&lt;VIEditor&gt;();
        /// editor.StartRun();
        /// </code>
        /// </example>
        public void StartRun()
        {
            // ExecutionVI is set only by a Compile that deployed, and is null otherwise.
            ExecutionVI.StartRun(VIDataContext);
        }

        #endregion

        /// <summary>
        /// Determines whether this instance has source errors.
        /// </summary>
        public bool HasSourceErrors()
        {
            // The placeholder messages below are added only when the VI has no messages at all, so
            // repeated calls do not stack them. A pending deferred analysis, or a VI never
            // analyzed, counts as having errors.
            if (SourceFile == null)
            {
                return false;
            }

            // Make sure type propagation has occurred
            if (_deferTypeProps && !IsSemanticAnalysisComplete)
            {
                if (VirtualInstrument.Messages.Count == 0)
                {
                    VirtualInstrument.Messages.Add(new Message(VirtualInstrument, MessageSeverity.Error, SemanticAnalysisReflectionVisitor.TypePropCategoryString, 0, "Load is not complete."));
                }
                return true;
            }
            if (!VirtualInstrument.IsSemanticallyValid.HasValue)
            {
                if (VirtualInstrument.Messages.Count == 0)
                {
                    VirtualInstrument.Messages.Add(new Message(VirtualInstrument, MessageSeverity.Error, SemanticAnalysisReflectionVisitor.TypePropCategoryString, 0, "Type propagation has not occurred yet on this VI."));
                }
                return true;
            }

            if (SourceFile.AllMessages != null)
            {
                foreach (Message message in SourceFile.AllMessages)
                {
                    if (message.Severity == MessageSeverity.Error)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the execution VI used to run and debug the <see cref="VirtualInstrument"/>.
        /// </summary>
        public IExecutionVI ExecutionVI
        {
            get { return _executionVI; }
            set
            {
                _executionVI = value;
                OnPropertyChanged("ExecutionVI");
            }
        }

        /// <summary>
        /// Gets or sets the data context used to run and debug the <see cref="VirtualInstrument"/>.
        /// </summary>
        public IDataContext VIDataContext
        {
            get { return _viDataContext; }
            set
            {
                _viDataContext = value;
                OnPropertyChanged("VIDataContext");
            }
        }

        /// <summary>
        /// Gets the <see cref="VI.SourceModel.VirtualInstrument"/> UI control used to represent user interface elements in applications.
        /// </summary>
        /// <remarks>
        /// This property triggers generation of <see cref="DFIR"/> if it has not been previously generated.
        /// </remarks>
        public FrameworkElement Panel
        {
            get
            {
                // When there are errors, a static panel is built from the front panel's XAML with
                // events disabled. ExecutionVI may be null at that point.
                Compile();
                if (HasSourceErrors())
                {
                    string xaml = VirtualInstrument.FrontPanel.GetXaml(XamlGeneratorOption.CompileTime, XamlPlatformOption.WPF);
                    var panel = new FrontPanelRuntimeOwner();
                    panel.AddContent((Panel)System.Windows.Markup.XamlReader.Parse(xaml), ExecutionVI);
                    return panel;
                }
                return ExecutionVI.Panel;
            }
        }

        /// <summary>
        /// Gets the compile counter value.
        /// </summary>
        public int CompileCounter
        {
            get { return _compileCounter; }
            private set
            {
                // Propagation happens only on the first change after a compile. Example: with the
                // counter at 5 and the last compile at 5, setting 6 propagates; setting 7 while
                // the last compile is still 5 does nothing.
                bool beenCompiled = _compileCounter == _lastCompileCompleted && value != _lastCompileCompleted && SourceFile != null;

                _compileCounter = value;

                if (beenCompiled)
                {
                    // notify all parent level VIs that they too have been "changed"
                    List<VirtualInstrument> allVIsThatDependOnUs = FindAllVIsThatDependOnUs(VirtualInstrument);
                    if (allVIsThatDependOnUs.Count > 0) // To optimize to avoid iterating over sub-VIs when unnecessary
                    {
                        foreach (VirtualInstrument user in allVIsThatDependOnUs)
                        {
                            var compilerService = GetCompilerService(user.File);
                            if (compilerService != null)
                            {
                                // The field is bumped rather than the property, so propagation
                                // stops here. The caller list is already the full transitive set.
                                compilerService._compileCounter++;
                                compilerService.RegenerateDFIRIfNeeded();
                            }
                        }
                    }

                    // The list starts with this VI's own file, so this service also regenerates
                    // its own DFIR.
                    foreach (var sourceFile in ListSourceFileDependencies(VirtualInstrument))
                    {
                        var vi = sourceFile.MainDefinition as VI.SourceModel.VirtualInstrument;
                        if (vi != null)
                        {
                            GetCompilerService(vi.File).RegenerateDFIRIfNeeded();
                        }
                    }
                }
            }
        }

        public void IncrementCompileCounter()
        {
            CompileCounter++;
        }

        private void RegenerateDFIRIfNeeded()
        {
            // Regeneration happens only when Compile has consumed the DFIR and no analysis is owed
            // for the current counter. A deferred service waits for loads to finish instead.
            if (_analyzedDFIR == null && _lastAnalysisStarted == AnalysisCounter
                && !_deferTypeProps)
            {
                AnalysisCounter++;
                ScheduleSemanticAnalysis();
            }
        }

        #endregion

        /// <summary>
        /// Shows the runtime panel window.
        /// </summary>
        public void ShowRuntimePanelWindow()
        {
        }

        /// <summary>
        /// Schedules semantic analysis when an editor is attached, unless it is deferred.
        /// </summary>
        public void EditorAttached()
        {
            if (!_deferTypeProps)
            {
                ScheduleSemanticAnalysisIfNeeded();
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// This adds or removes one reservation on every file in the full hierarchy, including this
        /// VI's own file.
        /// </summary>
        internal static void Reserve(VirtualInstrument virtualInnstrument, bool activated)
        {
            VICompilerService service;
            foreach (SourceFile file in ListSourceFileDependencies(virtualInnstrument))
            {
                service = VICompilerService.GetCompilerService(file);
                service.ReservedCount += activated ? 1 : -1;
            }
        }

        private bool _lockModel;
        public bool LockModel
        {
            get
            {
                return _lockModel;
            }
            set
            {
                if( _lockModel != value)
                {
                    _lockModel = value;
                    OnPropertyChanged( "LockModel");
                }
            }
        }
        public bool IsSemanticAnalysisComplete
        {
            // This becomes true once ReflectDFIR has handled the current counter, whether the
            // reflection succeeded or failed.
            get { return _lastAnalysisCompleted == AnalysisCounter; }
        }

        private void ReEvaluateLock()
        {
            LockModel = ReservedCount > 0;
        }

        private int _reservedCount;
        private int ReservedCount
        {
            get
            {
                return _reservedCount;
            }
            set
            {
                // The count is clamped at zero, and the lock is re-evaluated only on a change
                // between 0 and 1. Example: 0 to 1 locks, 1 to 2 and 2 to 1 change nothing, and 1
                // to 0 unlocks.
                if (value < 0) { value = 0; }
                int oldValue = _reservedCount;
                if (oldValue !=  value )
                {
                    _reservedCount = value;
                    if (oldValue == 0 && _reservedCount == 1 ||
                        oldValue == 1 && _reservedCount == 0)
                    {
                        ReEvaluateLock();
                    }
                }
            }
        }
    }
}
