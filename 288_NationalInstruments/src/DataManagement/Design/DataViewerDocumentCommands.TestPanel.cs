using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    // Written new (declared nowhere): the query of the launch-test-panel command, which the commands' static constructor
    // names.
    public static partial class DataViewerDocumentCommands
    {
        /// <summary>
        /// The test panel can be launched when a selected plot card has an entry in the test panel map.
        /// </summary>
        private static bool CanExecuteLaunchTestPanel(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return site != null && site.ActiveSelection.OfType<PlotCardViewModel>().Any(card => card.TestPanelMapEntry != null);
        }
    }
}
