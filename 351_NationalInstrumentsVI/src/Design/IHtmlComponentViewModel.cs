using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System.Json;
using NationalInstruments.Controls;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Defines the core functionality of the HTML component view models
    /// </summary>
    public interface IHtmlComponentViewModel : IElementViewModel, IViewModel, IQueryService, INotifyPropertyChanged, IServiceAggregator, ISelectableItem
    {
        /// <summary>
        /// Element services for the component
        /// </summary>
        IElementServices ElementServices { get; }

        /// <summary>
        /// Identifier of the front panel control
        /// </summary>
        ContentId Identifier { get; }

        /// <summary>
        /// Connection helper for the view model
        /// </summary>
        HtmlConnectionHelper ConnectionHelper { get; }

        /// <summary>
        /// The edit control associated with the document
        /// </summary>
        DocumentEditControl DocumentEditor { get; }

        /// <summary>
        /// Handles an event that occurred inside the HTML for the control
        /// </summary>
        /// <param name="eventName">event name</param>
        /// <param name="eventData">event data</param>
        void HandleHtmlEvent(string eventName, JsonValue eventData);

        /// <summary>
        /// Does the actual work of setting properties on model
        /// </summary>
        /// <param name="identifier">Property name</param>
        /// <param name="value">Property value</param>
        void DoSetProperty(PropertySymbol identifier, object value);

        /// <summary>
        /// Clears property setting for underlying model
        /// </summary>
        /// <param name="identifier">Property name</param>
        void ClearProperty(PropertySymbol identifier);
    }
}
