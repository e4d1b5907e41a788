using System;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Written new (371's digital line commands are added with <c>CommandSourceVisualFactory&lt;PopupMenuItem&gt;.ForToolBar</c>;
    /// no part declared it): shows a command as a new command source of type <typeparamref name="T"/> (a menu item, a
    /// button), without a label of its own.
    /// </summary>
    /// <typeparam name="T">The command source's type.</typeparam>
    public class CommandSourceVisualFactory<T> : VisualFactory where T : System.Windows.FrameworkElement, new()
    {
        private static readonly Lazy<CommandSourceVisualFactory<T>> _forToolBar =
            new Lazy<CommandSourceVisualFactory<T>>(() => new CommandSourceVisualFactory<T> { CreateLabel = false });

        /// <summary>Gets the shared factory of tool bar (and tool bar menu) items.</summary>
        public static ICommandVisualFactory ForToolBar => _forToolBar.Value;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual() => new T();
    }
}
