using System;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Mutation to help migrate items between old and new namespaces. This mutation renames any
    /// definitions in the old namespace to the new namespace.
    /// </summary>
    internal class SharedResourceCollectionNamespaceSchemaRenameMutation : ElementRenameMutation
    {
        /// <summary>
        /// Same local name in both namespaces, so only the namespace changes.
        /// </summary>
        private static readonly XName _oldDefinitionName =
            XName.Get("SharedResourceCollection",
                "http://www.ni.com/GResources/SystemModel");
        /// <summary>
        /// Also the target namespace of the GResourceDefinition rename, so both legacy forms end up
        /// as the same element.
        /// </summary>
        private static readonly XName _newDefinitionName =
            XName.Get("SharedResourceCollection",
                "http://www.ni.com/SharedResourceCollection");

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollectionNamespaceSchemaRenameMutation"/>
        /// </summary>
        public SharedResourceCollectionNamespaceSchemaRenameMutation(Version version, DateTime dateAdded, MutationAttributes attributes, Version newNamespaceVersion) : base(_oldDefinitionName, _newDefinitionName, version, dateAdded, attributes, newNamespaceVersion)
        {
        }
    }
}
