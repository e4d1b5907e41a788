using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// A helper class for HTML that encapsulates the logic to handle entangled properties and updates the UI appropriately.
    /// </summary>
    /// <remarks>
    /// This helper will only make updates to the UI when entangled properties are changed.  Update logic should be done
    /// using the HTML generation context so any dependent properties are updated on the UI only when the valueTypeSymbol changes.
    /// </remarks>
    class EntangledPropertiesHelper
    {
        /// <summary>
        /// Batches changes to dependent properties and sends them to the editor together with the
        /// value type property in one message.
        /// </summary>
        private readonly PropertySymbol _valueTypeSymbol;
        private readonly IHtmlViewModel _viewModel;
        private readonly HashSet<PropertySymbol> _dependentPropertySymbols = new HashSet<PropertySymbol>();
        /// <summary>
        /// Always a subset of the dependent symbols, and cleared only after a batch is sent.
        /// </summary>
        private readonly HashSet<PropertySymbol> _changedPropertySymbols = new HashSet<PropertySymbol>();

        /// <summary>
        /// Constructor for the EntangledPropertyHelper class.
        /// </summary>
        /// <param name="viewModel">The viewModel being a part of.</param>
        /// <param name="valueTypeSymbol">
        /// The type symbol that represents the type of the element. This literal symbol will be checked against
        /// the HandleSetProperty Method from the EntangledProperties helper class.
        /// </param>
        /// <param name="dependentPropertySymbols">The dependent property names that depends on the options for the valueTypeSymbol.</param>
        public EntangledPropertiesHelper(IHtmlViewModel viewModel, PropertySymbol valueTypeSymbol, params PropertySymbol[] dependentPropertySymbols)
        {
            _viewModel = viewModel;
            _valueTypeSymbol = valueTypeSymbol;

            // Compared by name, so a different symbol that shares the value type's name is also
            // rejected.
            if (dependentPropertySymbols != null && dependentPropertySymbols.Select(symbol => symbol.Name).Contains(valueTypeSymbol.Name))
            {
                throw new ArgumentException("dependentPropertyNames should not contain the value type property name", nameof(dependentPropertySymbols));
            }

            // The set drops duplicates, so a symbol passed twice is tracked once.
            _dependentPropertySymbols.AddRange(dependentPropertySymbols);
        }

        /// <summary>
        /// This method is used to inform the helper class about changes to the model as they occur.
        /// </summary>
        /// <param name="identifier">The PropertySymbol of the sync property on the server being set.</param>
        /// <param name="value">The value the valueTypeSymbol is being changed to.</param>
        /// <returns>True if the value was being handled, false otherwise.</returns>
        public bool HandleSetProperty(PropertySymbol identifier, object value)
        {
            // The value is ignored; only the fact that a dependent changed is recorded. The value
            // type symbol itself returns false unless it is also listed as a dependent.
            if (_dependentPropertySymbols.Contains(identifier))
            {
                _changedPropertySymbols.Add(identifier);
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method is used to inform the helper class that the user has completed modifications to the element.
        /// </summary>
        /// <remarks>
        /// You should call this method at the end of all HandleSetProperty methods to ensure the dependent properties
        /// are updated, even if the parent element had some other property changed.  This method does nothing if none
        /// of the dependent properties were changed since the last time it was called and there is no performance penalty
        /// for calling it multiple times after setting properties on your element.
        /// </remarks>
        public void HandleUserModificationComplete()
        {
            // With nothing pending, nothing is sent, so repeated calls are cheap.
            if (_changedPropertySymbols.Count > 0)
            {
	            var editorUpdateService = ((IHtmlComponentViewModel)_viewModel)?.DocumentEditor?.QueryService<IHtmlEditorUpdateService>().FirstOrDefault();
                // Returning here skips the clear, so pending changes are kept and sent on a later
                // call.
                if (editorUpdateService == null)
                {
                    return;
                }

                var id = ((IHtmlComponentViewModel) _viewModel).ConnectionHelper.HtmlId;

                var values = new JsonArray();
                var modelIds = new JsonArray();

                // Always update the valueTypeSymbol
                AddPropertyToMessage(id, _valueTypeSymbol, values, modelIds);
              
                // Update any other properties that are dependent on that change.
                foreach (var propertySymbol in _changedPropertySymbols)
                {
                    AddPropertyToMessage(id, propertySymbol, values, modelIds);
                }

                // modelIds and values are parallel: each index pairs an element id with one
                // property's JSON.
                editorUpdateService.PropertyChangeMultiple(modelIds, values);

                // Cleared after the send, so each change goes out once.
                _changedPropertySymbols.Clear();
            }
        }

        private void AddPropertyToMessage(string id, PropertySymbol propertySymbol, JsonArray values, JsonArray modelIds)
        {
            // A fresh context per property, asking the generator to produce the value.
            var context = new HtmlGenerationContext(HtmlGenerationHints.ForceValueGeneration);
            JsonObject jsonObject;
            // A property whose JSON cannot be generated is left out, and both arrays skip it
            // together to stay aligned.
            if (HtmlGenerator.TryGeneratePropertyJson((UIModel)_viewModel.Element, propertySymbol, context, out jsonObject))
            {
                modelIds.Add(new JsonPrimitive(id));
                values.Add(jsonObject);
            }
        }
    }
}
