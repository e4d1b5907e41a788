using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// The configuration dialog of <see cref="ConfigurationDialogMode.Adorner"/>: a popup placed at an offset from an
    /// element that shows the configuration tabs in an <see cref="AdornerContentWrapper"/>, with no commit or cancel
    /// buttons (written new: the tree holds its users, the dialog manager and the content wrapper, not the class).
    /// </summary>
    public class PopupAdorner : IDialogControl
    {
        private readonly Popup _popup;
        private readonly AdornerContentWrapper _content;

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupAdorner"/> class.
        /// </summary>
        /// <param name="closesOnOutsideClick">Whether a click outside the popup closes it.</param>
        public PopupAdorner(bool closesOnOutsideClick)
        {
            _content = new AdornerContentWrapper(new ObservableCollection<ConfigurationTabItem>());
            _popup = new Popup { Child = _content, StaysOpen = !closesOnOutsideClick, Placement = PlacementMode.Relative };
            _popup.Closed += (sender, e) => DialogControlClosed?.Invoke(this, e);
        }

        /// <summary>
        /// Gets the content of the popup: the <see cref="AdornerContentWrapper"/> that holds the tabs.
        /// </summary>
        public UIElement AdornerContent => _content;

        /// <inheritdoc />
        public event EventHandler<EventArgs> DialogControlClosed;

        /// <inheritdoc />
        public bool IsOpen => _popup.IsOpen;

        /// <inheritdoc />
        public UIElement ActiveTabContent => _content.ActiveTabContent;

        /// <inheritdoc />
        public void Open(UIElement relativeTo, UIElement layer, double horizontalOffset, double verticalOffset, string tabName)
        {
            _popup.PlacementTarget = relativeTo;
            _popup.HorizontalOffset = horizontalOffset;
            _popup.VerticalOffset = verticalOffset;
            if (!string.IsNullOrEmpty(tabName))
            {
                _content.SetActiveTab(tabName);
            }
            _popup.IsOpen = true;
        }

        /// <inheritdoc />
        public void Close()
        {
            _popup.IsOpen = false;
        }

        /// <inheritdoc />
        public void SetTabs(IList<ConfigurationTabItem> elements)
        {
            _content.UpdateTabItems(elements);
        }
    }
}
