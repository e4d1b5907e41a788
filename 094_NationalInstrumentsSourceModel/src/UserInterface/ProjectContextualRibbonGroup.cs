/*
 * A ribbon contextual tab group exported under the "PROJECT_CONTEXT" context name. The shell can
 * use its fixed weight of 1, an orange tab group titled from resources, and a single tab whose
 * name comes from resources.
 */
namespace NationalInstruments.SourceModel.UserInterface
{
    [NationalInstruments.SourceModel.Shell.ExportContextualRibbonTabGroup("PROJECT_CONTEXT")]
    public class ProjectContextualRibbonGroup : NationalInstruments.SourceModel.Shell.IContextualRibbonTabGroup
    {
        public double ContextWeight
        {
            get
            {
                return 1d;
            }
        }

        public NationalInstruments.ShellControls.Ribbon.RibbonContextualTabGroup CreateEditingContext()
        {
            // The context name here matches the export attribute's name, so the group lines up
            // with its export metadata.
            NationalInstruments.ShellControls.Ribbon.RibbonContextualTabGroup contextualTabGroup = new NationalInstruments.ShellControls.Ribbon.RibbonContextualTabGroup("PROJECT_CONTEXT", NationalInstruments.SourceModel.Resources.ProjectContextualRibbonGroup.DisplayName, System.Windows.Media.Colors.Orange);
            return contextualTabGroup;
        }

        public System.Collections.Generic.IEnumerable<NationalInstruments.ShellControls.Ribbon.RibbonTab> CreateTabs()
        {
            NationalInstruments.ShellControls.Ribbon.RibbonTab tab = new NationalInstruments.ShellControls.Ribbon.RibbonTab();
            tab.SetName(NationalInstruments.SourceModel.Resources.ProjectContextualRibbonGroup.SelectedItem);
            // Each call builds a new tab and returns it alone in a one-element array.
            return new NationalInstruments.ShellControls.Ribbon.RibbonTab[]{tab};
        }
    }
}
