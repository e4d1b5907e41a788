#region Using directives

using NationalInstruments.X3.PluginInterfaces;
using System;
using System.ComponentModel;
using System.Windows;

#endregion

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// A UserControl that implements both the user interface and all the functionality of an X3 ImageEditor plugin. The UserControl is hosted in the 
    /// window being shown by X3.
    /// </summary>
    public partial class ImageEditorView : IPluginChildWindowContent
    {
        #region Private Variables
        private readonly ImageEditorViewModel imageEditorViewModel;

        private bool forceClose;

        #endregion Private Variables
        #region Public Members

        /// <summary>
        /// The function that implements the IPluginChildWindowContent raising the event CloseWindow
        /// </summary>
        protected virtual void OnCloseWindow()
        {
            if (CloseWindow != null)
            {
                CloseWindow(this, new EventArgs());
            }
        }

        /// <summary>
        /// Event that IPluginChildWindowContent implementers are required to provide
        /// </summary>
        public event EventHandler CloseWindow;

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.OnCloseWindow();
        }

        private void ToolButton_OnClick(object sender, RoutedEventArgs e)
        {
            imageEditorViewModel.CurrentTool = (ITool)Activator.CreateInstance((Type)((FrameworkElement)sender).Tag);
        }

        /// <summary>
        /// The first close request is always cancelled, and the view model decides asynchronously
        /// through ClosingCompleted whether the window may close.
        /// </summary>
        public void OnClosing(CancelEventArgs e)
        {
            if (!forceClose)
            {
                imageEditorViewModel.OnClosing(ClosingCompleted);
                e.Cancel = true;
            }
        }

        private void ClosingCompleted(bool shouldClose)
        {
            if (shouldClose)
            {
                // Setting forceClose first lets the close raised next pass through OnClosing
                // without being cancelled again.
                forceClose = true;
                OnCloseWindow();
            }
        }

        /// <summary>
        /// Required by IPluginChildWindowContent
        /// </summary>
        public event EventHandler<ShowCloseButtonEventArgs> ShowCloseButton
        {
            // The accessors are empty, so handlers are dropped and this event is never raised.
            add { }
            remove { }
        }
        #endregion Public Members
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ImageEditorView()
        {
            imageEditorViewModel = new ImageEditorViewModel();
            DataContext = imageEditorViewModel;
            // The view model is told the view is shown before the XAML is loaded, so it has to be
            // ready before any bindings are applied.
            imageEditorViewModel.OnShown();
            InitializeComponent();
        }

        #endregion Constructors
    }
}
