using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// Adds ability to import attribute ''Media''.
    /// </summary>

    [Export(typeof(ISimpleDataType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "Media")]
    public sealed class MediaSimpleDataType : SimpleDataType<MediaSimpleData>
    {
    }

    /// <summary>
    /// Handles media simple data (no actual data).
    /// </summary>
    public class MediaSimpleData : AbstractSimpleData, IParseGenerate
    {
        /// <summary>
        /// Gets version of this type of data (incase it changes later, need to preserve backwards compatibility).
        /// </summary>
        public override string Version { get { return "0"; } }

        /// <summary>
        /// Constructor for the MediaSimpleData.
        /// </summary>
        public MediaSimpleData()
        {
            // Equal to the UniqueID export metadata on MediaSimpleDataType; a rename has to change
            // both.
            UniqueID = "Media";
        }

        /// <summary>
        /// Parses from a list of name/value pairs into a MediaSimpleData.
        /// </summary>
        /// <param name="attributeValues">Collection of name/value pairs from XML file.</param>
        /// <returns>Bool indicating whether generation was successful.</returns>
        public bool TryParse(Collection<AttributeValue> attributeValues)
        {
            // There is no data to read, so any pairs, including none, are accepted and ignored.
            return true;
        }

        /// <summary>
        /// Generates a list of name/value pairs from a MediaSimpleData.
        /// </summary>
        /// <returns>Collection of name/value pairs.</returns>
        public Collection<AttributeValue> Generate()
        {
            // A new empty collection is returned on each call, so a Media attribute is written
            // with no name/value pairs.
            var attributeValues = new Collection<AttributeValue>();
            return attributeValues;
        }


    }
}
