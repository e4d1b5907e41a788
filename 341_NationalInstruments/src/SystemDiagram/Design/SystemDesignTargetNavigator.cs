using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents a navigator class that has the target content from the current project.
    /// </summary>
    internal sealed class SystemDesignTargetNavigator : SystemDiagramTargetNavigator
    {
        /// <summary>
        /// Gets the system diagram content of the target.
        /// </summary>
        /// <returns> SystemDiagram content for the target</returns>
        public override Task<ISystemModelContent> GetTargetContentAsync()
        {
            // The content is already in hand, so the task completes at once with no asynchronous
            // work.
            return Task.FromResult(Content);
        }
    }
}
