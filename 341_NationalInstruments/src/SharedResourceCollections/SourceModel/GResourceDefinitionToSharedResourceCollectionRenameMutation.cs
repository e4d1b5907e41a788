/*
 * Upgrades stored XML by renaming elements called GResourceDefinition in the old GResources system
 * model namespace to SharedResourceCollection in its own namespace. ElementRenameMutation does the
 * work; this class only supplies the two names.
 */
using System;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    // this mutation renames GResourceDefinition to SharedResourceCollection and updates name space
    internal class GResourceDefinitionToSharedResourceCollectionRenameMutation : ElementRenameMutation
    {
        private static readonly XName _oldDefinitionName =
            XName.Get("GResourceDefinition", "http://www.ni.com/GResources/SystemModel");

        private static readonly XName _newDefinitionName =
            XName.Get("SharedResourceCollection",
                "http://www.ni.com/SharedResourceCollection");

        /// <summary>
        /// The version, date, attributes and new namespace version are passed through to the base
        /// class unchanged.
        /// </summary>
        public GResourceDefinitionToSharedResourceCollectionRenameMutation(Version version, DateTime dateAdded, MutationAttributes attributes, Version newNamespaceVersion) : base(_oldDefinitionName, _newDefinitionName, version, dateAdded, attributes, newNamespaceVersion)
        {
        }
    }
}
