/*
 * A ribbon text box whose enabled state follows an ICommand and whose edits are committed or
 * reverted by key. Assigning Command subscribes to its CanExecuteChanged so IsEnabled tracks
 * CanExecute(this). Gaining focus snapshots Text. Enter pushes Text to its binding source and
 * takes a new snapshot, and Escape restores the snapshot.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace NationalInstruments.ShellControls.Ribbon
{
    public class RibbonTextBox : TextBox
    {
        ICommand _command;
        EventHandler _canExecuteEventHandler;
        string _cacheText;

        public RibbonTextBox()
        {
            DefaultStyleKey = typeof(RibbonTextBox);
            FontSize = 11;
            FontFamily = new FontFamily("Portable User Interface");
            Margin = new Thickness(0, 2, 8, 2);
        }

        public ICommand Command
        {
            get { return _command; }
            set
            {
                // Detach from the previous command first, so it stops driving IsEnabled; assigning
                // null leaves IsEnabled at its last value.
                if (_command != null)
                {
                    _command.CanExecuteChanged -= _canExecuteEventHandler;
                    _canExecuteEventHandler = null;
                }

                _command = value;

                if (_command != null)
                {
                    // The delegate is kept in a field so the same instance can be removed when
                    // Command changes.
                    _canExecuteEventHandler = CanExecuteChanged;
                    _command.CanExecuteChanged += _canExecuteEventHandler;
                    UpdateCanExecute();
                }
            }
        }

        void CanExecuteChanged(object sender, EventArgs e)
        {
            UpdateCanExecute();
        }
        
        void UpdateCanExecute()
        {
            // Called only on assignment of a non-null Command and from the CanExecuteChanged
            // handler, which is attached only while Command is non-null.
            IsEnabled = Command.CanExecute(this);
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            // This snapshot, retaken on every focus, is what Escape restores.
            _cacheText = Text;
            base.OnGotFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter commits to the source only when Text is bound; in either case the current
                // text becomes the new Escape target.
                var bindingExpression = GetBindingExpression(TextProperty);
                if (bindingExpression != null)
                    bindingExpression.UpdateSource();
                _cacheText = Text;
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                Text = _cacheText;
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
    }
}
