using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Reflection;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra
{
    /// <summary>
    /// Namespace schema for the Restricted Multirate Diagram Linear Algebra nodes.
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    sealed internal class DspDiagramLinearAlgebraNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The namespace name for use in case statements.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/LabVIEW.DspDiagram.Nodes.LinearAlgebra";

        /// <summary>
        /// The <see cref="Version"/> of the schema.
        /// </summary>
        public const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="DspDiagramLinearAlgebraNamespaceSchema"/> class.
        /// </summary>
        public DspDiagramLinearAlgebraNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Parsed from the same constant the attribute registers, so the attribute and this
            // instance report one version.
            Version = CurrentVersion.Parse();
            // Lowest version still treated as compatible. Keep it no newer than CurrentVersion, so
            // 4.5.0d0 through 4.5.0f0 remain in range.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <summary>
        /// Gets the feature set name.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.String", Justification = "Names are not localizable.")]
        public override string FeatureSetName
        {
            get
            {
                // Marked as not localized because this name identifies the feature set rather than
                // serving as display text.
                return "Multirate Diagram Linear Algebra Nodes".NotLocalized();
            }
        }

        /// <summary>
        /// Gets the namespace name.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.String", Justification = "Namespace names are not localizable.")]
        public override string NamespaceName
        {
            // Returns the constant the attribute also uses, so the two cannot drift apart.
            get { return ParsableNamespaceName; }
        }
    }
}
