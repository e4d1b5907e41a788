using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// The definition type for the "Scope" model.
    /// </summary>

    [ModelDefinitionType("DataDepot")]
    public class ScopeDefinition : Definition
    {
        /// <summary>
        /// List of strings containing all in progress captures names.
        /// </summary>
        private List<string> _inProgressCaptures = new List<string>();

        /// <summary>
        /// Gets the InProgressCaptureNames
        /// </summary>
        public IList<string> InProgressCaptureNames
        {
            // This returns the live list and not a copy, so callers can add or remove capture
            // names directly.
            get
            {
                return _inProgressCaptures;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScopeDefinition"/> class.
        /// </summary>
        public ScopeDefinition()
        {
        }

        /// <summary>
        /// Gets the name of this definition's root XML element.
        /// </summary>
        public override XName XmlElementName => XName.Get("DataDepot", "http://www.ni.com/PlatformFramework");

        /// <summary>
        /// Loads the model.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info for the model.</param>
        /// <returns>Loaded qualified model definition.</returns>
        [XmlParserFactoryMethod("DataDepot", "http://www.ni.com/PlatformFramework")]
        [ExportDefinitionFactory("DataDepot")]
        [StaticBindingKeywords("ProjectDefaultCopyPasteServiceOptOut")]
        [StaticBindingKeywords("ProjectDefaultDragDropServiceOptOut")]
        public static Element CreateDefinition(IElementCreateInfo elementCreateInfo)
        {
            // The two opt-out keywords on this method turn off the default project copy-paste and
            // drag-drop services for this definition type.
            return new ScopeDefinition();
        }
    }
}
