using NationalInstruments.Core;
using NationalInstruments.Shell;
using System;

namespace NationalInstruments.Restricted.ProjectExplorer.Design
{
    /// <summary>
    /// Project explorer specific command presentation context extension methods.
    /// </summary>
    public static class ProjectExplorerToolBarContentBuilderHelpers
    {
        /// <summary>
        /// Adds project explorere tool bar specific content.  Disposal will restore the original presentation context.
        /// </summary>
        /// <returns>disposable (if null we are not able to AddProjectExplorerToolBarContent)</returns>
        public static IDisposable AddProjectExplorerToolBarContent(this ICommandPresentationContext context)
        {
            // Only a CommandContentBuilder can take the toolbar content; any other context gets
            // null. The fixed Guid identifies this toolbar builder.
            return (context as CommandContentBuilder)?.AddRootContentBuilder(
                new ProjectExplorerToolBarContentBuilder(new Guid("{93F86101-6C34-42ED-8688-9D7C421B8A81}")));
        }
    }
}
