using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Interface describing a service to manage selection context dialogs in .
    /// </summary>
    public interface ISelectionContextDialogManager
    {
        /// <summary>
        /// Show a popup for the given list of <see cref="IConfigurationDialogTarget"/> and tab name.
        /// </summary>
        /// <param name="visual">The visual for the popup anchor</param>
        /// <param name="horizontalOffset">horizontal offset for the pop up</param>
        /// <param name="verticalOffset">verticla offset for the pop up</param>
        /// <param name="selectedChannels">list of targets for the pop up</param>
        /// <param name="tabName">name for the tab to be open when the pop up is up.</param>
        void ShowPopup(UIElement visual, double horizontalOffset, double verticalOffset, IReadOnlyCollection<IConfigurationDialogTarget> selectedChannels, string tabName);
        /// <summary>
        /// Refresh the current pop up.
        /// </summary>
        void RefreshPopup();

    }

    /// <summary>
    /// The extned interface for ISelectionContextDialogManager
    /// </summary>
    internal interface ISelectionContextDialogManagerInternal : ISelectionContextDialogManager
    {
        /// <summary>
        /// Difine the current dialog it can be null.
        /// </summary>
        IDialogControl CurrentDialog { get; }
        /// <summary>
        /// Internal companion to the public RefreshPopup.
        /// </summary>
        void RequestPopupRefresh();
        /// <summary>
        /// CurrentDialog may be null, so implementations must give an answer when no dialog is
        /// open.
        /// </summary>
        bool CurrentDialogIsForChannel(IConfigurationDialogTarget target);
    }
}
