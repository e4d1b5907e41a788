using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Composition
{
    /// <summary> 
    /// The implementation of the metadata creator interface, also functions as the actual metadata view of the dynamic composition extension
    /// </summary>
    public class DynamicCompositionMetadataViewImplementation : MetadataViewBase, IDynamicCompositionMetadataView
    {
        /// <summary>
        /// File extensions for extensions bound by our dynamic composition framework
        /// </summary>
        public IEnumerable<string> FileExtensions { get; private set; }

        /// <summary>
        /// The dynamicCompositionType assembly 
        /// </summary>
        public string DynamicCompositionType { get; private set; }

        /// <summary>
        /// When a XmlExtensionManager receives an update event from a component, it checks to see if the company of the component matches the
        /// company metadata attribute value of the IXmlExtension. If so, the teh IXmlExtension is responsible for the creation of the object.
        /// If it shares a company, but is not the IsOwner of this component, this component does not create the object
        /// </summary>
        public bool IsOwner { get; private set; }


        /// <summary>
        /// Constructs a MetadataView based on metadata values.
        /// </summary>
        /// <param name="metadataValues">
        /// A dictionary of metadata values to populate the metadata view.
        /// The key is the name of the metadata to assign, and the value is the value of the metadata.
        /// </param>
        public DynamicCompositionMetadataViewImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        { }
    }
}
