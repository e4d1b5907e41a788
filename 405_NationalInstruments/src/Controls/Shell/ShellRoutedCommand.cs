using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    // Written new (no part holds it; the later parts' document, debugging and diagram commands are of this type, bind it
    // with command bindings and find it in the routed command events): a shell command that WPF routes to the command
    // bindings of its target, or of the focused element, and their ancestors.

    /// <summary>
    /// A shell command with no handler of its own: executing it routes it to the <see cref="CommandBinding"/> that the
    /// view around the target (or the focused element) holds for it.
    /// </summary>
    public class ShellRoutedCommand : RoutedCommand, ICommandEx
    {
        /// <summary>Initializes a new instance of the <see cref="ShellRoutedCommand"/> class.</summary>
        public ShellRoutedCommand()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ShellRoutedCommand"/> class with a name and the type that
        /// registers it, as WPF's routed commands keep them (381's diagram control's commands).</summary>
        /// <param name="name">The command's name.</param>
        /// <param name="ownerType">The type that registers the command.</param>
        public ShellRoutedCommand(string name, System.Type ownerType)
            : base(name, ownerType)
        {
        }

        /// <inheritdoc />
        public ImageSource LargeImageSource { get; set; }

        /// <inheritdoc />
        public ImageSource SmallImageSource { get; set; }

        /// <inheritdoc />
        public string LabelTitle { get; set; }

        /// <inheritdoc />
        public string UIType { get; set; }

        /// <inheritdoc />
        public ICommandEx MenuParent { get; set; }

        /// <inheritdoc />
        public ICommandEx PopupMenuParent { get; set; }

        /// <inheritdoc />
        public double Weight { get; set; } = 0.5;

        /// <inheritdoc />
        public IEnumerable<BindingKeyword> RequiredKeywords { get; set; }

        /// <inheritdoc />
        public IEnumerable<BindingKeyword> BindsToKeywords { get; set; }

        /// <inheritdoc />
        public IEnumerable<BindingKeyword> ExcludedIfKeywords { get; set; }

        /// <inheritdoc />
        public ShellKeyGesture Shortcut { get; set; }

        /// <inheritdoc />
        public string UniqueId { get; set; }

        /// <summary>Sets the command's weight (its place among the commands of its menu or group).</summary>
        /// <param name="weight">The weight.</param>
        /// <returns>This command.</returns>
        public ShellRoutedCommand WithWeight(double weight)
        {
            Weight = weight;
            return this;
        }

        /// <summary>Sets how the command is shown (its <see cref="UIType"/>, e.g. "button").</summary>
        /// <param name="uiType">The kind of control that shows the command.</param>
        /// <returns>This command.</returns>
        public ShellRoutedCommand WithUIType(string uiType)
        {
            UIType = uiType;
            return this;
        }

        /// <summary>Puts the command in a menu of the application's menu bar (309's debugging commands: the run menu).</summary>
        /// <param name="menuParent">The menu's command.</param>
        /// <returns>This command.</returns>
        public ShellRoutedCommand WithMenuPath(ICommandEx menuParent)
        {
            MenuParent = menuParent;
            return this;
        }

        /// <summary>Gives the command its keyboard shortcut.</summary>
        /// <param name="key">The name of the key (a <see cref="Key"/> member, e.g. "Down", "R").</param>
        /// <param name="modifiers">The modifier keys.</param>
        /// <returns>This command.</returns>
        public ShellRoutedCommand WithAccelerator(string key, PlatformModifierKeys modifiers)
        {
            Shortcut = new ShellKeyGesture((Key)System.Enum.Parse(typeof(Key), key), modifiers);
            return this;
        }

        /// <summary>Gives the command its keyboard shortcut, shown with the given text.</summary>
        /// <param name="key">The name of the key (a <see cref="Key"/> member, e.g. "OemPeriod").</param>
        /// <param name="modifiers">The modifier keys.</param>
        /// <param name="displayValue">The text the menus show for the shortcut.</param>
        /// <returns>This command.</returns>
        public ShellRoutedCommand WithAccelerator(string key, PlatformModifierKeys modifiers, string displayValue)
        {
            Shortcut = new ShellKeyGesture((Key)System.Enum.Parse(typeof(Key), key), modifiers, displayValue);
            return this;
        }

        /// <inheritdoc />
        public virtual void AttachToVisual(ICommandSourceEx visual)
        {
        }

        /// <inheritdoc />
        public virtual void DetachFromVisual(ICommandSourceEx visual)
        {
        }

        /// <summary>Routes the command from the target when it is an input element, else from the focused element.</summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="target">The target.</param>
        public void Execute(object parameter, object target)
        {
            base.Execute(parameter, target as IInputElement);
        }

        /// <summary>Asks the command bindings on the route from the target (else the focused element) whether the
        /// command can execute.</summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="target">The target.</param>
        /// <returns>Whether a binding on the route lets the command execute.</returns>
        public bool CanExecute(object parameter, object target)
        {
            return base.CanExecute(parameter, target as IInputElement);
        }
    }
}
