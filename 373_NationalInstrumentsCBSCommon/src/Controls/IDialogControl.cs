using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Interface representing a control defining a custom dialog.
    /// </summary>
    public interface IDialogControl
    {
        /// <summary>
        /// Gets whether this dialog is open and visible.
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// Event to notify clients when the control has closed.
        /// </summary>
        event EventHandler<EventArgs> DialogControlClosed;

        /// <summary>
        /// Opens a dialog control.
        /// </summary>
        /// <param name="relativeTo">The relative to widget.</param>
        /// <param name="layer">The adorner layer.</param>
        /// <param name="horizontalOffset">The horizontal offset.</param>
        /// <param name="verticalOffset">The vertical offset.</param>
        /// <param name="tabName">the name of the tab to open the dialog with.</param>
        void Open(UIElement relativeTo, UIElement layer, double horizontalOffset, double verticalOffset, string tabName);

        /// <summary>
        /// Closes the dialog control.
        /// </summary>
        void Close();

        /// <summary>
        /// Gets the content of the Active tab.
        /// </summary>
        UIElement ActiveTabContent { get; }

        /// <summary>
        /// Sets the tabs of visual content to use in the configuration dialog.
        /// </summary>
        /// <param name="elements">A list of visual elements to host in the configuration dialog.</param>
        void SetTabs(IList<ConfigurationTabItem> elements);
    }
}
