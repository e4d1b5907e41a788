using System.Collections.Generic;
using System.Windows.Input;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Mouse behavior settings for the <see cref="WellaVan"/>.
    /// </summary>
    /// <remarks>
    /// This allows you to configure what happens for each mouse button, including the <see cref="Wheel"/>.
    /// Changing these settings has a significant impact on mouse behavior, so be aware of what parts of the browser
    /// you might be blocking or altering.
    /// By telling the browser not to send these events to JavaScript to be handled, the entire browser view may become
    /// non-interactive. It's strongly recommended to handle the events yourself via the events provided by the
    /// <see cref="WellaVan"/>. If the event isn't handled and <see cref="BrowserInputEventBehavior.SendAndRaiseIfUnhandled"/>
    /// was specified, the event will be raised in the UI and you can determine how you want the result interpreted.
    /// </remarks>
    public class BrowserMouseEventBehavior
    {
        /// <summary>
        /// Only buttons set explicitly are stored; others use the indexer's default.
        /// </summary>
        readonly Dictionary<MouseButton, BrowserInputEventBehavior> _mouseButtonSettings =
            new Dictionary<MouseButton, BrowserInputEventBehavior>();

        /// <summary>
        /// The behavior for mouse wheel events.
        /// </summary>
        public BrowserInputEventBehavior Wheel { get; set; } = BrowserInputEventBehavior.Send;

        /// <summary>
        /// Gets or sets the behavior for mouse button events.
        /// </summary>
        /// <param name="button">The <see cref="MouseButton"/> to get or set the behavior for.</param>
        /// <returns>The <see cref="BrowserInputEventBehavior"/> for the provided mouse <paramref name="button"/>.</returns>
        /// <remarks>
        /// If you specify <see cref="BrowserInputEventBehavior.SendAndRaiseIfUnhandled"/>, the event will be routed in the UI
        /// using the browser element as the source. it can be handled by calling SetHandled() on the event.
        /// </remarks>
        public BrowserInputEventBehavior this[MouseButton button]
        {
            // A button that was never configured defaults to SendAndSetHandled, unlike Wheel,
            // which defaults to Send.
            get => _mouseButtonSettings.TryGetValue(button, out var behavior) ? behavior : BrowserInputEventBehavior.SendAndSetHandled;
            set => _mouseButtonSettings[button] = value;
        }
    }

    /// <summary>
    /// Extensions related to <see cref="BrowserInputEventBehavior"/>.
    /// </summary>
    public static class BrowserInputEventBehaviorExtensions
    {
        /// <summary>
        /// Determines if this <see cref="BrowserInputEventBehavior"/> indicates the input event should be sent to the browser.
        /// </summary>
        /// <param name="behavior">The behavior.</param>
        /// <returns><see langword="true"/> if the input event should be sent to the browser; otherwise <see langword="false"/>.</returns>
        public static bool ShouldSendEventToBrowser(this BrowserInputEventBehavior behavior)
        {
            // Every behavior except DoNotSend forwards the event to the browser.
            return behavior != BrowserInputEventBehavior.DoNotSend;
        }

        /// <summary>
        /// Determines if this <see cref="BrowserInputEventBehavior"/> indicates the input event should set the Handled flag.
        /// </summary>
        /// <param name="behavior">The behavior.</param>
        /// <returns><see langword="true"/> if the input event should set the Handled flag; otherwise <see langword="false"/>.</returns>
        public static bool ShouldSetEventHandled(this BrowserInputEventBehavior behavior)
        {
            // Plain Send is the only sending behavior that leaves the event unhandled in the UI.
            return behavior == BrowserInputEventBehavior.SendAndSetHandled
                || behavior == BrowserInputEventBehavior.SendAndRaiseIfUnhandled;
        }
    }
}
