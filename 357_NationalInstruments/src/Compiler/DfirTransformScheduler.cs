using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Execute the DfirTransform objects from a provided list in a specific order. For each DfirTransform object, do the transform and then do any 
    /// necessary reflections.
    /// </summary>
    public sealed class DfirTransformScheduler
    {
        /// <summary>
        /// Shared by every scheduler instance, so each transform run gets a distinct number for its
        /// DOT file names; the lock keeps two concurrent runs from taking the same number.
        /// </summary>
        private static int _uniqueCallID = 0;
        private static readonly object _uniqueCallIDLock = new object();

        /// <summary>
        /// Static readonly and false, so the per-transform sanity check in the loop below never
        /// runs unless this initializer is changed.
        /// </summary>
        private static readonly bool _shouldRunSanityCheck = false;

        /// <summary>
        /// This dispatches transforms and reflections on the UI thread.  The job had to be factored out as a nested class in order to recirculate
        /// itself when its time runs out.  When its allotted time runs out, it will pick up where it left off in one of two ways:
        ///   1. If it was in the middle of a non-transformative transform (see IDfirTransform.IsReflectionOnly), then the remaining reflective 
        ///       transforms will be reperformed on the remaining reflectors.
        ///   2. Otherwise, the current transform will be thrown back into the queue, and the top of the stack will be executed.
        ///      
        /// Reflections will be dispatched within transactions, one at a time.  This permits us to process as many as possible before the timeout, which
        /// was important for large applications.  Newly recompiled code would otherwise stall.
        ///  
        /// Consider any object performing a reflection to be unstable and prone to changing from transaction to transaction, so do not
        /// operate on it 
        /// </summary>
        private sealed class ReflectionTransformActivity : NationalInstruments.Core.ScheduledActivity
        {
            private readonly DfirRoot _dfirRoot;
            private readonly Stack<IDfirTransformBase> _transforms;
            private readonly IScheduledActivityManager _scheduledActivityManager;
            private readonly ProgressToken _progressToken;
            private readonly CancellationTokenSource<CompileCancellationToken> _activityCancellationSource;
            /// <summary>
            /// Resume point handed over from a previous activity that ran out of time; null means
            /// start again from the graph's first reflector.
            /// </summary>
            private readonly IEnumerator<MocReflector> _unfinishedReflectors;


            public ReflectionTransformActivity(
                DfirRoot graph,
                Stack<IDfirTransformBase> transforms,
                IScheduledActivityManager scheduledActivityManager,
                CompileCancellationToken cancellationToken,
                ProgressToken progressToken,
                IEnumerator<MocReflector> unfinishedReflectors = null) : base(ActivityResourceAffinities.None, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, "Reflection Transform from Compiler for " + graph.Name)
            {
                _dfirRoot = graph;
                _transforms = transforms;
                _scheduledActivityManager = scheduledActivityManager;
                _progressToken = progressToken;
                // A linked source, so canceling this activity cancels its own token without
                // canceling the compile token it was created from.
                _activityCancellationSource = new CancellationTokenSource<CompileCancellationToken>(cancellationToken, scheduledActivityManager);
                _unfinishedReflectors = unfinishedReflectors;
            }

            public override bool IsValid()
            {
                return true;
            }

            protected override async Task<bool> OnDoWorkAsync()
            {
                try
                {
                    // in the case that the activity, for whatever reason, didn't exit and we are here again
                    if (!_activityCancellationSource.IsCancellationRequested)
                    {
                        // A non-null result means a transaction was refused part way through a
                        // transform; that transform has been pushed back onto the stack and the
                        // enumerator still points at the reflector that refused.
                        var currentlyRemainingReflectors = DoTransformsInUI(_dfirRoot, _transforms, _unfinishedReflectors, _activityCancellationSource.Token, _progressToken);

                        if (currentlyRemainingReflectors != null)
                        {
                            // Wait out any active high-priority work before queueing a follow-up
                            // activity, so resumed reflections do not compete with it.
                            await CompilerAsyncHelpers.StarveWhileActiveHighPriorityAsync(_activityCancellationSource.Token, _dfirRoot.CompileSpecification, "OnDoWorkAsync");

                            // We ran out of time but not in the middle of a text transaction.  Recirculate and start over.
                            var activity = new ReflectionTransformActivity(_dfirRoot, _transforms, _scheduledActivityManager, _activityCancellationSource.Token, _progressToken, currentlyRemainingReflectors);

                            // Current is the reflector whose transaction was refused, so the
                            // follow-up starts only once that transaction has ended and resumes at
                            // that same reflector.
                            await currentlyRemainingReflectors.Current.RunActivityAfterCurrentTransactionCompletedAsync(activity);
                        }
                    }

                    // else we were already asked to cancel before we could get any work done
                }
                catch (System.OperationCanceledException)
                {
                    // Eat any cancellations that leak up to here and return as a gracefully canceled message.
                }
                catch (System.Exception e) when (CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(e))
                {
                    // Unfortunately, we can't rely on the front end to catch exceptions and report them.  This is because the compile
                    // task with the front end may already have returned, and we would not be able to cancel this background task
                    // before it has a chance to start, so the catch in the FrontEndCompileCommand would never see this exception.
                    //
                    // The only reason this code is dedicated to finding the popped MocReflector popped is to attach the exception
                    // to a User Message.  It is totally acceptable to just "kinda know" the exception happened, still stop here,
                    // and truncate the work we were trying to do in the background.
                    CompileHelper.LogException(e, "Unhandled exception found while doing reflection transforms on " + _dfirRoot.Name + ".");
                    // Any reflector will do here; it is only used to show the exception to the
                    // user, and a graph with no reflectors just logs it.
                    var reflector = _dfirRoot.GetFirstOrDefaultReflector();
                    if (reflector != null)
                    {
                        await reflector.ReflectGeneralFrontEndCompileExceptionAsync(e, _dfirRoot.UnqualifiedProjectItemName);
                    }
                }

                // Always reports completion, including after cancellation or an exception, so the
                // activity is never rescheduled by its manager.
                return true;
            }

            protected override void OnCancelling()
            {
                base.OnCancelling();
                // Stops DoTransformsInUI at its next check and also stops any transform already
                // running inside a transaction, since both read this token.
                _activityCancellationSource.Cancel();
            }

            /// <summary>
            /// Returns null when every reflection transform on top of the stack has run, on
            /// cancellation, or when a non-reflection transform is on top; returns the enumerator
            /// only when a transaction was refused.
            /// </summary>
            private static IEnumerator<MocReflector> DoTransformsInUI(DfirRoot graph, Stack<IDfirTransformBase> transforms, IEnumerator<MocReflector> unfinishedReflectors, CompileCancellationToken cancellationToken, ProgressToken progressToken)
            {
                while (transforms.Count > 0)
                {
                    // exit if cancel has been requested
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return null;
                    }
                    var nextTransform = transforms.Peek() as IDfirReflectionTransform;

                    // Stops at the first non-reflection transform; that one and everything below
                    // it are left on the stack.
                    if (nextTransform == null)
                    {
                        // The next transform is not an IDfirReflectionTransform, so return.
                        return null;
                    }
                    // Pop before running so a finished transform is not run again; a refused
                    // transform is pushed back below.
                    transforms.Pop();

                    // Only the first transform handled in this call resumes from the saved
                    // reflector; clearing it makes each later transform start from the first
                    // reflector.
                    var reflectors = unfinishedReflectors;
                    unfinishedReflectors = null;
                    if (reflectors == null)
                    {
                        reflectors = graph.GetReflectors().GetEnumerator();
                        // The enumerator is advanced to the first item before the do/while reads
                        // Current, so the body always runs once; this assumes the graph has at
                        // least one reflector.
                        reflectors.MoveNext();
                    }

                    do
                    {
                        // exit if cancel has been requested
                        if (cancellationToken.IsCancellationRequested)
                        {
                            return null;
                        }
                        var reflector = reflectors.Current;
                        if (nextTransform.ImplementsMyReflectionInterface(reflector) && !reflector.IsStale)
                        {
                            // Here every strategy except ThreadIndependent asks for scaffolding
                            // information, which differs from the check in DoReflectionsAsync.
                            bool calculateScaffoldingInformation = nextTransform.ThreadAndHierarchyLockingStrategy != ThreadAndHierarchyLockingStrategy.CanRunOnBackgroundThread;

                            // In the future, we may want to permit the transforms to get a pointer to the "allotted time" to the interior of their
                            // functions, so that they could acknowledge that they are spending a long time processing and send us back notice they are done.
                            // As for now, they need to stop themselves by marking whatever reflectors (if any) not complete when the text ends, since there's
                            // no specific list of things we're waiting for- just the amount of time passed.
                            var performTransform = new System.Action(() =>
                            {
                                // Checked again inside the action because the transaction can
                                // start later, after cancellation has been requested.
                                if (!cancellationToken.IsCancellationRequested)
                                {
                                    nextTransform.Execute(graph, cancellationToken);
                                }
                            });
                            // Returns false when the transaction could not be entered, for example
                            // after time ran out; the transform then has not run for this
                            // reflector.
                            var allowed = reflector.DoInTransaction(nextTransform.GetType().Name, calculateScaffoldingInformation, performTransform);

                            if (!allowed)
                            {
                                // If we weren't allowed to perform our transaction, it's probably because of one of two reasons.
                                //   1. The activity has timed-out before we could start, and is being shut down.
                                //   2. The text has either completed or timed-out within some other large, ongoing activity.
                                //
                                // If we were canceled, skip without pushing back anything so we can retire and move on.
                                // If we were not canceled, but we were not allowed to enter the transaction,
                                //      (1) Push nextTransform back onto transforms, as the next performable operation.
                                //      (2) Return 'reflectors' like the while loop would do to unhandle nextTransform as the remaining unfinished reflectors.
                                if (cancellationToken.IsCancellationRequested)
                                {
                                    return null;
                                }

                                transforms.Push(nextTransform);
                                return reflectors;
                            }
                        }
                    } while (reflectors.MoveNext());
                }

                // We executed all transforms.
                return null;
            }
        }

        /// <summary>
        /// Executes the tranforms given on the diagram model.
        /// </summary>
        /// <param name="graph">The diagram model which the transforms need to be run on.</param>
        /// <param name="staticTransformList">This has to be a Enumerable of IDfirTransformBase because We need to occasioanly run the ReflectTransform and it implements IDfirTransformBase.</param>
        /// <param name="cancellationToken"></param>
        /// <param name="progressToken"></param>
        /// <param name="scheduledActivityManager">The ScheduledActivityManager used for dispatching low-priority background work.</param>
        /// <returns>The run status of the transforms execution.</returns>
        public Task DoTransformsAsync(DfirRoot graph, IEnumerable<IDfirTransformBase> staticTransformList, CompileCancellationToken cancellationToken, ProgressToken progressToken, IScheduledActivityManager scheduledActivityManager)
        {
            Verifier.VerifyArgumentIsNotNull(graph, "graph");
            Verifier.VerifyArgumentIsNotNull(staticTransformList, "staticTransformList");
            Verifier.VerifyArgumentIsNotNull(cancellationToken, "cancellationToken");
            Verifier.VerifyArgumentIsNotNull(progressToken, "progressToken");

            // Reversed so the first transform in the list ends up on top of the stack and is
            // popped first.
            var transforms = new Stack<IDfirTransformBase>(staticTransformList.Reverse());
            return DoTransformsLoopAsync(graph, transforms, cancellationToken, progressToken, scheduledActivityManager);
        }

        private static async Task DoTransformsLoopAsync(DfirRoot graph, Stack<IDfirTransformBase> transforms, CompileCancellationToken cancellationToken, ProgressToken progressToken, IScheduledActivityManager scheduledActivityManager)
        {
            // Taken once per call, so the before and after DOT files of every transform in this
            // run share the same prefix.
            var thisCallID = 0;
            lock (_uniqueCallIDLock)
            {
                thisCallID = _uniqueCallID++;
            }

            while (transforms.Count > 0)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    CompileCanceledException.ThrowIt();
                }

                // Runs any reflection transforms now on top of the stack first, so the Pop below
                // only ever gets a non-reflection transform.
                await DoReflectionsAsync(graph, transforms, cancellationToken, progressToken, scheduledActivityManager);
                Log.Assert(2006683758u, transforms.Count == 0 || TryPeekNextReflectionTransform(transforms) == null, "Postcondition: Expected all reflection transforms on top of stack to be executed or cleared.");

                if (transforms.Count == 0)
                {
                    break;
                }

                var nextTransform = transforms.Pop();

                // A file name such as "3_A_B_SomeTransform_before.DOT" for call 3 on a definition
                // named "A::B".
                DotGraphGenerator.WriteDotFile(graph, thisCallID + "_" + GetCompilableDefinitionNameStringWithCustomUnderscoreSeparator(graph.Name) + "_" + nextTransform.GetType().Name + "_before.DOT");

                await DfirTransformHelpers.ExecuteTransformAsync(nextTransform, graph, cancellationToken);

                DotGraphGenerator.WriteDotFile(graph, thisCallID + "_" + GetCompilableDefinitionNameStringWithCustomUnderscoreSeparator(graph.Name) + "_" + nextTransform.GetType().Name + "_after.DOT");

                if (_shouldRunSanityCheck)
                {
                    RunSanityCheck(graph, validateTypeProp: false);
                }
            }
        }
        
        /// <summary>
        /// It gives the fully qualified name of the transform and replaces "::" with "_" for ease of identifying the 
        /// different 'dot' files and passing it to WriteDotFile as only '::' and '\' are not allowed in the file name.
        /// </summary>
        private static string GetCompilableDefinitionNameStringWithCustomUnderscoreSeparator(CompilableDefinitionName name)
        {
            // Example: "Lib::Class::Method" becomes "Lib_Class_Method".
            return name.ToNameDisplayString().Replace("::", "_");
        }

        /// <summary>
        /// Checks the provided <see cref="DfirRoot"/> for sanity.
        /// </summary>
        private static void RunSanityCheck(DfirRoot dfirRoot, bool validateTypeProp)
        {
            var sanityChecker = new SanityChecker(validateTypeProp);
            sanityChecker.CheckSanity(dfirRoot);
        }

        /// <summary>
        /// Executes all the <see cref="IDfirReflectionTransform"/> at the top of the transforms stack.
        /// </summary>
        private static async Task DoReflectionsAsync(DfirRoot graph, Stack<IDfirTransformBase> transforms, CompileCancellationToken compileCancelToken, ProgressToken progressToken, IScheduledActivityManager scheduledActivityManager)
        {
            var reflectionTransform = TryPeekNextReflectionTransform(transforms);
            if (reflectionTransform == null)
            {
                // If the next top transform is not a DfirReflectionTransform, there is nothing to do.
                return;
            }

            // Checked only here because the scheduled activity manager is needed only when at
            // least one reflection transform will run.
            Verifier.VerifyArgumentIsNotNull(scheduledActivityManager, nameof(scheduledActivityManager));

            // When every reflector is stale, nothing would be reflected, so the reflection
            // transforms are dropped without ever reaching the UI thread.
            if (!graph.AreAnyReflectorsNotStale())
            {
                // The reflections will do nothing, so clear them all and return.
                while (TryPeekNextReflectionTransform(transforms) != null)
                {
                    transforms.Pop();
                }

                return;
            }

            while (reflectionTransform != null)
            {
                // Checked once per transform, not per reflector, before any reflector is visited.
                await CompilerAsyncHelpers.StarveWhileActiveHighPriorityAsync(compileCancelToken, graph.CompileSpecification, nameof(DoReflectionsAsync));

                foreach (var reflector in graph.GetReflectors())
                {
                    compileCancelToken.ThrowIfCanceled();

                    if (reflectionTransform.ImplementsMyReflectionInterface(reflector) && !reflector.IsStale)
                    {
                        // Unlike the check in DoTransformsInUI, only CanRunOnBackgroundThread
                        // counts here, and that decides whether a reflection without a transaction
                        // may run off the UI thread.
                        bool calculateScaffoldingInformation = reflectionTransform.ThreadAndHierarchyLockingStrategy == ThreadAndHierarchyLockingStrategy.CanRunOnBackgroundThread;

                        if (reflectionTransform.NeedsTransaction)
                        {
                            await reflector.ReflectInTransactionAsync(graph, reflectionTransform, compileCancelToken);
                        }
                        else
                        {
                            // Both the transform's strategy and the feature toggle must allow it;
                            // otherwise the work is marshalled onto the UI thread.
                            var backgroundWorkAllowed = calculateScaffoldingInformation && CompilerFeatureToggles.IsNonTransactedReflectionsOnBackgroundThreadEnabled;

                            //  only perform background work for reflections if BOTH the transform has declared it can be done on the background AND the internal tests are prepared for it 
                            if (backgroundWorkAllowed)
                            {
                                // Runs on the current thread with no transaction, once for each
                                // matching reflector.
                                reflectionTransform.Execute(graph, compileCancelToken);
                            }
                            else
                            {
                                using (var systemTokenTranslator = compileCancelToken.AllocateSystemTokenTranslator())
                                {
                                    await scheduledActivityManager.RunUIActivityIfNecessaryAsync(systemTokenTranslator.SystemToken, $"Reflection transform on UI thread (no transaction): {reflectionTransform.GetType().Name} for {graph.Name}", systemToken =>
                                    {
                                        reflectionTransform.Execute(graph, compileCancelToken);
                                        return AsyncHelpers.CompletedTask;
                                    });
                                }
                            }
                        }
                    }
                }

                // The current transform is removed only after all reflectors have been visited; a
                // cancellation exception inside the loop leaves it on the stack.
                transforms.Pop();
                reflectionTransform = TryPeekNextReflectionTransform(transforms);
            }
        }

        /// <returns>returns top of the stack if the stack is DfirReflectionTransform or null.</returns> 
        private static IDfirReflectionTransform TryPeekNextReflectionTransform(Stack<IDfirTransformBase> transforms)
        {
            // Returns null for an empty stack so callers need no separate Count check.
            if (transforms.Count <= 0)
            {
                return null;
            }
            return transforms.Peek() as IDfirReflectionTransform;
        }

        /// <summary>
        /// This is a specialized version of DoReflectionsAsync. This method will allow a single reflection transform to be performed on the UI activity (so that long-lived
        /// transactions for any reflector does not block it), and it will then dispatch itself to the back of the line of queued up activities, only re-scheduling as long
        /// as there are still reflectors that need to be reflected upon with the current transform. If we are in this method, it is guaranteed that ONLY reflection transforms 
        /// will be executed and clean up any remaining work.  
        /// </summary>
        private static async Task DoReflectionsOnUIActivityAsync(DfirRoot graph, IDfirTransformBase nextTransform, Stack<IDfirTransformBase> transforms, CompileCancellationToken cancellationToken, ProgressToken progressToken, IScheduledActivityManager scheduledActivityManager)
        {
            // Unlike DoReflectionsAsync, the manager is required even when every reflector is
            // stale.
            Verifier.VerifyArgumentIsNotNull(scheduledActivityManager, nameof(scheduledActivityManager));

            if (graph.AreAnyReflectorsNotStale())
            {
                await CompilerAsyncHelpers.StarveWhileActiveHighPriorityAsync(cancellationToken, graph.CompileSpecification, nameof(DoReflectionsOnUIActivityAsync));

                // At least one reflector is not stale, so schedule the reflections on the UI thread.
                // We're passing in transforms so that the activity can recognize when it's work has started but been
                // suspended because of its allotted time. See the comments on ReflectionTransformActivity for more detail.
                var reflectionActivity = new ReflectionTransformActivity(graph, transforms, scheduledActivityManager, cancellationToken, progressToken);
                await scheduledActivityManager.RunActivityAsync(reflectionActivity);
            }
            else
            {
                // No reflector can use the reflections, so pop the current transform and the reflection transforms that follow it.
                do
                {
                    // The do/while always pops at least once, removing the current transform even
                    // if it is not a reflection transform, then keeps popping the reflection
                    // transforms below it.
                    transforms.Pop();
                }
                while (transforms.Count > 0 && transforms.Peek() is IDfirReflectionTransform);
            }
        }
    }
}
