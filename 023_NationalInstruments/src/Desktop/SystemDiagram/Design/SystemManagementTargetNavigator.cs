/*
 * Finds the system diagram content for the development system target. It takes the local system
 * controller's content from the discovery catalog and returns the first diagram content that a
 * hardware matchmaker rates as an exact match, or null.
 */
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Desktop.SystemDiagram.Design
{
    internal class SystemManagementTargetNavigator : SystemDiagramTargetNavigator
    {
        public override async Task<ISystemModelContent> GetTargetContentAsync()
        {
            var discoveryContent = SystemManagementTargetSelectorSection.GetDevSystemContentFromDiscoveryCatalog(Host);
            if (discoveryContent == null)
            {
                // If the catalog has no local system controller there is nothing to match, so the
                // live system definition is never looked up.
                return null;
            }
            IHardwareMatchmaker matchmaker = HardwareMatchmaker.GetMatchmaker(await FindLiveSystemDefinitionAsync(Project));
            return matchmaker.GetMatchingSystemDiagramContents<ISystemModelContent>(discoveryContent, HardwareMatchStates.ExactlyMatched).FirstOrDefault();
        }
    }
}
