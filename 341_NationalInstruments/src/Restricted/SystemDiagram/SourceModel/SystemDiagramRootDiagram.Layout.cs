using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    // The root diagram's re-layout, moved here from SystemDiagramRootDiagram.cs unchanged: it waits on the layout manager's
    // asynchronous layout, whose layouter and context the system diagram's auto-layout facade chooses (no part holds that family yet).
    public partial class SystemDiagramRootDiagram
    {
        /// <summary>
        /// Asynchronously request that the root diagram be re-laid-out, and await its completion.
        /// </summary>
        public async Task RefreshDiagramLayoutAsync()
        {
            // The layout manager is a shared export from the host, so all diagrams in that host
            // use one instance.
            var layoutManager = Host.GetSharedExportedValue<AutoLayoutManager>();
            // CurrentLayoutTask is published before awaiting so that other callers can wait on the
            // layout that is running.
            CurrentLayoutTask = layoutManager.DoLayoutAsync(this, Enumerable.Empty<Content>(), AsyncTaskPriorityHelpers.UserInitiatedOrInheritedPriority);
            await CurrentLayoutTask;
            // The task is reset only after a successful await; if the layout faults, the exception
            // propagates and CurrentLayoutTask keeps the faulted task.
            CurrentLayoutTask = Task.CompletedTask;
            DiagramLayoutRefreshed?.Invoke(this, EventArgs.Empty);
        }
    }
}
