using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A behavior added to a <see cref="ShellRelayCommand"/> that is told when the command attaches to and detaches
    /// from a visual.
    /// </summary>
    public interface IShellRelayCommandAttachBehavior
    {
        /// <summary>
        /// Called when the command has attached to a visual (after the command's own attach handler).
        /// </summary>
        void AttachToVisual(ShellRelayCommand command, PlatformVisual visual, ICommandParameter parameter, ICompositionHost host, DocumentEditSite site);

        /// <summary>
        /// Called when the command detaches from a visual.
        /// </summary>
        void DetachFromVisual(ShellRelayCommand command, PlatformVisual visual);
    }
}
