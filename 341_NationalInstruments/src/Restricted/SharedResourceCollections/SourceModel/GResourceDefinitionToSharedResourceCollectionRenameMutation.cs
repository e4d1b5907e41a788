using System;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
    ///<summary>
    /// Renames the GResourceDefinition element to SharedResourceCollection.
    ///</summary>
    public class GResourceDefinitionToSharedResourceCollectionRenameMutation : ElementRenameMutation
    {
        /// <summary>
        /// The local name and the namespace both change, so elements matching only one of the two
        /// are not renamed.
        /// </summary>
        private static readonly XName _oldDefinitionName = XName.Get("GResourceDefinition", "http://www.ni.com/GResources/SystemModel");
        /// <summary>
        /// This target name is the same one SharedResourceCollectionNamespaceSchemaRenameMutation
        /// produces, so both mutations converge on one element name.
        /// </summary>
        private static readonly XName _newDefinitionName = XName.Get("SharedResourceCollection", "http://www.ni.com/SharedResourceCollection");


        /// <summary>
        /// Construct the mutation.
        /// </summary>
        /// <param name="version">The version of the application that this mutation targets.</param>
        /// <param name="dateAdded">The DateTime that this mutation was added to the code.</param>
        /// <param name="attributes">Any attributes to add to the mutation.</param>
        /// <param name="newNamespaceVersion">The version of the new namespace.</param>
        public GResourceDefinitionToSharedResourceCollectionRenameMutation(Version version, DateTime dateAdded, MutationAttributes attributes, Version newNamespaceVersion)
            : base(_oldDefinitionName, _newDefinitionName, version, dateAdded, attributes, newNamespaceVersion)
        {
        }
    }
}
