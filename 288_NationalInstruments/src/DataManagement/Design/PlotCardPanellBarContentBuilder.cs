/*
 * Makes the shell toolbar builder package its assembled left and right command groups as plot card
 * panel toolbar content.
 */
using System.Collections.Generic;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    internal class PlotCardPanellBarContentBuilder : ShellToolBarContentBuilder
    {
        /// <inheritdoc />
        protected override ShellToolBarContent CreateShellToolBarContent(IEnumerable<VisualLayoutCommandContent> leftAndRightGroups)
        {
            return new PlotCardPanelToolBarContent(leftAndRightGroups);
        }
    }
}
