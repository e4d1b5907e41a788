using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Design;

namespace NationalInstruments.HtmlVI.Design
{
    /// <summary>
    /// Encapsulates mouse input event processing logic.
    /// </summary>
    public class HtmlMouseInputHelper
    {
        private WellaVan _activeBrowser;
        private FrameworkElement _element;

        /// <summary>
        /// Gets or sets the web browser to which events should be routed
        /// </summary>
        public WellaVan Browser
        {
            get { return _activeBrowser; }
            set { _activeBrowser = value; }
        }

        /// <summary>
        /// Implicit constructor for the HtmlMouseInputHelper class
        /// </summary>
        public HtmlMouseInputHelper(FrameworkElement element)
        {
            _element = element;
            _element.Focusable = true;
        }

        /// <summary>
        /// Determines whether derived event handlers should be executed based in part
        /// on whether this class has processed the mouse input event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        /// <returns>Indicates whether this class has processed the mouse event</returns>
        public bool ProcessMouseEvent(MouseEventArgs e)
        {
            if (_activeBrowser != null)
            {
                var buttonEventArgs = e as MouseButtonEventArgs;
                // Right-button input is never forwarded. A right press, or any event while the
                // right button is held other than a button release, returns false so the caller's
                // base handlers run instead.
                if (buttonEventArgs?.ChangedButton == MouseButton.Right || (e.RightButton == MouseButtonState.Pressed && buttonEventArgs?.ButtonState != MouseButtonState.Released))
                {
                    return false;
                }

                // Capture on press keeps moves and the matching release coming to this element
                // even after the pointer leaves it. Plain moves are not MouseButtonEventArgs, so
                // neither branch runs for them.
                if (buttonEventArgs?.ButtonState == MouseButtonState.Pressed)
                {
                    _element.CaptureMouse();
                    _activeBrowser.Focus();
                }
                else if (buttonEventArgs?.ButtonState == MouseButtonState.Released)
                {
                    _element.ReleaseMouseCapture();
                }

                _activeBrowser.SendMouseEvent(e);
                // Marked handled once the browser has the event, so the routed event does not
                // travel further.
                e.Handled = true;
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Derives from GridContentPresenter and processes mouse events for an HTML UIModel
    /// </summary>
    public class HtmlContentPresenter : GridContentPresenter
    {
        private readonly HtmlMouseInputHelper _helper;

        /// <summary>
        /// Gets or sets a value that indicates whether the base mouse event handlers should always execute.
        /// </summary>
        public bool AlwaysInvokeBaseMouseHandlers { get; set; }

        /// <summary>
        /// Implicit constructor for the HtmlContentPresenter class
        /// </summary>
        /// <param name="browser">The web browser to which this presenter will route mouse events</param>
        public HtmlContentPresenter(WellaVan browser, FrameworkElement proxyElement)
            : base(proxyElement)
        {
            _helper = new HtmlMouseInputHelper(this) { Browser = browser };
            // The cursor shown over this presenter follows the browser's Cursor through a binding.
            SetBinding(CursorProperty, new Binding() { Source = browser, Path = new PropertyPath(CursorProperty) });
            AlwaysInvokeBaseMouseHandlers = false;
        }

        /// <summary>
        /// Sets the web browser to which this control should send mouse events
        /// </summary>
        public void SetWebBrowser(WellaVan browser)
        {
            _helper.Browser = browser;
            SetBinding(CursorProperty, new Binding() { Source = browser, Path = new PropertyPath(CursorProperty) });
        }

        /// <inheritdoc />
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Base handlers run only when the helper declined the event, or always when
            // AlwaysInvokeBaseMouseHandlers is set. The helper sees the event first in either
            // case.
            if (!_helper.ProcessMouseEvent(e) || AlwaysInvokeBaseMouseHandlers)
            {
                base.OnMouseMove(e);
            }
        }

        /// <inheritdoc />
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (!_helper.ProcessMouseEvent(e) || AlwaysInvokeBaseMouseHandlers)
            {
                base.OnMouseDown(e);
            }
        }

        /// <inheritdoc />
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (!_helper.ProcessMouseEvent(e) || AlwaysInvokeBaseMouseHandlers)
            {
                base.OnMouseUp(e);
            }
        }
    }
}
