using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SoftFrontPanel.Launcher
{
    /// <summary>
    /// Launcher tile control that closes the launcher window once a SoftFrontPanel is opened.
    /// </summary>
    class SoftFrontPanelTileOpenControl : Control
    {
        /// <summary>
        /// Create a new tile control for opening a SoftFrontPanel.
        /// </summary>
        public SoftFrontPanelTileOpenControl()
        {
            // Defines tile button as open measurement panel button
            this.DefaultStyleKey=typeof(SoftFrontPanelTileOpenControl);
            // The tile view model can be swapped by binding, so the handler follows DataContext
            // rather than being wired once.
            this.DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Casts assume the DataContext is always a SoftFrontPanelTile or null; any other type
            // throws here.
            var oldViewModel = (SoftFrontPanelTile)eventArgs.OldValue;
            if (oldViewModel != null)
            {
                // Unhooking the old view model stops a replaced tile from closing this window and
                // keeps it from holding this control alive.
                oldViewModel.SoftFrontPanelOpened -= ViewModelOnOpenSoftFrontPanel;
            }

            var newViewModel = (SoftFrontPanelTile)eventArgs.NewValue;
            if (newViewModel != null)
            {
                newViewModel.SoftFrontPanelOpened += ViewModelOnOpenSoftFrontPanel;
            }
        }

        // If a request to open a new SoftFrontPanel tile has been made close the launcher window
        private void ViewModelOnOpenSoftFrontPanel(object sender, EventArgs eventArgs)
        {
            var window = VisualTreeWalker.FindAncestorOfType<Window>(this);
            // The control may not be inside a window yet, in which case nothing is closed.
            window?.Close();
        }
    }
}
