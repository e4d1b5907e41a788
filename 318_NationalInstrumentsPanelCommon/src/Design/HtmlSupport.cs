using System;
using System.Threading.Tasks;
using System.Json;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataManagement.SourceModel;

namespace NationalInstruments.PanelCommon.Design;

/// <summary>
/// CLR hooks implement this interface to process the bounds change events coming from JavaScript.
/// </summary>
public interface IHtmlUpdateService
{
    /// <summary>
    /// Fires when an internal event is received from JavaScript.
    /// </summary>
    event EventHandler<UpdateServiceProcessInternalEventEventArgs> ProcessInternalEvent;

    /// <summary>
    /// Fires when the bounds of the control on HTML side has changed.
    /// </summary>
    event EventHandler<UpdateServiceBoundsUpdateEventArgs> BoundsUpdate;

    /// <summary>
    /// Returns a way for Panel Editor to wait for first successful panel
    /// </summary>
    /// <returns></returns>
    Task WaitForStartedAsync();

    /// <summary>
    /// Resets the start state 
    /// </summary>
    void ResetStartedState();

    /// <summary>
    /// Call JavaScript function to get property value of an element on the page.
    /// </summary>
    /// <returns>A JSON string</returns>
    Task<JsonValue> GetPropertyValueAsync(string controlId, string querySelector, string propertyName);

    /// <summary>
    /// Call JavaScript function to check if a given controlId exits from current html property.
    /// </summary>
    /// <param name="controlId">control Id</param>
    /// <returns>A boolean value indicating whether the control exists.</returns> 
    Task<bool> ControlExistsAsync(string controlId);

    /// <summary>
    /// Call JavaScript function to get the control index of a given control id in the current html property.
    /// </summary>
    /// <param name="controlId">control Id</param>
    /// <returns>the control index in current html, -1 if the controlId doesn't exist in current html.</returns>
    Task<int> IndexOfControlAsync(string controlId);
}

/// <summary>
/// Defines an interface for a JavaScript-to-CLR hook. Contains an event to notify subscribers
/// of model changes initiated from JavaScript.
/// </summary>
public interface IHtmlEditorUpdateService : IHtmlUpdateService
{
    /// <summary>
    /// Call C# code to handle user interaction event from javascript and forward to target control.
    /// </summary>
    /// <param name="controlId">control Id</param>
    /// <param name="operationKind">operation kind name</param>
    /// <param name="eventType">event type name</param>
    void UserInteractionChanged(string controlId, string operationKind, string eventType);

    /// <summary>
    /// Call C# code to handle property change event from ClR and forward to target control.
    /// </summary>
    /// <param name="controlId">control Id</param>
    /// <param name="dataJsonValue">data json value</param>
    void PropertyChange(string controlId, JsonValue dataJsonValue);

    /// <summary>
    /// Call C# code to handle property change event from ClR and forward to target control.
    /// </summary>
    /// <param name="controlIds">control id json array</param>
    /// <param name="dataJsonValues">data json array</param>
    void PropertyChangeMultiple(JsonArray controlIds, JsonArray dataJsonValues);

    /// <summary>
    /// Call C# code to handle add element to script event from ClR and forward to target control.
    /// </summary>
    /// <param name="controlSettings">control settings</param>
    /// <param name="parentId">parent control ID</param>
    /// <param name="nextModelId">next model's content ID</param>
    void AddElementToHtml(JsonObject controlSettings, string parentId, string nextModelId);

    /// <summary>
    /// Call C# code to handle add or update element to script event from ClR and forward to target control.
    /// </summary>
    /// <param name="controlSettings">control settings</param>
    /// <param name="parentId">parent control ID</param>
    void AddOrUpdateHtmlElement(JsonObject controlSettings, string parentId);

    /// <summary>
    /// Call C# code to remove element to script event from ClR and forward to target control.
    /// </summary>
    /// <param name="controlId">control id</param>
    /// <param name="isModelAttached">Was the control's model attached to the document graph when removal was initiated?</param>
    void RemoveElementFromHtml(string controlId, bool isModelAttached);

    /// <summary>
    /// Call JavaScript function to invoke control functions.
    /// </summary>
    /// <param name="controlId">control Id</param>
    /// <param name="functionName">function name</param>
    /// <param name="functionArgs">function args</param>
    /// <returns>JSON value of control function's return value.</returns>
    Task<JsonValue> InvokeHtmlControlFunctionAsync(string controlId, string functionName, JsonValue functionArgs);

    /// <summary>
    /// Set the x and y positions in pixels for panel.
    /// </summary>
    void SetPanelPosition(SMPoint position);

    /// <summary>
    /// Event raised when process model update event received in UpdateService.
    /// </summary>
    event EventHandler<EditorUpdateServiceProcessModelUpdateEventArgs> ProcessModelUpdate;

    /// <summary>
    /// API to initialize the page.
    /// The returned IDisposable can be disposed to indicate that an operation that changes the page is complete.
    /// </summary>
    /// <returns>An IDisposable that can be used to track browser events this editing operation generated</returns>
    IDisposable InitializePage();
}
