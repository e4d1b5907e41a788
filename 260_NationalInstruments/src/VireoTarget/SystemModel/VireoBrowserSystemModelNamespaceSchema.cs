/*
 * Declares the versioned XML namespace for the Vireo browser system model and the mutations that
 * upgrade saved files into it. The schema is a shared part registered under its namespace name and
 * current version, and it reads resources from the executing assembly. It hands out a fixed array
 * of two mutations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.LabVIEW.VireoTarget.Resources;

namespace NationalInstruments.VireoTarget.SystemModel
{
    /// <summary>
    /// SystemModel namespace for NationalInstruments.LabVIEW.VireoTarget.dll
    /// </summary>
    [ParsableNamespaceSchema(VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName, VireoBrowserSystemModelNamespaceSchema.CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class VireoBrowserSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The target namespace name for this namespace schema.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel";

        /// <summary>
        /// The namespace XName
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// The namespace version.
        /// </summary>
        public const string CurrentVersion = "6.0.0f0";

        /// <summary>
        /// The first mutation moves project files from the flat VireoBrowser model to the device,
        /// module and target hierarchy at 4.5.0f0. The second, at 4.5.1f0 and only on this branch,
        /// renames WebApplicationDistributionTypeHtmlFileName to
        /// WebApplicationComponentSubtypeHtmlFileName inside GComponent ComponentItemProperties
        /// elements. The array is built once per instance and returned as is.
        /// </summary>
        private readonly IXmlMutation[] _mutations = new IXmlMutation[] { new VireoBrowserToVireoDeviceMutation(),
                                                                         new AttributeRenameMutation(XName.Get("ComponentItemProperties", "http://www.ni.com/GComponent.xsd"),
                                                                                                     XName.Get("WebApplicationDistributionTypeHtmlFileName", ParsableNamespaceName),
                                                                                                     XName.Get("WebApplicationComponentSubtypeHtmlFileName", ParsableNamespaceName),
                                                                                                     VersionExtensions.Parse("4.5.1f0"),
                                                                                                     new DateTime(2018, 2, 23), MutationAttributes.MutateOnThisBranchOnly) };

        /// <summary>
        /// Constructs an instance of <see cref="VireoBrowserSystemModelNamespaceSchema"/>.
        /// </summary>
        public VireoBrowserSystemModelNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Version is parsed from the same constant the attribute above uses, so the two stay
            // in step. 6.0.0d0 is reported as the oldest compatible version.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse("6.0.0d0");
        } 

        /// <inheritdoc />
        public override string NamespaceName => ParsableNamespaceName;

        /// <inheritdoc />
        public override string FeatureSetName => LocalizedStrings.VireoBrowserSystemModelNamespaceSchema_FeatureSetName;

        /// <inheritdoc />
        public override IEnumerable<IXmlMutation> Mutations => _mutations;
    }
}
