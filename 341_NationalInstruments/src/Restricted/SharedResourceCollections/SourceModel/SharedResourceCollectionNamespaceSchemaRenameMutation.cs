using System;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Renames the element for the shared resource collection namespace schema.
    /// </summary>
    public class SharedResourceCollectionNamespaceSchemaRenameMutation : ElementRenameMutation
    {
        /// <summary>
        /// Here only the namespace changes; the local name was already SharedResourceCollection
        /// under the old GResources namespace.
        /// </summary>
        private static readonly XName _oldDefinitionName = XName.Get("SharedResourceCollection", "http://www.ni.com/GResources/SystemModel");
        /// <summary>
        /// This is the same target as the GResourceDefinition rename, so files from either older
        /// format end up identical.
        /// </summary>
        private static readonly XName _newDefinitionName = XName.Get("SharedResourceCollection", "http://www.ni.com/SharedResourceCollection");

        /// <summary>
        /// Construct the mutation.
        /// </summary>
        /// <param name="version">The version of the application that this mutation targets.</param>
        /// <param name="dateAdded">The DateTime that this mutation was added to the code.</param>
        /// <param name="attributes">Any attributes to add to the mutation.</param>
        /// <param name="newNamespaceVersion">The version of the new namespace.</param>
        public SharedResourceCollectionNamespaceSchemaRenameMutation(Version version, DateTime dateAdded, MutationAttributes attributes, Version newNamespaceVersion)
            : base(_oldDefinitionName, _newDefinitionName, version, dateAdded, attributes, newNamespaceVersion)
        {
        }
    }
}
