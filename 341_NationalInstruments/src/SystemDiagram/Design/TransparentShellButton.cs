/*
 * A ShellButton that turns off hit testing while Control is held, so clicks made with Control held
 * go to whatever lies beneath it. On load it finds its eldest UIElement ancestor and listens to
 * that element's PreviewMouseMove; on unload it detaches and forgets the ancestor. The state is
 * updated only when the mouse moves, so pressing or releasing Control without moving keeps the
 * previous setting.
 */
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Button that doesn't swallow clicks when the user presses the control key
    /// </summary>
    internal sealed class TransparentShellButton : ShellButton
    {
        private UIElement _visualUIParent;

        /// <summary>
        /// Instantiates a new instance of <see cref="TransparentShellButton"/>
        /// </summary>
        public TransparentShellButton()
        {
            DefaultStyleKey = typeof(TransparentShellButton);
            Loaded += TransparentShellButtonLoaded;
            Unloaded += TransparentShellButtonUnloaded;
        }

        private void TransparentShellButtonLoaded(object sender, RoutedEventArgs e)
        {
            // Listening on the topmost ancestor rather than on the button keeps mouse moves
            // arriving while the button is hit-test invisible, since such an element receives no
            // mouse events itself.
            _visualUIParent = VisualTreeWalker.FindEldestAncestorOfType<UIElement>(this);

            if (!Equals(_visualUIParent, null))
            {
                _visualUIParent.PreviewMouseMove += SetIsHitTestVisibleBasedOnControlKey;
            }
        }

        private void TransparentShellButtonUnloaded(object sender, RoutedEventArgs e)
        {
            if (!Equals(_visualUIParent, null))
            {
                _visualUIParent.PreviewMouseMove -= SetIsHitTestVisibleBasedOnControlKey;                
            }

            _visualUIParent = null;
        }

        private void SetIsHitTestVisibleBasedOnControlKey(object sender, MouseEventArgs e)
        {
            IsHitTestVisible = !Keyboard.Modifiers.HasFlag(ModifierKeys.Control);
        }
    }
}
