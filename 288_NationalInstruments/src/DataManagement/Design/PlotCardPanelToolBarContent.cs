using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>Defines the toolbar content on a plot card panel.</summary>
    internal sealed class PlotCardPanelToolBarContent : ShellToolBarContent
    {
        /// <summary>Initializes a new instance of the <see cref="PlotCardPanelToolBarContent"/> class.</summary>
        public PlotCardPanelToolBarContent(IEnumerable<VisualLayoutCommandContent> groups)
            : base(groups)
        {         
        }

        /// <inheritdoc/>
        public override ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
        {
            // No command source is ever found here, whatever the command or show flag is.
            return null;
        }
    }
}
