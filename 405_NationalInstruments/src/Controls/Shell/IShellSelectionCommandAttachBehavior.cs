using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A behavior added to a <see cref="ShellSelectionCommand"/> that is told when the command attaches to and detaches
    /// from a visual.
    /// </summary>
    public interface IShellSelectionCommandAttachBehavior
    {
        /// <summary>
        /// Called when the command has attached to a visual for a selection.
        /// </summary>
        void AttachToVisual(ShellSelectionCommand command, PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site);

        /// <summary>
        /// Called when the command detaches from a visual.
        /// </summary>
        void DetachFromVisual(ShellSelectionCommand command, PlatformVisual visual);
    }
}
