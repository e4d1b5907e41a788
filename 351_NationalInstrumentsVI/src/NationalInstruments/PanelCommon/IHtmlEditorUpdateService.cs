using System;
using System.Json;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.PanelCommon
{
    /// <summary>
    /// Update Service
    /// </summary>
    public interface IHtmlEditorUpdateService : IHtmlUpdateService
    {
        /// <summary>
        /// User interaction changed in the browser
        /// </summary>
        /// <param name="controlId">Html document id for the control</param>
        /// <param name="operationKind">OperationKind</param>
        /// <param name="eventType">EventType</param>
        void UserInteractionChanged(string controlId, string operationKind, string eventType);

        /// <summary>
        /// Push a property change to the HTML
        /// </summary>
        /// <param name="controlId">HTML control id</param>
        /// <param name="dataJsonValue">Property names and values to change</param>
        void PropertyChange(string controlId, JsonValue dataJsonValue);

        /// <summary>
        /// Sets multiple properties on multiple controls in a single operation
        /// </summary>
        /// <param name="controlIds">Array of control ids</param>
        /// <param name="dataJsonValues">Array of data property changes</param>
        void PropertyChangeMultiple(JsonArray controlIds, JsonArray dataJsonValues);

        /// <summary>
        /// Add an html control element to the dom via JS
        /// </summary>
        /// <param name="controlSettings">Control type info</param>
        /// <param name="parentId">Identifier of the parent element</param>
        /// <param name="nextModelId">Identifier of the next element</param>
        void AddElementToHtml(JsonObject controlSettings, string parentId, string nextModelId);

        /// <summary>
        /// Add or update an html control element to the DOM via JS based on MVVM update mode.
        /// </summary>
        /// <param name="controlSettings">Control type info</param>
        /// <param name="parentId">Identifier of the parent element</param>
        void AddOrUpdateHtmlElement(JsonObject controlSettings, string parentId);

        /// <summary>
        /// Removes the element from html.
        /// </summary>
        /// <param name="controlId">The identifier.</param>
        /// <param name="isModelAttached">True if the model has not been detached.</param>
        void RemoveElementFromHtml(string controlId, bool isModelAttached);

        /// <summary>
        /// Sets the position of the panel.
        /// </summary>
        /// <param name="position">the new position.</param>
        void SetPanelPosition(NationalInstruments.Core.SMPoint position);

        /// <summary>
        /// Event that is emitted on the update of view model with property changes gotten from the browser.
        /// </summary>
        event EventHandler<EditorUpdateServiceProcessModelUpdateEventArgs> ProcessModelUpdate;

        /// <summary>
        /// Initializes the html editor page.
        /// </summary>
        /// <returns>Disposable when completed, can also be used if you need to
        /// know when the view model was loaded and dispose it be done appropriately</returns>
        IDisposable InitializePage();
    }
}
