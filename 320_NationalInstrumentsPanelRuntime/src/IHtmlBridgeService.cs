using NationalInstruments.Controls;
using NationalInstruments.Core;
using System.Json;

namespace NationalInstruments.PanelRuntime;

/// <summary>
/// Describes a service which can be invoked by WellaVanControls from JavaScript using the jsBridge
/// The service will be exposed to JS as window.nipv.jsBridge["ServiceId"]
/// 
/// If the MEF exported version of the Interface implements IDisposable, the service will be available
/// until the web page is refreshed or closed.
/// </summary>
public interface IHtmlBridgeService
{
    /// <summary>
    /// A string identifier used to refer to the service in JS. The service must be imported on the 
    /// JavaScript side with AddServiceAccessor.
    /// </summary>
    public string ServiceId { get; }

    /// <summary>
    /// Called by the HtmlBridgeService manager after all exported IHtmlBridgeService objects are 
    /// created and before they are available in JS. Any initialization which has a predictable timing
    /// should be handled here; errors should be <see cref="System.InvalidOperationException"/>s.
    /// 
    /// In addition services should not invoke any external processing for at least the first call to 
    /// <see cref="Invoke"/>. The browser may not be fully prepared to accept messages.
    /// </summary>
    /// <param name="bridge">The browser's JS bridge.</param>
    public void Initialize(IHtmlBridge bridge);

    /// <summary>
    /// This service is exposed in JS as window.nipv.jsBridge[<see cref="ServiceId"/>] and callers 
    /// invoke it directly. Errors should be <see cref="System.InvalidOperationException"/>s or 
    /// <see cref="System.ArgumentException"/>s.
    /// </summary>
    /// <param name="browserVisual">The browser requesting service.</param>
    /// <param name="definitionName">The name of the object within the service.</param>
    /// <param name="functionName">The name of the function within the definition to invoke.</param>
    /// <param name="args">The arguments. This is normally a JsonArray but could be null.</param>
    /// <returns>A JsonObject with the key "Return" whose value is the return value of the invoked function.</returns>
    public JsonObject Invoke(WellaVan browserVisual, string definitionName, string functionName, JsonValue? args);
}
