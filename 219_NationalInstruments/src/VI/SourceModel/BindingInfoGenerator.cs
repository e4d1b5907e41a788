using System.Collections.Generic;
using System.Json;
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Helper class with methods for generating binding information.
    /// </summary>
    public static class BindingInfoGenerator
    {
        /// <summary>
        /// Creates a new json object containing the necessary binding information for a model element.
        /// </summary>
        /// <param name="convertedPropertyName">Name of the converted property.</param>
        /// <param name="element">Model element whose binding information should be created.</param>
        /// <param name="bindingInfoSync">if set to <c>true</c> the model should synchronize with the front end.</param>
        /// <param name="dataItemIndexMap">Control bindings map.</param>
        /// <param name="settings">Settings used for serializing the model to json.</param>
        /// <returns>A json object containing binding information.</returns>
        public static JsonObject CreateBindingInfo(
            string convertedPropertyName,
            Element element,
            bool bindingInfoSync,
            IHtmlControlBindingMap dataItemIndexMap,
            JsonModelSerializerSettings settings)
        {
            // Only the map is checked here. Element and settings are used without a null check.
            Verifier.VerifyArgumentIsNotNull(dataItemIndexMap, "dataItemIndexMap");

            JsonObject result = new JsonObject();
            result["prop"] = convertedPropertyName;

            // The data item keys are added only when the element has a data item binding. The
            // field key is added only for cluster members, so either group may be absent.
            AddControlIdProperties(element, dataItemIndexMap, settings, ref result);
            AddClusterFieldProperties(element, ref result);

            result["sync"] = bindingInfoSync;

            return result;
        }

        private static void AddControlIdProperties(Element element, IHtmlControlBindingMap dataItemIndexMap, JsonModelSerializerSettings settings, ref JsonObject jsonObject)
        {
            // Check if this property is bound to a data item
            DataItem associatedDataItem = FindAssociatedDataItem(element);
            if (associatedDataItem != null)
            {
                // The map must be an HtmlDataItemMap. Any other implementation makes this cast
                // throw.
                jsonObject["dco"] = ((HtmlDataItemMap)dataItemIndexMap).DcoIndexForDataItem(associatedDataItem);
                // The GOOP target uses the compiled name. Every other target uses the data item's
                // Name.
                jsonObject["dataItem"] = settings.Target == GenerationTarget.GOOP ? associatedDataItem.CompiledName : associatedDataItem.Name;
                // All returns true when there are no accessors, so a data item with no accessors
                // reports true here.
                jsonObject["unplacedOrDisabled"] = associatedDataItem.DataAccessors.All(IsUnplacedOrDisabled);
                jsonObject["accessMode"] = GetDataItemAccessMode(associatedDataItem);
                jsonObject["isLatched"] = associatedDataItem.IsLatched;
            }
        }

        private static void AddClusterFieldProperties(Element element, ref JsonObject jsonObject)
        {
            // If this element is in a cluster bundling function.
            // Look for the property where this value binding is tied to.
            // The Model Binding should be in a model binding transform.
            HtmlClusterModel cluster = element.Owner as HtmlClusterModel;
            VisualModel clusterElement = element as VisualModel;
            // The field is written only when the element is a VisualModel and its owner is an
            // HtmlClusterModel.
            if (cluster != null && clusterElement != null)
            {
                jsonObject["field"] = clusterElement.ToBindable().Name;
            }
        }

        private static DataItem FindAssociatedDataItem(Element element)
        {
            IHtmlGeneratorProvider htmlGeneratorProvider = element as IHtmlGeneratorProvider;
            UIModel uiModel = element as UIModel;
            // The element must be both a generator provider and a UIModel. Otherwise no data item
            // is found and no data item keys are written.
            if (htmlGeneratorProvider != null && uiModel != null)
            {
                // Only the first data item binding in AllBindingExpressions order is used.
                // Elements without one get null.
                return uiModel.AllBindingExpressions.Select(propertyPair => propertyPair.Value)
                       .OfType<DataItemBindingExpression>()
                       .Select(binding => binding.DataItem)           // AU_SUPPRESSION Required to find the first data item binding expression, not all expressions
                       .FirstOrDefault();
            }
            return null;
        }

        private static string GetDataItemAccessMode(DataItem dataItem)
        {
            // Find all the accessor directions and place them in a distinct set
            IEnumerable<Direction> distinctAccessorDirections = dataItem.DataAccessors.Select(a => a.Direction).Distinct();

            Direction dataItemDirection;
            // If there is a single direction specified
            if (distinctAccessorDirections.TryGetSingleElement(out dataItemDirection))
            {
                // Return the appropriate access mode string
                switch (dataItemDirection)
                {
                    case Direction.Output:
                        return "writeOnly";
                    case Direction.Input:
                        return "readOnly";
                    // A single direction other than Input or Output also falls through to readWrite.
                    default:
                        break;
                }
            }

            return "readWrite";
        }

        private static bool IsUnplacedOrDisabled(Content content)
        {
            // Either condition is enough: an unplaced item, or content that is not on an enabled
            // diagram.
            return content.IsUnplacedItem() || !DisabledContentDetection.IsOnEnabledDiagram(content);
        }
    }
}
