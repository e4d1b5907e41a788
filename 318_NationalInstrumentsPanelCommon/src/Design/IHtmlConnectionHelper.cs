using System.Json;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new: the panel form of the connection helper (part 351 holds a later version), with the members this
    // part's view models and page reloader call.

    /// <summary>
    /// Talks to the HTML page of the editor for one view model: adds its element to the page and tells it of reloads.
    /// </summary>
    public interface IHtmlConnectionHelper
    {
        /// <summary>Gets the id the page knows the view model's element by.</summary>
        string HtmlId { get; }

        /// <summary>Adds a model's element to the page, under its owner's element and before its next sibling's.</summary>
        /// <param name="model">The model.</param>
        /// <param name="removeExistingIfPresent">Whether an element of the page with the model's id is replaced.</param>
        void AddElementToHtml(UIModel model, bool removeExistingIfPresent);

        /// <summary>Adds a model's element to the page (see <see cref="AddElementToHtml(UIModel, bool)"/>), not replacing one.</summary>
        /// <param name="model">The model.</param>
        void AddElementToHtml(UIModel model);

        /// <summary>Adds the view model's own element to the page, or replaces the one the page has (235's front panel).</summary>
        void AddOrUpdateHtmlElement();

        /// <summary>Called after the editor's page was loaded again.</summary>
        void OnPanelReloaded();

        /// <summary>Called as the view model's view is put into the designer: the view model adds its element to the page.</summary>
        void OnAddedToVisualTree();

        /// <summary>Has the view model add its element to the page (its <see cref="IHtmlViewModel.AddElementToHtml"/>).</summary>
        void AddToHtml();

        /// <summary>Called before the view model's view is taken out of the designer: its element leaves the page.</summary>
        void PreRemovedFromVisualTree();

        /// <summary>Sends property values to the view model's element in the page.</summary>
        /// <param name="settings">The properties' names and values.</param>
        void UpdateProperty(JsonObject settings);

        /// <summary>Calls a function of a control's element in the page (219's data grid asks its column widths).</summary>
        /// <param name="controlId">The id the page knows the control's element by.</param>
        /// <param name="functionName">The function's name.</param>
        /// <returns>The page's answer; null when there is no page.</returns>
        Task<JsonValue> TriggerHtmlControlFunctionAsync(string controlId, string functionName);

        /// <summary>Tells the page that an interactive operation on the view model's element started or ended.</summary>
        /// <param name="operationKind">The kind of the operation; none for an event tied to no operation (an atomic action's end), as in 351's copy.</param>
        /// <param name="eventType">Whether it started or ended.</param>
        void UserInteractionChanged(InteractiveOperationKind? operationKind, ConnectionHelperUserInteractionEvent eventType);
    }
}
