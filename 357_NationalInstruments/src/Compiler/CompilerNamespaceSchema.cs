using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.Compiler.Resources;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Namespace schema for the compiler .scc files
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class CompilerNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The Parsable Namespace Name
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Compiler";

        /// <summary>
        /// Written into saved files as the current schema version; files older than the oldest
        /// compatible version set below are not accepted.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Create a new namespace schema object.
        /// </summary>
        public CompilerNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Both versions are parsed from the same string format, so they must keep the syntax
            // VersionExtensions.Parse accepts.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        /// <summary>
        /// Gets the name of the Feature Set controlling the compiler.
        /// </summary>
        public override string FeatureSetName => LocalizedStrings.FeatureSetName;

        /// <summary>
        /// Gets the namespace name
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;
    }
}
