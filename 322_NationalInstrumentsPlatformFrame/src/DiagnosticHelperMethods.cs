using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Contains helper functionality that can easily help diagnostics resolve issues.
    /// </summary>
	public static class DiagnosticHelperMethods
    {
        /// <summary>
        /// Gets a list of locked source files currently in memory. 
        /// Note: possible for this to cause reference locks where they wouldn't normally be.
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        public static IList<ILockedSourceFile> GetRecentlyAccessedFiles(Project project)
        {
            // Makes a snapshot list, so later changes to the manager do not change the returned
            // list.
            return project.RecentlyAccessedSourceFilesManager.LockedSourceFiles.ToList();
        }
    }
}
