/*
 * Supplies the contextual ribbon tab group for wire editing, exported under the
 * "DefaultWireEditingContext" key. It creates an orange "Wire Tools" context and a single
 * "Configuration" tab that holds the wire ribbon group.
 */
using System.Collections.Generic;
using System.Windows.Media;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// This class defines contextual tab for wire editing.
    /// </summary>
    [ExportContextualRibbonTabGroup("DefaultWireEditingContext")]
    public class WireRibbonTabGroup : IContextualRibbonTabGroup
    {
        /// <inheritdoc />
        public double ContextWeight
        {
            get { return 0.5; }
        }

        /// <inheritdoc />
        public RibbonContextualTabGroup CreateEditingContext()
        {
            // The context name passed here is the same string as the export key on the class.
            return new RibbonContextualTabGroup("DefaultWireEditingContext", "Wire Tools", Colors.Orange);
        }

        /// <inheritdoc />
        public System.Collections.Generic.IEnumerable<RibbonTab> CreateTabs()
        {
            var allTools = new List<RibbonTab>();
            // Each call builds a new tab and a new group, so callers get fresh instances every
            // time rather than a shared one.
            var tab = new RibbonTab
            {
                Header = "Configuration",
            };
            tab.AddGroup(new WireContextualRibbonGroup());
            allTools.Add(tab);
            return allTools;
        }
    }
}
