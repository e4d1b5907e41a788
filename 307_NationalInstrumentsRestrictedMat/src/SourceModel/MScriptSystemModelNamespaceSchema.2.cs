using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// The Namespace Schema for the http://www.ni.com/SystemDiagram/MScript/SystemModel namespace. 
    /// </summary>
    [ParsableNamespaceSchema(XmlNamespaceName, CurrentVersion)]
	[PartCreationPolicy(CreationPolicy.Shared)]
	[PartMetadata("CodeReadiness", CodeReadiness.Ready)]
    public sealed class MScriptSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// SystemModel namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get("http://www.ni.com/SystemDiagram/MScript/SystemModel");

        /// <summary>
        /// The xml namespace of this NamespaceSchema.
        /// </summary>
        public const string XmlNamespaceName = "http://www.ni.com/SystemDiagram/MScript/SystemModel";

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
        public MScriptSystemModelNamespaceSchema()
           : base(Assembly.GetExecutingAssembly())
        {
            // The current version stays below the mutation's 5.2.0f1, so system models saved at
            // this version are also passed through MScriptMutation.
            Version = CurrentVersion.Parse();
            // System models older than 4.5.0d0 fall outside this schema's compatible range.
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
                // This name is deliberately not localized, so metrics and version messages show
                // the same text in every culture.
                return LocalizationHelpers.NotLocalized("MathScript System Model");
            }
        }

        /// <summary>
        /// Gets the xml namespace name of this NamespaceSchema.
        /// </summary>
        /// <value>The parsable namespace name.</value>
        public override string NamespaceName
        {
            // This must match the constant passed to ParsableNamespaceSchema, or the registered
            // schema and the reported name disagree.
            get { return XmlNamespaceName; }
        }

        /// <summary>
        /// Gets the mutations that upgrade models saved with older versions of this namespace.
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations
        {
            // This schema shares the MScriptMutation logic with the MScript namespace schema.
            get { return _mutations; }
        }
    }
}
