/*
 * Makes a ribbon application menu item run an ICommand when it is activated. The command is either
 * assigned directly or, if still unset when the item loads, taken from a DataContext that
 * implements ICommandProvider. Assigning a command moves the CanExecuteChanged subscription from
 * the old command to the new one and refreshes IsEnabled. For a RibbonCommand it also copies the
 * label and image onto the item.
 */
using System;
using Divelements.SandRibbon;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Provides an SL ApplicationMenu item.
    /// </summary>
    public class PlatformApplicationMenuItem : MenuItem
    {
        private System.Windows.Input.ICommand _command;
        /// <summary>
        /// Kept so the same delegate instance can be removed from the old command's
        /// CanExecuteChanged when the command is replaced.
        /// </summary>
        private System.EventHandler _canExecuteEventHandler;
        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        public PlatformApplicationMenuItem()
        {
            Activate += PlatformApplicationMenuItem_Activate;
            Loaded += PlatformApplicationMenuItem_Loaded;
        }

        private void PlatformApplicationMenuItem_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Runs only when no command was assigned before load, so an explicitly set Command
            // takes precedence over the DataContext.
            if (Command == null)
            {
                var provider = DataContext as ICommandProvider;
                if (provider != null)
                    Command = provider.Command;
            }
        }

        /// <summary>
        /// Activation with no command does nothing; otherwise the menu item itself is passed as the
        /// command parameter.
        /// </summary>
        private void PlatformApplicationMenuItem_Activate(object sender, ActivateEventArgs e)
        {
            if (Command != null)
                Command.Execute(this);
        }

        /// <summary>
        /// The command associated with this menu item.
        /// </summary>
        public System.Windows.Input.ICommand Command
        {
            get { return _command; }
            set
            {
                if (_command != null)
                {
                    // Unsubscribing first stops a replaced command from still toggling this item's
                    // IsEnabled.
                    _command.CanExecuteChanged -= _canExecuteEventHandler;
                    _canExecuteEventHandler = null;
                }
                _command = value;
                if (_command != null)
                {
                    _canExecuteEventHandler = CanExecuteChanged;
                    _command.CanExecuteChanged += _canExecuteEventHandler;
                    // Sets IsEnabled right away, because the command may not raise
                    // CanExecuteChanged until its state changes.
                    UpdateCanExecute();
                    var ribbonButton = _command as RibbonCommand;
                    if (ribbonButton != null)
                    {
                        // The command's label wins; existing Text is kept when the command has no
                        // label, and the fixed text is used only if Text is empty.
                        if (ribbonButton.LabelTitle != null)
                            Text = ribbonButton.LabelTitle;
                        else if (string.IsNullOrEmpty(Text))
                            Text = "xxx";
                        // Image order: the large source, then the small source, then any existing
                        // Image, and last the bundled placeholder.
                        if (ribbonButton.LargeImageSource != null)
                            Image = (System.Windows.Media.ImageSource) ribbonButton.LargeImageSource;
                        else if (ribbonButton.SmallImageSource != null)
                            Image = (System.Windows.Media.ImageSource)ribbonButton.SmallImageSource;
                        else if (Image == null)
                            Image = (System.Windows.Media.ImageSource)
                                ResourceHelpers.LoadBitmapImage(this, "Shell/Images/placeholder_32x32.png");
                    }
                }
            }
        }

        private void CanExecuteChanged(object sender, EventArgs e)
        {
            UpdateCanExecute();
        }
        private void UpdateCanExecute()
        {
            // IsEnabled is refreshed when the command is assigned and when it raises
            // CanExecuteChanged.
            IsEnabled = Command.CanExecute(this);
        }
    }
}
