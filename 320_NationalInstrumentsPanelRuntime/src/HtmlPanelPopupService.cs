using NationalInstruments.Controls;
using NationalInstruments.Core;
using System;
using System.Json;
using System.Windows;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// This class allows web content in an HtmlPanelControl to show a region of the browser in a popup window.
    /// It has a javascript function called open() that accepts a json parameter which should include
    /// numeric x, y, width, and height values. This rectangle is the region of the browser shown in the popup.
    /// 
    /// To reuse the service, call open with a more appropriate size, and the old popup will be disposed and a new
    /// popup will be created in its place.
    ///
    /// To close the popup, call close() on the service
    /// </summary>
    public class HtmlPanelPopupService : IHtmlBridgeService
    {
        /// <summary>
        /// This fixed ID is the key JavaScript uses to reach this service.
        /// </summary>
        public string ServiceId { get; } = "{AFAFB1FC-6197-47F3-9CCC-A18FE00E1AFA}";

        public void Initialize(IHtmlBridge bridge)
        {
            var serviceEnabled = true;
            // JavaScript is told the popup service exists, so pages can check for it before
            // calling open.
            bridge.SendEventToJS(ServiceEnabledJavaScriptMessage, serviceEnabled);
        }

        public JsonObject Invoke(WellaVan browserVisual, string definitionName, string functionName, JsonValue args)
        {
            switch (functionName)
            {
                case "open":
                    // Each browser has at most one popup; opening again first disposes the old
                    // one.
                    ClosePopup(browserVisual);
                    // Missing or non-numeric x, y, width or height throws from the JsonValue cast.
                    _activePopups[browserVisual] = browserVisual.ShowRegionInPopup(new Rect((double)args["x"], (double)args["y"], (double)args["width"], (double)args["height"]));
                    return _emptyResponse;
                case "close":
                    ClosePopup(browserVisual);
                    return _emptyResponse;
                default:
                    throw new ArgumentException("Unsupported function name", "functionName");
            }
        }

        private void ClosePopup(WellaVan browserVisual)
        {
            // The disposed popup is cleared from the map, so calling close twice does not
            // dispose the same popup again.
            if (_activePopups.TryGetValue(browserVisual, out var existingPopup) && existingPopup != null)
            {
                existingPopup.Dispose();
                _activePopups[browserVisual] = null;
            }
        }

        /// <summary>
        /// Weak keys let a browser be collected without this service keeping it alive.
        /// </summary>
        private readonly WeakKeyDictionary<WellaVan, IBrowserRegionPopup> _activePopups = new WeakKeyDictionary<WellaVan, IBrowserRegionPopup>();

        private static readonly JsonObject _emptyResponse = new JsonObject();
        private const string ServiceEnabledJavaScriptMessage = "PanelPopupServiceEnabled";
    }
}
