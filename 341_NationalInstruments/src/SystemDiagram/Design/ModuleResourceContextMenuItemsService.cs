/*
 * Supplies the right-click menu items for a module. A separator with weight 0.55 is always
 * yielded, then a Delete command with weight 0.71 when the element may be deleted. Element view
 * models that are not ISystemDocumentContentViewModel are passed to CanDelete as null. Items are
 * yielded lazily, so the deletion check runs only when the menu enumerates past the separator.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Handles transfer of commands from the context menu service to the right click context menu on a module.
    /// </summary>
    public class ModuleResourceContextMenuItemsService : ContextMenuItemsService
    {
        #region ContextMenuItemsService Overrides

        /// <inheritdoc />
        protected override IEnumerable<ShellCommandInstance> GetItemsCore(IElementViewModel elementViewModel, ISystemDocumentContent content)
        {
            // The separator is yielded before the deletion check, so the menu gets it even when no
            // delete item follows.
            yield return new ShellCommandInstance(CommandHelpers.SeparatorItem) {Weight = 0.55};

            // remove
            if (SystemDocumentViewModelUtilities.CanDelete(elementViewModel is ISystemDocumentContentViewModel ? elementViewModel as ISystemDocumentContentViewModel : null))
            {
                // The existing Delete command is reused, with the user remove label in place of
                // its title and its small image cleared.
                yield return new ShellCommandInstance(DocumentCommands.Delete)
                {
                    LabelTitle = SystemDiagramConstants.UserRemove,
                    SmallImageSource = null,
                    Weight = 0.71,
                };
            }
        }

        #endregion
    }
}
