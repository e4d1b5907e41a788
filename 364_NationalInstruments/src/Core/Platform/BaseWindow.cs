using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core.Localization.Restricted;
using NationalInstruments.Core.Platform.Restricted;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.Core.Platform
{
    /// This is the base class for all the Windows.
    public class BaseWindow : UserControl
    {
        /// <summary>
        /// Attached and inherited, so an owner set on an ancestor can be found from the reference
        /// passed to ShowModal; a found owner displays the window instead of the overlay.
        /// </summary>
        public static readonly DependencyProperty DisplaysPopupWindowProperty =
            DependencyProperty.RegisterAttached("DisplaysPopupWindow",
                                                typeof (IDisplayPopupWindow),
                                                typeof (BaseWindow),
                                                new FrameworkPropertyMetadata(null,
                                                                              FrameworkPropertyMetadataOptions.Inherits));

        // Because of the semantics in XAML, when the WindowTitle isn't set, we need to default to self.Title
        // so that the XAML strings can identify what to substitute into the run time title field.
        private const string DefaultLocalizedWindowTitleKey = "Title";

        /// <summary>
        /// NaN is the default and means no initial size was given.
        /// </summary>
        public static readonly DependencyProperty InitialWidthProperty =
            DependencyProperty.Register("InitialWidth", typeof(double),
                typeof(BaseWindow), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty InitialHeightProperty =
            DependencyProperty.Register("InitialHeight", typeof(double),
                typeof(BaseWindow), new PropertyMetadata(double.NaN));

        /// <summary>
        /// When set, ShowModal shows nothing and runs the close handler at once, before it returns.
        /// </summary>
        public static bool ShowModalTestMode;

        private IDisplayPopupWindow _popupOwner;

        /// <summary>
        /// Popup window if parent window is not derived from UserControl and unavailable. This is used as workaround 
        /// to display x3 Dialogs invoked from CCM project file listing.
        /// In Workspace view, This popup is non-available. 
        /// </summary>
        private Popup _popup;
        private DialogCloseHandler _closeHandler;
        private object _userState;
        private bool _isActive;
        private Grid _rootGrid;
        private Grid _windowGrid;
        private string _title;

        /// <summary>
        /// Use when running tests to add to a self to a panel.  Without this the window add to the root is never accessible
        /// and therefore is impossible to view logging in the debugger (uses a dialog)
        /// </summary>
        public static Panel TestPanelToAddSelfTo;

        /// <summary>
        /// Sets the value of the DisplaysPopupWindow attached property on the specified Dependency Object.
        /// </summary>
        /// <param name="d">Dependency object that DisplaysPopupWindow to be set on.</param>
        /// <param name="displaysPopup">IDisplayPopupWindow object to set on the given dependency object</param>
        public static void SetDisplaysPopupWindow(DependencyObject d, IDisplayPopupWindow  displaysPopup)
        {
            d.SetValue(DisplaysPopupWindowProperty, displaysPopup);
        }

        /// <summary>
        /// Gets the attached property value from the specified dependency object
        /// </summary>
        /// <param name="d">Dependency object to get DisplaysPopupWindow from</param>
        /// <returns>IDisplayPopupWindow</returns>
        public static IDisplayPopupWindow GetDisplaysPopupWindow(DependencyObject d)
        {
            return d.GetValue(DisplaysPopupWindowProperty) as IDisplayPopupWindow;
        }

        public event EventHandler<CancelEventArgs> Closing;

        /// <summary>
        /// Overrides the title with the affiliated Custom message declared in the attribute 
        /// for velocity to localize, otherwise defaults to the name of the window.
        /// </summary>
        public string Title
        {
            get
            {
                // The localized Title entry is looked up on the runtime type. When none exists,
                // null comes back, the field stays null and the next read looks again.
                if (_title == null)
                {
                    _title = GetLocalizedTitle(GetType(), null, null, true);
                }
                return _title;
            }
            set
            {
                // Only the first assignment goes through localization, with the value as fallback;
                // once a title is held, later assignments are stored verbatim.
                if (_title == null)
                {
                    _title = GetLocalizedTitle(GetType(), null, value, true);
                }
                else
                {
                    _title = value;
                }
            }
        }

        public double InitialWidth
        {
            get { return (double)GetValue(InitialWidthProperty); }
            set { SetValue(InitialWidthProperty, value); }
        }

        public double InitialHeight
        {
            get { return (double)GetValue(InitialHeightProperty); }
            set { SetValue(InitialHeightProperty, value); }
        }

         
        public BaseWindow()
        {
        }

        public static string GetLocalizedTitle(Type typeToLocateResources, string resourceKey, string fallbackName, bool returnNullIfNotFound)
        {
            // A null or blank key falls back to the Title entry.
            string localizedTitleKey = string.IsNullOrWhiteSpace(resourceKey) ? DefaultLocalizedWindowTitleKey : resourceKey;
            return LocalizationHelpers.GetLocalizedString(typeToLocateResources, localizedTitleKey, fallbackName, false, returnNullIfNotFound, (CultureInfo)null);
        }

        
        /// <summary>
        /// Show the dialog Modally
        /// </summary>
        /// <param name="reference">The dependency object to be used for resolving the DisplaysPopupWindow Attached Property.</param>
        /// <param name="closeHandler">closeHandler for the dialog</param>
        /// <param name="userState">userState for the dialog</param>
        public void ShowModal(DependencyObject reference, DialogCloseHandler closeHandler, object userState)
        {
            // If the test is running just add ourselves to the host and set close and return
            if (ShowModalTestMode)
            {
                // Add this to the TestHost, allows the logging system to exhibit this log, and our attempts to show an error are satisfied
                if (TestPanelToAddSelfTo != null)                                                                    
                {                                                                                                    
                    try
                    {                    
                        TestPanelToAddSelfTo.Children.Add(this);
                    }
                    catch (ArgumentException)
                    {
                        //This is more than likely caused by an error or warning that was called from the tests it can finish on a background thread after the test ends
                        //and we will blow out the Panel's Collection because the Panel is wrong (root window)
                    }
                }
                // invoke the closeHandler
                if (closeHandler != null)
                {
                    closeHandler.Invoke(this, userState);
                }

                return;
            }

            // Every ShowModal outside test mode is logged as an assert when the root visual
            // supports it; showing then goes on as usual.
            var hostWithDebugAssert = Application.Current.RootVisual as IDebugAssertLog;
            if (hostWithDebugAssert != null)
            {
                hostWithDebugAssert.DebugLogAssert(false, "ShowModal Dialog Invoked (unexpected)");
            }

            // When the root visual can show X3 dialogs, this window is never displayed. The host
            // shows a generic error, and the close handler runs at once.
            var hostWithShowX3Dialog = Application.Current.RootVisual as IShowX3Dialog;
            if (hostWithShowX3Dialog != null)
            {
                // In other cases, it should be safe to assume that only one dialog will be open at a time per plugin, so call to the host
                // application show the error type local to the host
                hostWithShowX3Dialog.ShowErrorDialog(X3.Shared.ErrorType.GenericFunctionality);

                // Invoke the User's close handler to keep user's expectations the same.
                if (closeHandler != null)
                {
                    closeHandler.Invoke(this, userState);
                }

                return;
            }

            // Cycle keeps Tab focus inside the dialog instead of letting it leave for the page
            // behind.
            TabNavigation = KeyboardNavigationMode.Cycle;

            // Stored before any display path, so Closed can hand them back whichever way the
            // window is shown.
            _closeHandler = closeHandler;
            _userState = userState;

            _popupOwner = GetPopupOwner(reference);
            // An owner takes over display entirely, so the _isActive guard below does not apply on
            // this path.
            if (_popupOwner != null)
            {
                _popupOwner.ShowModalWindow(this);
                return;
            }

            // A second ShowModal while the overlay is up throws. Only Close clears the flag, and
            // only on the path without an owner.
            if (_isActive) throw new InvalidOperationException("This modal dialog is already being shown.");
            _isActive = true;

            // The root visual itself is tried, then the direct Grid content of a UserControl or
            // ContentControl root, one level deep only.
            _rootGrid = Application.Current.RootVisual as Grid;
             
            if (_rootGrid == null)
            {
                var userControl = Application.Current.RootVisual as UserControl;
                if (null != userControl)
                {
                    _rootGrid = userControl.Content as Grid;
                }
                else
                {
                    var contentControl = Application.Current.RootVisual as ContentControl;
                    if (contentControl != null)
                    {
                        _rootGrid = contentControl.Content as Grid;
                    }
                }
            }
            
            // With no root grid the overlay goes into a Popup. The host resize subscription lets
            // it follow the browser size and is removed again in Close.
            if (_rootGrid == null)
            {
                _popup = new Popup();
                _popup.Closed += PopupClosed;
                Application.Current.Host.Content.Resized += OnHostResize;
            }

            _windowGrid = new Grid();
            // The grey that will be behind the modal dialog
            var rect = new Rectangle { Fill = Brushes.Black, Opacity = 0.2 };
            var md = new ModalDialog(this) { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            // The grey rectangle is added first so that it draws beneath the dialog.
            _windowGrid.Children.Add(rect);
            _windowGrid.Children.Add(md);

            if (_popup != null)
            {
                // Sized before opening, because the Popup ignores alignment and would otherwise
                // show the overlay at its natural size.
                ResizePopupPanel();

                _popup.Child = _windowGrid;
                _popup.IsOpen = true;
            }
            else
            {
                // We want out blocking panel to cover the whole root grid
                if (_rootGrid.ColumnDefinitions.Count > 0) _windowGrid.SetValue(Grid.ColumnSpanProperty, _rootGrid.ColumnDefinitions.Count);
                if (_rootGrid.RowDefinitions.Count > 0) _windowGrid.SetValue(Grid.RowSpanProperty, _rootGrid.RowDefinitions.Count);

                // Add self to the host there for error messages
                _rootGrid.Children.Add(_windowGrid);

            }
        }

        private void OnHostResize(object sender, EventArgs e)
        {
            if (_popup != null && _popup.IsOpen)
            {
                ResizePopupPanel();
            }
        }

        /// <summary>
        /// Resize popUpPanel to match the browser window size. 
        /// </summary>
        private void ResizePopupPanel()
        {
            // Unfortunately, the control must be sized to fit the browser window, as the Popup ignores any internal
            // alignment settings
            _windowGrid.Width = Application.Current.Host.Content.ActualWidth;
            _windowGrid.Height = Application.Current.Host.Content.ActualHeight;

            // Bug 594566:"Weird color getting displayed while launching X3 Dialog" 
            // When embedded in a web page with fixed size (i.e., Logging Assistant), 
            // current approach doesn't work when EnableAutoZoom is set to true.
            // If so, first get the zoom factor, then divide the height and width by the zoom
            // factor
            if (Application.Current.Host.Settings.EnableAutoZoom)
            {
                double zoom = Application.Current.Host.Content.ZoomFactor;
                // Zero is skipped to avoid dividing by it, and one changes nothing. Example: a
                // 1200 x 800 host at zoom 1.5 gives an 800 x 533.3 overlay.
                if (zoom != 0 && zoom != 1)
                {
                    _windowGrid.Height = _windowGrid.Height / zoom;
                    _windowGrid.Width = _windowGrid.Width / zoom;
                }
            }
        }

        /// <summary>
        /// Get the owner for the attached property DisplaysPopupWindow for the given dependency object.
        /// </summary>
        /// <param name="reference">Dependency object to get the attached propery value from</param>
        /// <returns>Returns DisplaysPopupWindow attached to the dependency object.</returns>
        private static IDisplayPopupWindow GetPopupOwner(DependencyObject reference)
        {
            return UIElementHelpers.GetPseudoInheritedValue(reference, DisplaysPopupWindowProperty) as IDisplayPopupWindow;
        }

        /// <summary>
        /// On the Popup path the close handler is reached only through this event, which setting
        /// IsOpen to false in Close raises.
        /// </summary>
        void PopupClosed(object sender, EventArgs e)
        {
            Closed();
        }

        /// <summary>
        /// Hide the Window (in our case just call close...)
        /// </summary>
        public void Close()
        {
            // With an owner, only the owner is told. _isActive and the overlay fields are left
            // untouched.
            if (_popupOwner != null)
            {
                _popupOwner.CloseModalWindow(this);
            }
            else
            {
                _isActive = false;

                if (_popup != null)
                {
                    _popup.IsOpen = false;
                    // Removes the subscription made in ShowModal, so a closed window no longer
                    // reacts to host resizes.
                    Application.Current.Host.Content.Resized -= OnHostResize;
                    _popup = null;
                }
                else if (_rootGrid != null)
                {
                    _rootGrid.Children.Remove(_windowGrid);
                    // Cleared so that a repeated Close neither removes the overlay again nor runs
                    // the handler a second time on this path.
                    _rootGrid = null;
                    Closed();
                }

                _windowGrid = null;
            }
        }
        
        /// <summary>
        /// Invoke this handler before the window is closed.  This allows the subclass to decide when and if the window should close.
        /// </summary>
        /// <param name="e">A <see cref="CancelEventArgs"/> containing state that can be modified to cancel the window close if desired.</param>
        public void WindowClosing(CancelEventArgs e)
        {
            // This only raises Closing and never closes anything itself. The caller reads e.Cancel
            // and calls Close when appropriate.
            if (Closing != null)
                Closing(this, e);
        }

        /// <summary>
        /// Close the dialog, and execute the closeHandler passed in originally when the dialog
        /// was launched.
        /// </summary>
        public void Closed()
        {
            // The handler is never cleared, so each direct call to Closed runs it again.
            if (_closeHandler != null)
            {
                _closeHandler.Invoke(this, _userState);
            }
        }

        /// <summary>
        /// Replace the content of the base window.
        /// </summary>
        /// <param name="content">New content to display in this dialog.</param>
        public void SetContent(FrameworkElement content)
        {
            Content = content;   // replaces ChildWindow.Content
        }
    }
}
