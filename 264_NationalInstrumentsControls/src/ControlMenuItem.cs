// Written new: declared nowhere in the tree; the cursor and plot legends' colour menus add a colour picker to a
// context menu through ControlMenuItemFactory.FromVisual and read the picker back as the ControlMenuItem's Content
// (the command parameter's AssociatedVisual).
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A menu entry that hosts a control (such as a colour picker) as its content.
    /// </summary>
    public class ControlMenuItem : MenuItem, ICommandSourceEx
    {
        /// <summary>
        /// Gets or sets the hosted control, shown as the entry's header.
        /// </summary>
        public object Content
        {
            get { return Header; }
            set { Header = value; }
        }
    }

    /// <summary>
    /// Creates the command visuals that host a given control in a <see cref="ControlMenuItem"/>.
    /// </summary>
    public static class ControlMenuItemFactory
    {
        /// <summary>
        /// Gets a factory whose menu entry hosts <paramref name="visual"/>.
        /// </summary>
        public static ICommandVisualFactory FromVisual(PlatformVisual visual)
        {
            return new Factory(visual);
        }

        private sealed class Factory : ICommandVisualFactory
        {
            private readonly PlatformVisual _visual;

            public Factory(PlatformVisual visual)
            {
                _visual = visual;
            }

            public PlatformVisual Create(ICommandCreateContext context)
            {
                return new ControlMenuItem { Content = _visual.Visual, StaysOpenOnClick = true };
            }

            public void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
            {
                GetCommandSourceForVisual(visual).Command = command;
            }

            public void Detach(PlatformVisual visual)
            {
                var source = GetCommandSourceForVisual(visual);
                source.Command = null;
                source.CommandParameter = null;
            }

            // Each entry hosts its own control, so a visual is reused only for the same one.
            public bool CanReuse(ICommandVisualFactory other)
            {
                return (other as Factory)?._visual.Visual == _visual.Visual;
            }

            public ICommandSourceEx GetCommandSourceForVisual(PlatformVisual visual)
            {
                return visual.AsType<ControlMenuItem>();
            }
        }
    }
}
