/*
 * Declares the external code XML namespace schema as a single shared MEF part, reporting its
 * namespace URI, feature set name and the range of versions it accepts, and exposing two XML
 * mutations.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;

namespace NationalInstruments.ExternalCode.SourceModel
{
    [Foundation.PreserveAttribute(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class ExternalCodeNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The attribute and NamespaceName both read this constant, so they always report the same
        /// URI.
        /// </summary>
        public const string ParsableNamespaceName = @"http://www.ni.com/ExternalCode";
        /// <summary>
        /// Built once per instance and returned unchanged by Mutations, so callers get the same two
        /// objects each time.
        /// </summary>
        private readonly IXmlMutation[] _mutations = new IXmlMutation[] { new SharedLibraryToEnvoyManagerMutation(),
                                                                          new SharedLibraryPlatformAgnosticPathMutation() };
        private const string CurrentVersion = "5.1.0f0";

        public ExternalCodeNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version comes from the same constant passed to the attribute, which keeps the two in
            // step.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = "5.1.0d0".Parse();
        }

        public override string FeatureSetName
        {
            get { return "External Code"; }
        }

        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }

        public override IEnumerable<IXmlMutation> Mutations
        {
            get { return _mutations; }
        }
    }
}
