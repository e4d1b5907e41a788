namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using System.Collections.Generic;
    using System.Windows.Media;
    using NationalInstruments.SourceModel.Shell;
    using NationalInstruments.ShellControls.Ribbon;

    /// <summary>
    /// Describes the Graph custom tool contextual ribbon context.
    /// </summary>
    [ExportContextualRibbonTabGroup("GraphSubToolsContext")]
    public class GraphSubToolsContext : IContextualRibbonTabGroup
    {
        /// <summary>
        /// The weight that is used to determine which context to show for tabs with the same name. Higher weighted context wins.
        /// Ideally never used by most contexts.
        /// </summary>
        public double ContextWeight
        {
            // A weight of 0.6 decides which context wins when tabs share a name; a higher weighted
            // context takes the tab.
            get { return 0.6; }
        }

        /// <summary>
        /// Creates a RibbonContextualTabGroup element
        /// </summary>
        /// <returns>
        /// RibbonContextualTabGroup
        /// </returns>
        public RibbonContextualTabGroup CreateEditingContext()
        {
            // The group key matches the name in the export attribute above.
            return new RibbonContextualTabGroup("GraphSubToolsContext", "Graph Sub Tools", Colors.Yellow);
        }

        /// <summary>
        /// Creates the RibbonTab elements
        /// </summary>
        /// <returns>
        /// RibbonTab items
        /// </returns>
        public IEnumerable<RibbonTab> CreateTabs()
        {
            // A new list of new tabs is built on each call, so no tab instance is shared between
            // editing contexts.
            List<RibbonTab> tabList = new List<RibbonTab>();
            RibbonTab tab = new RibbonTab();
            tab.Text = "Axes";
            tabList.Add(tab);

            tab = new RibbonTab();
            tab.Text = "Cursors";
            tabList.Add(tab);

            tab = new RibbonTab();
            tab.Text = "Plots";
            tabList.Add(tab);

            return tabList;
        }
    }
}
