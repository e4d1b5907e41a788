using System.Collections.Generic;
using System.Windows.Media;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.ProjectExplorer.Presentation
{
    /// <summary>
    /// Ribbon tab group for the Project Explorer window
    /// </summary>
    [ExportContextualRibbonTabGroup(c_RibbonContextId)]
    public class ProjectExplorerRibbonTabGroup : IContextualRibbonTabGroup
    {
        /// <summary>
        /// Must match the ExportContextualRibbonTabGroup key on this class, since the same id names
        /// the created context.
        /// </summary>
        private const string c_RibbonContextId = "PROJECTEXPLORER_CONTEXT";

        #region IContextualRibbonTab Members

        /// <summary>
        /// Weight of the project explorer context
        /// </summary>
        public double ContextWeight
        {
            // Fixed weight of 1, which the shell can compare against other contextual groups.
            get { return 1; }
        }

        /// <summary>
        /// Create a project explorer ribbon context
        /// </summary>
        /// <returns>project explorer contextual ribbon tab group</returns>
        public RibbonContextualTabGroup CreateEditingContext()
        {
            // The id passed here ties the visible "Project Explorer" group to the exported
            // context.
            return new RibbonContextualTabGroup(c_RibbonContextId, "Project Explorer", Colors.Orange);
        }

        /// <summary>
        /// Create tabs to associate with the project explorer context.
        /// </summary>
        /// <returns>Enumeration of tabs</returns>
        public IEnumerable<RibbonTab> CreateTabs()
        {
            var projectExplorerItemsTab = new RibbonTab();
            // Returns a single, initially empty tab; its content is supplied elsewhere, such as
            // the ribbon group for the selected item.
            projectExplorerItemsTab.SetName("Selected Item");

            return new RibbonTab[] { projectExplorerItemsTab };
        }

        #endregion
    }
}
