/*
 * Declares the shared parsable namespace schema for compare-engine elements. Its namespace name is
 * the one CompareTarget and CompareDefinition use for their XML element names and keyword
 * bindings. The schema reports a current version and an oldest compatible version.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Reflection;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.SourceModel
{
    /// <summary>
    /// Parsable namespace schema for compare engine
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public class CompareEngineNamespaceSchema : NamespaceSchema
    {
        /// <summary>Current version of this module.</summary>
        public const string CurrentVersion = "4.5.0f0";

        /// <summary>Namespace for design model parsable elements.</summary>
        public const string ParsableNamespaceName = "http://www.ni.com/CompareEngine";

        /// <inheritdoc/>
        public CompareEngineNamespaceSchema()
            : base(typeof(CompareEngineNamespaceSchema).GetTypeInfo().Assembly)
        {
            // Parsed from the same constant that the ParsableNamespaceSchema attribute receives,
            // so the two versions stay in step.
            Version = CurrentVersion.Parse();
            // Sets the lower bound of the version range this schema is declared compatible with.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <inheritdoc />
        public override string FeatureSetName
        {
            get
            {
                // A localized display name, unlike NamespaceName, which is a fixed identifier.
                return Resources.LocalizedStrings.ParsableNamesapceFeatureName;
            }
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            get
            {
                // Returns the same constant used by the attributes and XName lookups in this
                // namespace.
                return ParsableNamespaceName;
            }
        }
    }
}
