/*
 * Registers the GPIB system model XML namespace as a shared MEF part, reporting its current
 * version, the oldest version it still accepts, a localized feature name and a list of XML
 * mutations. The mutations are built once per instance as RemoveAttributeMutation entries, one for
 * each of fifteen GPIB attribute names on the core Symbols element, all tied to the same last
 * valid version and the same date. Those names match the GpibSymbols properties except
 * GpibHardwareNotGenuine, which has no entry. The Mutations property hands back that array as it
 * is.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Gpib.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>
    /// Namespace schema for Gpib System Model.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class GpibSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// ParsableNamespace name
        /// </summary>
        public const string ParsableNamespaceName = @"http://www.ni.com/Gpib/SystemModel";

        /// <summary>
        /// version
        /// </summary>
        public const string CurrentVersion = "19.5.0f0";

        /// <summary>
        /// The owner element lives in the core system model namespace, not in this schema's
        /// namespace, while the attribute names removed from it are qualified with
        /// ParsableNamespaceName.
        /// </summary>
        private static readonly XName GpibSymbolsOwnerElementName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");
        /// <summary>
        /// Every mutation shares this version string and the date below, so changing either affects
        /// all fifteen entries at once.
        /// </summary>
        private static readonly string GpibSymbolsLastValidVersion = "17.0.0f0";
        private static readonly DateTime GpibSymbolsMutationAddedDate = new DateTime(2017, 6, 22);

        /// <summary>
        /// mutations
        /// </summary>
        private readonly IXmlMutation[] _mutations = new IXmlMutation[]
            {
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibPrimaryAddress", ParsableNamespaceName),             GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibSecondaryAddress", ParsableNamespaceName),           GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibSystemController", ParsableNamespaceName),           GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibIOTimeout", ParsableNamespaceName),                 GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibAutopolling", ParsableNamespaceName),                GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibSendEOIatEndOfWrite", ParsableNamespaceName),         GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibTerminateReadOnEOS", ParsableNamespaceName),          GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibEOSbyte", ParsableNamespaceName),                     GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibEightBitEOScompare", ParsableNamespaceName),          GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibSetEOIwithEOSonWrite", ParsableNamespaceName),        GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibHS488CableLength", ParsableNamespaceName),            GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibParallelPollDuration", ParsableNamespaceName),        GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibAssertRENwhenSC", ParsableNamespaceName),             GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibBusTiming", ParsableNamespaceName),                   GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
                new RemoveAttributeMutation(GpibSymbolsOwnerElementName, XName.Get("GpibEnetHostname", ParsableNamespaceName),                GpibSymbolsLastValidVersion, GpibSymbolsMutationAddedDate),
            };

        /// <summary>.ctor
        /// </summary>
        public GpibSystemModelNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Parsed from the same constant passed to the ParsableNamespaceSchema attribute, so
            // the attribute and the runtime Version cannot drift apart.
            Version = VersionExtensions.Parse(CurrentVersion);
            // The oldest compatible version is a separate literal rather than a constant, so it is
            // not tied to CurrentVersion or GpibSymbolsLastValidVersion and must be edited here
            // directly.
            OldestCompatibleVersion = VersionExtensions.Parse("17.5.0d77");
        }

        /// <summary>
        /// Name for Feature Set dialog and documentation
        /// </summary>
        public override string FeatureSetName
        {
            // Read from LocalizedStrings on each access, so the name follows the resource culture
            // in effect at the time of the call.
            get { return LocalizedStrings.GpibSystemModelFeatureName; }
        }
        /// <summary>
        /// ParsableNamespaceName
        /// </summary>
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }
        /// <summary>Sequence of mutations
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations
        {
            // Returns the stored array itself, so the same fifteen mutations are reported on every
            // call and, with the shared creation policy, to every importer.
            get { return _mutations; }
        }
    }
}
