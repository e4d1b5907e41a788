using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Comparison.View;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.UI.View
{
    /// <summary>
    /// Draw a dotted line around for unplaced objects.
    /// </summary>
    public class UnplacedItemOutlineControl : Control, IShowChangeControl
    {
        /// <summary>
        /// Ensures property data viewers are built only once per control.
        /// </summary>
        private bool _isInitialized;
        private IPopupWindow _window;
        /// <summary>
        /// Guards against opening a second popup while one is being requested.
        /// </summary>
        private bool _isPopuping;

        private OneSideObjectViewModel ViewModel
        {
            get
            {
                return DataContext as OneSideObjectViewModel;
            }
        }

        /// <summary>
        /// Initializes the <see cref="UnplacedItemOutlineControl"/> class.
        /// </summary>
        static UnplacedItemOutlineControl()
        {
            // Points the control at its theme style, whose template must contain
            // PART_DottedLineControl.
            DefaultStyleKeyProperty.OverrideMetadata(typeof (UnplacedItemOutlineControl),
                new FrameworkPropertyMetadata(typeof (UnplacedItemOutlineControl)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnplacedItemOutlineControl"/> class.
        /// </summary>
        /// <param name="viewModel">The source result unplaced object view model.</param>
        public UnplacedItemOutlineControl(OneSideObjectViewModel viewModel)
        {
            DataContext = viewModel;
            // The control takes focus when its outline is clicked.
            Focusable = true;

            Cursor = CompareViewDecorationUtilities.ClickableCursor;
            DesignerUIHelpers.SetForceCursor(this, true);
        }

        /// <summary>
        /// The method to show the change.
        /// </summary>
        /// <param name="isShow">Is show detailed change or not.</param>
        public void ShowChange(bool isShow)
        {
            if (!isShow)
            {
                Close();
            }
            else
            {
                var viewModel = DataContext as OneSideObjectViewModel;
                // An item that is not selected shows no popup. Its detail request is cleared
                // instead, so the flag does not linger.
                if (viewModel != null && !viewModel.IsSelected)
                {
                    viewModel.ShowDetailChanges = false;
                    return;
                }
                var site = DocumentEditSite.GetEditSite(this);
                // A popup opens only when none is open and the control sits inside an edit site.
                if (_window == null && !_isPopuping && site != null)
                {
                    _isPopuping = true;
                    Initialize();
                    // The popup is shown through a high-priority scheduled UI activity rather than
                    // immediately.
                    AsyncHelpers.IgnoreAwait(site.Host.GetSharedExportedValue<ScheduledActivityManager>()
                        .RunUIActivityAsync(AsyncTaskPriority.High, "Show popup", () =>
                        {
                            ShowPopup(site, viewModel);
                        }));
                    _isPopuping = false;
                }
            }
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var dottedLineControl = GetTemplateChild("PART_DottedLineControl") as ObjectDottedLineControl;
            dottedLineControl.MouseLeftButtonUp += (_dottedLineControl_OnMouseLeftButtonUp);
        }

        /// <summary>
        /// Show the popup.
        /// </summary>
        private void ShowPopup(DocumentEditSite site, OneSideObjectViewModel viewModel)
        {
            // After switching diagrams, the dotted line controls on the previous diagram may still exist since the showing animation occurs after switching event,
            // In this case we must avoid showing the popup
            if (site != null && viewModel != null && IsVisible)
            {
                var popupControl = new ObjectModificationControl()
                                    {
                                        CloseAction = Close, 
                                        DataContext = ViewModel
                                    };
                // PopupClosed clears the window reference, so a popup closed from outside can be
                // opened again.
                _window = site.OpenPopup(popupControl, this, Placement.Right);
                _window.PopupClosed += Window_PopupClosed;
                // Focus goes back to the edit control after the popup opens.
                site.EditControl.Focus();
            }
        }

        /// <summary>
        /// Close the window.
        /// </summary>
        private void Close()
        {
            if (_window != null)
            {
                _window.ClosePopup();
                _window = null;
            }
        }

        /// <summary>
        /// Called when popup closed
        /// </summary>
        /// <param name="sender">The window.</param>
        /// <param name="e">The arguments.</param>
        private void Window_PopupClosed(object sender, EventArgs e)
        {
            // However the popup closes, ShowDetailChanges is reset so the view model does not ask
            // for the popup again.
            OneSideObjectViewModel oneSideObjectViewModel = DataContext as OneSideObjectViewModel;
            if (oneSideObjectViewModel != null)
            {
                oneSideObjectViewModel.ShowDetailChanges = false;
            }
            _window = null;
        }

        /// <summary>
        /// Handles MouseLeftButtonUp event on DottedLineControl.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">MouseButtonEventArgs.</param>
        private void _dottedLineControl_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Focus();
            // A click selects the item and asks for details after highlighting; the popup is not
            // opened from here.
            ViewModel.ShowDetailsAfterHighlight = true;
            ViewModel.SetIsSelectedByUser(true);
        }

        /// <summary>
        /// Init the popup window.
        /// </summary>
        private void Initialize()
        {
            if (!_isInitialized)
            {
                _isInitialized = true;
                DocumentEditSite site = DocumentEditSite.GetEditSite(this);
                if (site != null)
                {
                    ICompositionHost host = site.Host;
                    // Each property result gets a data viewer built from this side's and the other
                    // side's object view models.
                    foreach (var prop in ViewModel.PropertyResults)
                    {
                        prop.PropertyDataViewerViewModel =
                          new NationalInstruments.Restricted.Comparison.ViewModel.PropertyDataViewerViewModel(prop,
                              host, ViewModel.ObjectViewModel,
                              ViewModel.OtherSideObjectViewModel.ObjectViewModel);
                    }
                    ViewModel.NotifySupportSwitchPropertyDataViewerChanged();
                }
            }
        }
    }
}
