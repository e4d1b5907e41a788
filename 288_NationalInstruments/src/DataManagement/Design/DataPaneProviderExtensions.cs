/*
 * Builds a group name that is unused among the active project's data pane groups and the groups
 * still being created, by numbering a base name.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.Design
{
    public static class DataPaneProviderExtensions
    {
        internal static string CreateNewGroupName(this IDataPaneProvider dataPaneProvider, string baseGroupName, bool allowJustBaseGroupName = false)
        {
            Project currentProject = dataPaneProvider.Host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
            IEnumerable<string> existingNames = currentProject.GetDataPaneGroupItemEnvoys()
                .Select(e => (e.ReferenceDefinition as TDMSGroupProjectItemDefinition).GroupName);
            existingNames = existingNames.Concat(currentProject.GetInProgressGroupNames());
            int i = 0;
            string newGroupName = baseGroupName;
            // Without allowJustBaseGroupName, noMatch starts false, so the loop always runs and
            // the result always carries a number.
            bool noMatch = allowJustBaseGroupName && !existingNames.Any(n => newGroupName == n);
            while (!noMatch)
            {
                i++;
                // Suffixes count up from 1 with invariant digits: if "Group" and "Group 1" are
                // taken, the result is "Group 2".
                newGroupName = baseGroupName + " " + i.ToString(CultureInfo.InvariantCulture);
                // Each Any call enumerates the deferred query again, so the project is queried on
                // every pass.
                noMatch = !existingNames.Any(n => newGroupName == n);
            }
            return newGroupName;
        }
    }
}
