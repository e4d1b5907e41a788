/*
 * A toggle button that shows the property and root element changes held by a
 * CombinePropertyAndRootElementResultViewModel in a popup opened through the document edit site,
 * below and to the left of the button. A click that finds a root element view model only sets
 * flags on it and marks it selected by the user; without one, the popup is opened directly.
 * ShowChange opens the popup when asked while the button is visible, and closes it when asked to
 * hide. Whenever the popup reports that it has closed, the button is unchecked and the root
 * element's ShowDetailChanges flag is cleared.
 */
using System;
using System.Windows;
using NationalInstruments.Comparison.View;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Toggle button that is used to display property changes.
    /// </summary>
    public class PropertyAndRootElementResultButton : ShellToggleButton, IShowChangeControl
    {
        /// <summary>
        /// The popup currently open from this button, or null when none is tracked.
        /// </summary>
        private IPopupWindow _window;

        static PropertyAndRootElementResultButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyAndRootElementResultButton), new FrameworkPropertyMetadata(typeof(PropertyAndRootElementResultButton)));
        }

        /// <summary>
        /// Initialize a instance of <code>PropertyAndRootElementResultButton</code>.
        /// </summary>
        public PropertyAndRootElementResultButton()
        {
            Click += ShowResult_OnClick;
        }

        #region IShowChangeControl

        /// <summary>
        /// Show the popup if IsVisible is true and isShow parameter is true, otherwise hide the popup
        /// </summary>
        /// <param name="isShow">If need show.</param>
        public void ShowChange(bool isShow)
        {
            // A show request while the button is not visible neither opens nor closes the popup.
            if (isShow && IsVisible)
            {
                ShowPopup();
            }
            else if (!isShow)
            {
                Close();
            }
        }

        #endregion

        private void ShowPopup()
        {
            // The button is checked even when the popup cannot be opened because the edit site or
            // the data context is missing.
            IsChecked = true;
            var editSite = DocumentEditSite.GetEditSite(this);
            var propertyResultViewModels = DataContext as CombinePropertyAndRootElementResultViewModel;
            if (editSite != null && propertyResultViewModels != null && IsVisible)
            {
                // Close is handed to the popup content as its close action, so the close buttons
                // inside the popup call back into this button.
                var control = new RootElementAndDocumentPropertyPopupControl(editSite.Host, Close)
                {
                    DataContext = propertyResultViewModels
                };
                // The popup is anchored to this button with bottom-left placement.
                _window = editSite.OpenPopup(control, this, Placement.BottomLeft);
                _window.PopupClosed += Window_PopupClosed;
            }
        }

        private void Close()
        {
            if (_window != null)
            {
                _window.ClosePopup();
                // The reference is dropped so later Close calls do nothing until ShowPopup opens a
                // new window.
                _window = null;
            }
        }

        private void Window_PopupClosed(object sender, EventArgs e)
        {
            IsChecked = false;
            var combinePropertyAndRootElementResultViewModel = DataContext as CombinePropertyAndRootElementResultViewModel;
            if (combinePropertyAndRootElementResultViewModel != null)
            {
                var rootElementResultViewModel = combinePropertyAndRootElementResultViewModel.RootElementResultViewModel;
                if (rootElementResultViewModel != null)
                {
                    rootElementResultViewModel.ShowDetailChanges = false;
                }
            }
        }

        private void ShowResult_OnClick(object sender, RoutedEventArgs e)
        {
            var combinePropertyAndRootElementResultViewModel = DataContext as CombinePropertyAndRootElementResultViewModel;
            if (combinePropertyAndRootElementResultViewModel != null)
            {
                var rootElementResultViewModel = combinePropertyAndRootElementResultViewModel.RootElementResultViewModel;
                if (rootElementResultViewModel != null)
                {
                    // Properties are requested and the element is selected by the user; the popup
                    // is not opened here, only through ShowChange.
                    rootElementResultViewModel.ShowProperties = true;
                    rootElementResultViewModel.ShowDetailsAfterHighlight = true;
                    rootElementResultViewModel.SetIsSelectedByUser(true);
                }
                else
                {
                    ShowPopup();
                }
            }
        }
    }
}
