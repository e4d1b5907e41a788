using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.Design
{
    /// <summary>
    /// Context menu items service for desktop system <see cref="DesktopHostContextMenuItemsService"/>
    /// </summary>
    class DesktopHostContextMenuItemsService : ContextMenuItemsService
    {
        #region Protected methods

        /// <inheritdoc/>
        protected override IEnumerable<ShellCommandInstance> GetItemsCore(IElementViewModel elementViewModel, ISystemDocumentContent content)
        {
            // Add rename command.
            yield return new ShellCommandInstance(CommonContextMenuCommands.RenameToCustomLabel) { LabelTitle = SystemDiagramConstants.UserRename};
        }

        #endregion
    }
}
