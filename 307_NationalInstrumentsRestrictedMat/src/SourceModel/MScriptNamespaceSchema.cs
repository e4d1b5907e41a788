using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// The Namespace Schema for the http://www.ni.com/MScript namespace.
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("CodeReadiness", CodeReadiness.Ready)]
    internal sealed class MScriptNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The parsable namespace name of this NamespaceSchema.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/MScript";

        /// <summary>
        /// The current version of the namespace that this NamespaceSchema represents.
        /// </summary>
        public const string CurrentVersion = "4.5.0f1";

        /// <summary>
        /// The array of IXmlMutations that define how to upgrade models parsed
        /// with an older version of this namespace schema.
        /// </summary>
        private readonly IXmlMutation[] _mutations = new IXmlMutation[] { new MScriptMutation("5.2.0f1", new DateTime(2020, 02, 08)) };

        /// <summary>
        /// Constructs an instance from the the assembly defining this class.
        /// </summary>
        public MScriptNamespaceSchema()
           : base(Assembly.GetExecutingAssembly())
        {
            // The namespace version stays at 4.5.0f1, below the mutation's 5.2.0f1, so documents
            // at or under this version are run through MScriptMutation.
            Version = CurrentVersion.Parse();
            // Documents older than 4.5.0d0 are treated as incompatible and are not upgraded by
            // this schema.
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        /// <summary>
        /// Gets the name of the feature that we are adding, this can be used for
        /// mutation metrics and version warnings/errors.
        /// </summary>
        public override string FeatureSetName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("MathScript");
            }
        }

        /// <summary>
        /// Gets the parsable namespace name of this NamespaceSchema.
        /// </summary>
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// Gets the mutations that upgrade models saved with older versions of this namespace.
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations
        {
            // Returns the same array instance on every call, so callers see one shared set of
            // mutations.
            get { return _mutations; }
        }
    }
}
