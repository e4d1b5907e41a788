using System;
using System.Collections.Generic;
using System.Json;
using System.Windows.Input;
using NationalInstruments.Controls;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Follows the focus events the page sends when one of its controls takes focus, and decides which keys the
    /// browser keeps for that control: keys the browser keeps are taken out of its key filter (they reach the
    /// page instead of the editor around it) until another control takes focus.
    /// </summary>
    public class HtmlControlFocusEventHelper
    {
        /// <summary>
        /// The name under which the page sends a control's focus event in its internal event data.
        /// </summary>
        public const string FocusEventName = "focus";

        private readonly WellaVan _browser;
        private readonly Func<JsonValue, IEnumerable<KeyGesture>> _getKeysForFocusEvent;
        private readonly List<KeyGesture> _keysKeptByBrowser = new List<KeyGesture>();

        /// <summary>
        /// Constructs a new instance of the <see cref="HtmlControlFocusEventHelper"/> class.
        /// </summary>
        /// <param name="browser">The browser whose key filter is changed.</param>
        /// <param name="getKeysForFocusEvent">Gives the keys the browser keeps for a focus event's data.</param>
        public HtmlControlFocusEventHelper(WellaVan browser, Func<JsonValue, IEnumerable<KeyGesture>> getKeysForFocusEvent)
        {
            _browser = browser;
            _getKeysForFocusEvent = getKeysForFocusEvent;
        }

        /// <summary>
        /// Processes the focus event in the given event data, if it holds one.
        /// </summary>
        /// <returns>True when the focused control has keys the browser keeps.</returns>
        public bool TryProcessFocusEvent(JsonValue eventData)
        {
            var events = eventData as JsonObject;
            if (events == null || !events.ContainsKey(FocusEventName))
            {
                return false;
            }

            // The keys the previously focused control kept go back to the editor first.
            foreach (var key in _keysKeptByBrowser)
            {
                _browser.AddKeyToFilter(key);
            }
            _keysKeptByBrowser.Clear();

            foreach (var key in _getKeysForFocusEvent(events[FocusEventName]))
            {
                _browser.RemoveKeyFromFilter(key);
                _keysKeptByBrowser.Add(key);
            }
            return _keysKeptByBrowser.Count > 0;
        }
    }
}
