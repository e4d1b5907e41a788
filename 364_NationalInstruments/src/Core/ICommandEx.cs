using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A command that carries its own presentation (labels, images, placement in menus) and is
    /// attached to the visuals that present it.
    /// </summary>
    public interface ICommandEx : ICommand
    {
        ImageSource LargeImageSource { get; }

        ImageSource SmallImageSource { get; }

        string LabelTitle { get; set; }

        string UIType { get; }

        /// <summary>
        /// The command under which this one stands in the main menu.
        /// </summary>
        ICommandEx MenuParent { get; }

        /// <summary>
        /// The command under which this one stands in popup menus (390's add-new menus place shared separators so).
        /// </summary>
        ICommandEx PopupMenuParent { get; set; }

        /// <summary>
        /// Orders commands among their siblings, lighter first.
        /// </summary>
        double Weight { get; }

        IEnumerable<BindingKeyword> RequiredKeywords { get; }

        IEnumerable<BindingKeyword> BindsToKeywords { get; }

        IEnumerable<BindingKeyword> ExcludedIfKeywords { get; }

        ShellKeyGesture Shortcut { get; }

        string UniqueId { get; }

        void AttachToVisual(ICommandSourceEx visual);

        void DetachFromVisual(ICommandSourceEx visual);

        void Execute(object parameter, object target);

        bool CanExecute(object parameter, object target);
    }
}
