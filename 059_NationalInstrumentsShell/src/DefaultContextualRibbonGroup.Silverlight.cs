using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Media;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Default contextual ribbon group
    /// </summary>
    [ExportContextualRibbonTabGroup("SELECTED_ITEM_CONTEXT")]
	public class DefaultContextualRibbonGroup : IContextualRibbonTabGroup
	{  

        #region Public

        /// <summary>
        /// Gets the context weight (used to prioritize display of contextual ribbons)
        /// </summary>
        /// <value>The context weight.</value>
        public double ContextWeight
        {
            get
            {
                // A fixed weight of 1 for this default group, used when contextual ribbons are
                // ranked for display.
                return 1;
            }
        }


        /// <summary>
        /// Creates the editing context
        /// </summary>
        /// <returns>Returns a new <see cref="RibbonContextualTabGroup"/></returns>
        public RibbonContextualTabGroup CreateEditingContext()
        {
            // The key must match the one in ExportContextualRibbonTabGroup, which binds this group
            // to the selected-item context.
            RibbonContextualTabGroup group = new RibbonContextualTabGroup("SELECTED_ITEM_CONTEXT", "Properties", Colors.Orange);
            return group;
        }

        /// <summary>
        /// Creates a list of tabs that this contextual group can provide content for
        /// </summary>
        /// <returns>Returns a list of tab names that this contextual group provides content for.</returns>
        public IEnumerable<RibbonTab> CreateTabs()
        {
            // A single empty tab named "Properties"; its content is supplied elsewhere.
            RibbonTab newTab = new RibbonTab();
            newTab.SetName("Properties");

            return new RibbonTab[] { newTab };
        }
        #endregion
	}
}
