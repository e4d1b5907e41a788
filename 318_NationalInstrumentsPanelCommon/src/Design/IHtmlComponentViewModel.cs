using System.Json;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new: the panel form of the HTML component view model (part 351 holds a later version in
    // NationalInstruments.VI.Design), with the members this part's view models, event dispatcher and connection helper use.

    /// <summary>
    /// A view model of an element that is shown by an HTML page in a browser: the page knows it by its HTML id, and the
    /// view model takes the page's events and property changes.
    /// </summary>
    public interface IHtmlComponentViewModel : IElementViewModel
    {
        /// <summary>Gets the element services of the component's model.</summary>
        IElementServices ElementServices { get; }

        /// <summary>Gets the identifier of the component's model.</summary>
        ContentId Identifier { get; }

        /// <summary>Gets the helper that talks to the page for the view model.</summary>
        IHtmlConnectionHelper ConnectionHelper { get; }

        /// <summary>Gets the edit control of the document the view model is shown in, or null.</summary>
        DocumentEditControl DocumentEditor { get; }

        /// <summary>Handles an event the page raised for the component.</summary>
        /// <param name="eventName">The event's name.</param>
        /// <param name="eventData">The event's data.</param>
        void HandleHtmlEvent(string eventName, JsonValue eventData);

        /// <summary>Sets a property of the view model's view.</summary>
        /// <param name="identifier">The property.</param>
        /// <param name="value">Its value.</param>
        void DoSetProperty(PropertySymbol identifier, object value);
    }
}
