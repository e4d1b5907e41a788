using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// Adds ability to import attribute ''Empty''.
    /// An attribute that has no data.
    /// </summary>
    [Export(typeof(ISimpleDataType))]
    [ExportMetadata("UniqueID", "Empty")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class EmptySimpleDataType : SimpleDataType<EmptySimpleData>
    {
    }

    /// <summary>
    /// Handles empty simple data (no actual data).
    /// </summary>
    public class EmptySimpleData : AbstractSimpleData, IParseGenerate
    {
        /// <summary>
        /// Gets version of this type of data (incase it changes later, need to preserve backwards compatibility).
        /// </summary>
        public override string Version { get { return "0"; } }

        /// <summary>
        /// Constructor for the EmptySimpleData.
        /// </summary>
        public EmptySimpleData()
        {
            // Equal to the UniqueID export metadata on EmptySimpleDataType; a rename has to change
            // both.
            UniqueID = "Empty";
        }

        /// <summary>
        /// Parses from a list of name/value pairs into a EmptySimpleData.
        /// </summary>
        /// <param name="attributeValues">Collection of name/value pairs from XML file.</param>
        /// <returns>Bool indicating whether generation was successful.</returns>
        public bool TryParse(Collection<AttributeValue> attributeValues)
        {
            // This always succeeds and ignores every pair, since this type stores nothing.
            return true;
        }

        /// <summary>
        /// Generates a list of name/value pairs from an EmptySimpleData.
        /// </summary>
        /// <returns>Collection of name/value pairs.</returns>
        public Collection<AttributeValue> Generate()
        {
            // A fresh empty collection is returned per call, so an Empty attribute is written with
            // no name/value pairs.
            var attributeValues = new Collection<AttributeValue>();
            return attributeValues;
        }
    }
}
