using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Interface that a RepositoryManager Definition Service should implement and export.  This owns the critical logic for finding and
    /// getting source files from a project, since the project may represent its pieces across multiple repositories.
    /// </summary>
    public interface IRepositoryManagerDefinitionService
    {
        /// <summary>
        /// Try to load a file from the repositories represented 
        /// </summary>
        /// <param name="target">The target of the operation.</param>
        /// <param name="priority">The task priority to break lock contention.</param>
        /// <param name="loadComplete">Completion routine.</param>
        void TryLoadComponent(QualifiedName target, AsyncTaskPriorityToken priority, Action<Envoy> loadComplete);
    }
}
