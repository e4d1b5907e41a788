using System;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core.Platform;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The base of the application's windows and dialogs: shown modally or modelessly over the
    /// window of a reference element, with a handler that runs when it closes.
    /// </summary>
    public class BaseWindow : Window
    {
        /// <summary>
        /// Attached and inherited: the element that displays popups and modal windows for the elements below the one
        /// it is set on.
        /// </summary>
        public static readonly DependencyProperty DisplaysPopupWindowProperty =
            DependencyProperty.RegisterAttached("DisplaysPopupWindow", typeof(IDisplayPopupWindow), typeof(BaseWindow),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Sets the value of the DisplaysPopupWindow attached property on the specified Dependency Object.
        /// </summary>
        public static void SetDisplaysPopupWindow(DependencyObject d, IDisplayPopupWindow displaysPopup)
        {
            d.SetValue(DisplaysPopupWindowProperty, displaysPopup);
        }

        /// <summary>
        /// Gets the attached property value from the specified dependency object.
        /// </summary>
        public static IDisplayPopupWindow GetDisplaysPopupWindow(DependencyObject d)
        {
            return d.GetValue(DisplaysPopupWindowProperty) as IDisplayPopupWindow;
        }

        /// <summary>
        /// While set (in tests), ShowModal and ShowModeless do not show the window; they run the close
        /// handler at once.
        /// </summary>
        public static bool ShowModalTestMode;

        /// <summary>
        /// Gets or sets whether the window's own close button (the "Part_CloseButton" of its template) is shown.
        /// </summary>
        public bool ShowCloseButton
        {
            get { return _showCloseButton; }
            set
            {
                _showCloseButton = value;
                if (_closeButton != null)
                {
                    _closeButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the window's minimize button (the "Part_MinimizeButton" of its template) is shown.
        /// </summary>
        public bool ShowMinimizeButton
        {
            get { return _showMinimizeButton; }
            set
            {
                _showMinimizeButton = value;
                SetPartVisibility("Part_MinimizeButton", value);
            }
        }

        /// <summary>
        /// Gets or sets whether the window's maximize button (the "Part_MaximizeButton" of its template) is shown.
        /// </summary>
        public bool ShowMaximizeButton
        {
            get { return _showMaximizeButton; }
            set
            {
                _showMaximizeButton = value;
                SetPartVisibility("Part_MaximizeButton", value);
            }
        }

        /// <summary>
        /// Gets or sets whether the window's title bar icon (the "Part_TitleBarIcon" of its template) is shown.
        /// </summary>
        public bool ShowTitleBarIcon
        {
            get { return _showTitleBarIcon; }
            set
            {
                _showTitleBarIcon = value;
                SetPartVisibility("Part_TitleBarIcon", value);
            }
        }

        private void SetPartVisibility(string partName, bool visible)
        {
            if (GetTemplateChild(partName) is UIElement part)
            {
                part.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Runs when the close button of the window's template is clicked, before the window closes.
        /// </summary>
        protected virtual void OnCloseButtonClick()
        {
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (_closeButton != null)
            {
                _closeButton.Click -= CloseButtonClicked;
            }
            _closeButton = GetTemplateChild("Part_CloseButton") as System.Windows.Controls.Primitives.ButtonBase;
            if (_closeButton != null)
            {
                _closeButton.Visibility = _showCloseButton ? Visibility.Visible : Visibility.Collapsed;
                _closeButton.Click += CloseButtonClicked;
            }
            SetPartVisibility("Part_MinimizeButton", _showMinimizeButton);
            SetPartVisibility("Part_MaximizeButton", _showMaximizeButton);
            SetPartVisibility("Part_TitleBarIcon", _showTitleBarIcon);
        }

        private void CloseButtonClicked(object sender, RoutedEventArgs e)
        {
            OnCloseButtonClick();
            Close();
        }

        /// <summary>
        /// Gets whether the window was last shown modally.
        /// </summary>
        public bool IsModal { get; private set; }

        private bool _showCloseButton = true;
        private bool _showMinimizeButton = true;
        private bool _showMaximizeButton = true;
        private bool _showTitleBarIcon = true;
        private System.Windows.Controls.Primitives.ButtonBase _closeButton;
        private DialogCloseHandler _closeHandler;
        private object _userState;

        /// <summary>
        /// Shows the window modally over the window of <paramref name="reference"/>, then runs the
        /// close handler.
        /// </summary>
        public virtual void ShowModal(DependencyObject reference, DialogCloseHandler closeHandler, object userState, ICompositionHost host)
        {
            if (ShowModalTestMode)
            {
                closeHandler?.Invoke(this, userState);
                return;
            }
            IsModal = true;
            PrepareToShow(reference, closeHandler, userState);
            // A host with a window manager (the runtime's) shows the window itself.
            var windowManager = host?.GetSharedExportedValueOrDefault<IWindowManager>();
            if (windowManager != null)
            {
                windowManager.ShowModal(this);
                return;
            }
            ShowDialog();
        }

        /// <summary>
        /// Shows the window modally over the window of <paramref name="reference"/>, with no composition host.
        /// </summary>
        public void ShowModal(DependencyObject reference, DialogCloseHandler closeHandler, object userState)
        {
            ShowModal(reference, closeHandler, userState, null);
        }

        /// <summary>
        /// Shows the window modally over the window of <paramref name="reference"/>, with no close handler (309's class
        /// selection dialog reads its result afterwards).
        /// </summary>
        public void ShowModal(DependencyObject reference, ICompositionHost host)
        {
            ShowModal(reference, null, null, host);
        }

        /// <summary>
        /// Shows the window modally over the window of <paramref name="reference"/>.
        /// </summary>
        public void ShowModal(DependencyObject reference)
        {
            ShowModal(reference, null, null, null);
        }

        /// <summary>
        /// Shows the window modally with no window of reference (341's calibration prompt).
        /// </summary>
        public void ShowModal()
        {
            ShowModal(null);
        }

        /// <summary>
        /// Shows the window over the window of <paramref name="reference"/> without waiting; the close
        /// handler runs when it closes.
        /// </summary>
        public virtual void ShowModeless(DependencyObject reference, DialogCloseHandler closeHandler, object userState, ICompositionHost host)
        {
            if (ShowModalTestMode)
            {
                closeHandler?.Invoke(this, userState);
                return;
            }
            IsModal = false;
            PrepareToShow(reference, closeHandler, userState);
            var windowManager = host?.GetSharedExportedValueOrDefault<IWindowManager>();
            if (windowManager != null)
            {
                windowManager.ShowModeless(this);
                return;
            }
            Show();
        }

        /// <summary>
        /// Shows the window over the window of <paramref name="reference"/> without waiting, with no user state and no
        /// host (341's resource dialog).
        /// </summary>
        public void ShowModeless(DependencyObject reference, DialogCloseHandler closeHandler)
        {
            ShowModeless(reference, closeHandler, null, null);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            var closeHandler = _closeHandler;
            _closeHandler = null;
            closeHandler?.Invoke(this, _userState);
        }

        /// <summary>
        /// Sizes the window before it is shown: to its content. A window that keeps its own size overrides this.
        /// </summary>
        protected virtual void InitializeSize()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        private void PrepareToShow(DependencyObject reference, DialogCloseHandler closeHandler, object userState)
        {
            InitializeSize();
            _closeHandler = closeHandler;
            _userState = userState;
            var owner = reference != null ? GetWindow(reference) : null;
            if (owner != null && !ReferenceEquals(owner, this))
            {
                Owner = owner;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
        }
    }
}
