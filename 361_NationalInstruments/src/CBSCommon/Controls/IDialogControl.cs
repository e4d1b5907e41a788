using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.CBSCommon.Controls
{
	/// <summary>
	/// Interface describing a configuration dialog control.
	/// </summary>
    public interface IDialogControl
    {
        /// <summary>
        /// Raised when the <see cref="IDialogControl"/> is closed.
        /// </summary>
        event EventHandler<EventArgs> DialogControlClosed;
        /// <summary>
        /// Whether or not the <see cref="IDialogControl"/> is open.
        /// </summary>
        Boolean IsOpen { get; }
		/// <summary>
		/// Open the <see cref="IDialogControl"/>.
		/// </summary>
		/// <param name="relativeTo">The element to position the dialog relative to.</param>
		/// <param name="layer">The layer to adorn the dialog relative to.</param>
		/// <param name="horizontalOffset">The horizontal offset from the adorner.</param>
		/// <param name="verticalOffset">The vertical offset from the adorner.</param>
		/// <param name="tabName">The name of the tab to display in the control.</param>
		void Open(UIElement relativeTo, UIElement layer, Double horizontalOffset, Double verticalOffset, String tabName);
        /// <summary>
        /// Close the <see cref="IDialogControl"/>.
        /// </summary>
        void Close();
        /// <summary>
        /// Gets the current active tab content
        /// </summary>
        UIElement ActiveTabContent { get;  }
        /// <summary>
        /// Sets the tabs for the <see cref="IDialogControl"/>.
        /// </summary>
        /// <param name="elements">The <see cref="ConfigurationTabItem"/> elements to set.</param>
        void SetTabs(IList<ConfigurationTabItem> elements);
    }
}
