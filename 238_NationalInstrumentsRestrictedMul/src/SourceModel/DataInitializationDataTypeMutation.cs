using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    #region Interface

    /// <summary>
    /// Mutator for data types on inlined data initialization objects.
    /// </summary>
    public class DataInitializationDataTypeMutation : ForwardMutation
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="version">The version string for which this mutation applies</param>
        /// <param name="dateAdded">The date and time this mutation was added to product source</param>
        public DataInitializationDataTypeMutation(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Called to mutate to the forward version of the source model.
        /// </summary>
        /// <param name="rootElement">The root element for the diagram (DataValueReference)</param>
        /// <param name="addedNamespaces">Returns any namespaces which were added with a version number and are not available by default with the
        /// current xmlns attributes or prefixes. The mutation will add these namespaces to the element.</param>
        /// <returns>True if mutation succeeds and false otherwise</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            // This mutation only edits attributes, so it never adds namespaces.
            addedNamespaces = null;
            var modifiedModel = false;

            var dataInitializationElements = rootElement.DescendantsAndSelf(XName.Get("DataInitialization", Constants.DspDiagramDocument.Namespace));
            foreach (var dataInitializationElement in dataInitializationElements)
            {
                var parentElement = dataInitializationElement.Parent;
                // Only a DataInitialization that is the root itself has no parent. The type comes
                // from the parent, so there is nothing to copy.
                if (parentElement == null)
                {
                    continue;
                }

                // '|=' on bool always evaluates its right side, so every parent kind is tried.
                // Each call acts only when the parent's name matches. Changing this to '||' would
                // stop after the first true.
                modifiedModel |= MutateDataType(dataInitializationElement, parentElement, "DataPort", DataPort.DefaultDataType);
                modifiedModel |= MutateDataType(dataInitializationElement, parentElement, "ParameterPort", ParameterPort.DefaultDataType);
                modifiedModel |= MutateDataType(dataInitializationElement, parentElement, "StreamConstant", StreamConstant.DefaultDataType);
                modifiedModel |= MutateDataType(dataInitializationElement, parentElement, "LookupTable", LookupTable.DefaultDataType);
                // Memory has no node default of its own here, so Int16 is the fallback.
                modifiedModel |= MutateDataType(dataInitializationElement, parentElement, "Memory", PFTypes.Int16);
            }
            return modifiedModel;
        }

        /// <summary>
        /// Adds the default parent node data type to the inline data file object.
        /// </summary>
        /// <returns>Was the diagram mutated</returns>
        private static bool MutateDataType(XElement dataInitalization, XElement parent, string parentName, ValriTor parentDefaultDataType)
        {
            if (parent.Name == XName.Get(parentName, Constants.DspDiagramDocument.Namespace))
            {
                // An explicit type attribute on the parent wins. Without one, the parent kind's
                // default is used, in its inline serialized form.
                string dataType = parent.Attribute(XName.Get(SharedPropertyNames.DataTypePropertyName))?.Value
                        ?? DataTypeSerializationDictionaryHelpers.GetInlineTypeString(parentDefaultDataType);

                // When the type equals DataInitialization's own default, no attribute is written
                // and the model is not reported as modified.
                if (dataType != DataTypeSerializationDictionaryHelpers.GetInlineTypeString(DataInitialization.DefaultDataType))
                {
                    dataInitalization.SetAttributeValue(XName.Get(SharedPropertyNames.DataTypePropertyName), dataType);
                    return true;
                }
            }
            return false;
        }
    }
    #endregion
}
