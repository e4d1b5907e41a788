using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Collects the background overload group load tasks that semantic analysis started; any
    /// recorded task means analysis has to run again after the loads.
    /// </summary>
    public sealed class PendingOverloadGroupLoad
    {
        public bool DoesSemanticAnalysisNeedToReRunAfterOverloadGroupsAreLoaded => _currentlyLoadingOverloadGroups.Any();

        /// <summary>
        /// Hands out the live list, so a task recorded while a caller is enumerating it makes that
        /// enumeration throw.
        /// </summary>
        public IEnumerable<Task> PendingOverloadDisambiguationTasks => _currentlyLoadingOverloadGroups;

        public void ClearPendingOverloadDisambiguationTasks()
        {
            _currentlyLoadingOverloadGroups.Clear();
        }

        public void RecordCurrentlyLoadingOverloadGroup(Task currentlyLoadingOverloadGroup)
        {
            _currentlyLoadingOverloadGroups.Add(currentlyLoadingOverloadGroup);
        }
        
        /// <summary>
        /// List&lt;Task&gt; is not synchronized; adds and clears must not run at the same time.
        /// </summary>
        private readonly List<Task> _currentlyLoadingOverloadGroups = new List<Task>();
    }

    public static class PendingOverloadGroupLoadExtensions
    {
        public static PendingOverloadGroupLoad GetPendingOverloadDisambiguationInformation(
            this DfirRoot dfirRoot)
        {
            // Returns null once background loading has been turned off, so callers need a null
            // check.
            return dfirRoot.GetOrCreateNamedAttributeToken<PendingOverloadGroupLoad>(TokenName).GetAttribute(dfirRoot);
        }
        
        public static void DisableLoadingOverloadGroupsInBackground(this DfirRoot dfirRoot)
        {
            // Setting null turns recording off; RecordCurrentlyLoadingOverloadGroup then fails on
            // the null value.
            dfirRoot.GetOrCreateNamedAttributeToken<PendingOverloadGroupLoad>(TokenName).SetAttribute(dfirRoot, null);
        }
        
        public static void SetPendingOverloadDisambiguationInformation(
            this DfirRoot dfirRoot,
            PendingOverloadGroupLoad pendingOverloadGroupLoadTasks)
        {
            dfirRoot.GetOrCreateNamedAttributeToken<PendingOverloadGroupLoad>(TokenName).SetAttribute(dfirRoot, pendingOverloadGroupLoadTasks);
        }

        public static void RecordCurrentlyLoadingOverloadGroup(this DfirRoot dfirRoot, Task currentlyLoadingOverloadGroup)
        {
            // No null check here, so this must not be called after
            // DisableLoadingOverloadGroupsInBackground.
            dfirRoot.GetPendingOverloadDisambiguationInformation().RecordCurrentlyLoadingOverloadGroup(currentlyLoadingOverloadGroup);
        }

        public static bool NotifyCompilerServiceToWaitForOverloadGroupsToLoad(DfirRoot dfirRoot, MocReflector activeReflector)
        {
            var pendingGroupLoadInformation = dfirRoot.GetPendingOverloadDisambiguationInformation();
            // A null value, meaning loading is off, and an empty list both lead to false.
            if (pendingGroupLoadInformation?.DoesSemanticAnalysisNeedToReRunAfterOverloadGroupsAreLoaded == true)
            {
                // Invoking this API since we literally wait till all necessary overload group computation operations
                // are completed; by manually tracking the overload group loading tasks through
                // recordCurrentlyLoadingOverloadGroup API. Other available APIs do not provide such a
                // guarantee:
                // ------
                // CompilerService.Service.GetCompileOperationForSpecification does not work here as the return value is not available for alib siblings of analysis deferring libraries
                // ScheduledActivityManager.RequestMutexForActivity (Async) does not work as it does not wait till all pending tasks are done.
                var result = activeReflector.NotifyCompilerServiceToWaitForOverloadGroupsToLoad(
                    dfirRoot.CompileSpecification,
                    pendingGroupLoadInformation
                );

                // We wait till all the current pending overload disambiguation tasks are complete. Any
                // new overload disambiguation tasks will be enqueued to a separate queue and such a race
                // condition has to be handled at some point. For simplicity, we to prevent this, we disable
                // recording new tasks to the same pending queue.
                dfirRoot.DisableLoadingOverloadGroupsInBackground();

                // Recording is turned off whatever the reflector returned, so tasks are never
                // added to a list that is already being awaited.
                return result;
            }

            return false;
        }

        /// <summary>
        /// The boolean argument here is true, whereas the descriptor in
        /// OverloadingConflictsTransform passes false.
        /// </summary>
        private static readonly AttributeDescriptor TokenName = new AttributeDescriptor("NationalInstruments.Compiler.PendingOverloadGroupLoadExtensions", true);
    }
}
