/*
 * Adds a target selector section that lists only development system targets and shows the local
 * system controller's content from the discovery catalog as their tooltip. The static lookup that
 * supplies that content is shared with the target navigator, which starts its hardware matching
 * from it.
 */
using NationalInstruments.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Desktop.Resources;

namespace NationalInstruments.Desktop.SystemDiagram.Design
{
    [ExportTargetSelectorSection]
    internal class SystemManagementTargetSelectorSection : SystemDiagramTargetSelectorSection
    {
        public override double ExportWeight => 0.4;

        public override string DisplayName => LocalizedStrings.LiveView_TargetSelectorSection_DisplayName;

        public override double DisplayWeight => 0.9;

        public override bool ShouldIncludeTarget(Envoy target)
        {
            return target.IsDevSystemTarget();
        }
        
        /// <summary>
        /// The lookup is synchronous, so its result is wrapped in a completed task.
        /// </summary>
        protected override Task<ISystemModelContent> GetContentForToolTipAsync(Envoy target)
        {
            return Task.FromResult(SystemManagementTargetSelectorSection.GetDevSystemContentFromDiscoveryCatalog(target.Host));
        }

        /// <summary>
        /// Takes the first catalog hardware entry that is a local system controller and maps it
        /// through GetInternalsIfDefinedOrDesktopHost. With no such entry FirstOrDefault yields
        /// null, and the navigator and tooltip pass that null on.
        /// </summary>
        internal static ISystemModelContent GetDevSystemContentFromDiscoveryCatalog(ICompositionHost host)
        {
            return host.GetSharedExportedValue<IDiscoveryCatalog>().Hardware
                .Where(x => x.IsLocalSystemController())
                .Select(x => x.GetInternalsIfDefinedOrDesktopHost())
                .FirstOrDefault();
        }
    }
}
