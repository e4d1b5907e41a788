namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    using Components.Resources;
    using NationalInstruments.Core;
    using EnumerableHelper = NationalInstruments.EnumerableHelper;
    using System.Collections.Generic;

    /// <summary>
    /// Type used to encapsulate an output type that is not supported or whose output type is unknown.
    /// </summary>
    internal sealed class UnsupportedDistributionOutputType : DistributionOutputType
    {
        /// <summary>
        /// Unsupported Distribution Output Identifier
        /// </summary>
        public const string Identifier = "DistributionOutputType:Unsupported";

        private string _cachedDistributionOutputTypeDisplayName;
        private string _unsupportedDistributionOutputType;

        /// <summary>
        /// Private so instances can only be made through CreateOutputType, which captures the
        /// identifying data.
        /// </summary>
        private UnsupportedDistributionOutputType()
        {
            
        }

        /// <summary>
        /// Builds a <see cref="UnsupportedDistributionOutputType"/> to represent this <paramref name="distributionOutput"/>. 
        /// </summary>
        /// <param name="distributionOutput">The source distribution output.</param>
        /// <returns>A <see cref="UnsupportedDistributionOutputType"/>.</returns>
        public static UnsupportedDistributionOutputType CreateOutputType(DistributionOutput distributionOutput)
        {
            // Keeps the original display name and identifier so the build strategy can report
            // which type was unsupported.
            return new UnsupportedDistributionOutputType()
            {
                _cachedDistributionOutputTypeDisplayName = distributionOutput.CachedDisplayName,
                _unsupportedDistributionOutputType = distributionOutput.OutputTypeIdentifier
            };
        }

        /// <inheritdoc/>
        public override Distributions.DistributionBuild.IDistributionOutputStrategy CreateOutputStrategy(DistributionOutput distributionOutput)
        {
            return Distributions.DistributionBuild.UnsupportedDistributionOutputStrategy.CreateOutputStrategy(_cachedDistributionOutputTypeDisplayName, _unsupportedDistributionOutputType);
        }

        /// <summary>
        /// Gets back distribution output type info for unsupported distribution output type.
        /// </summary>
        /// <param name="originalDistributionOutputIdentifier">The original distribution output identifier.</param>
        /// <param name="originalDistributionDisplayName">The original display name.</param>
        /// <returns>UnsupportedDistributionOutputTypeInfo.</returns>
        public static IDistributionOutputTypeInfo GetUnsupportedDistributionOutputTypeInfo(string originalDistributionOutputIdentifier, string originalDistributionDisplayName)
        {
            return new UnsupportedDistributionOutputTypeInfo(originalDistributionOutputIdentifier, originalDistributionDisplayName);
        }

        /// <summary>
        /// Provides type information for the unsupported distribution output type. This is used when serializing out the
        /// unsupported distribution output type.
        /// </summary>
        /// <seealso cref="IDistributionOutputTypeInfo" />
        private class UnsupportedDistributionOutputTypeInfo : IDistributionOutputTypeInfo
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="UnsupportedDistributionOutputTypeInfo"/> class.
            /// </summary>
            /// <param name="originalDistributionOutputIdentifier">The original distribution output identifier.</param>
            /// <param name="originalDistributionDisplayName">The original display name.</param>
            public UnsupportedDistributionOutputTypeInfo(string originalDistributionOutputIdentifier, string originalDistributionDisplayName)
            {
                // Null or empty arguments fall back to the unsupported identifier and the
                // localized unknown-name text.
                if (!string.IsNullOrEmpty(originalDistributionOutputIdentifier))
                {
                    this.OutputTypeIdentifier = originalDistributionOutputIdentifier;
                }

                if (!string.IsNullOrEmpty(originalDistributionDisplayName))
                {
                    this.Name = originalDistributionDisplayName;
                }
            }

            /// <summary>
            /// Gets the display name.
            /// </summary>
            public string Name { get; private set; } = LocalizedStrings.UnsupportedDistributionOutputType_UnknownName;

            /// <summary>
            /// Gets the identifier.
            /// </summary>
            /// <value>The identifier.</value>
            public string OutputTypeIdentifier { get; private set; } = UnsupportedDistributionOutputType.Identifier;

            /// <summary>
            /// Gets the keywords that might be used to bind a <see cref="T:NationalInstruments.Core.IDynamicType" /> to
            /// this instance.
            /// </summary>
            /// <value>The binding keywords.</value>
            public IEnumerable<NationalInstruments.Core.BindingKeyword> BindingKeywords
            {
                // Always binds to the unsupported identifier, even when OutputTypeIdentifier keeps
                // the original one.
                get { return EnumerableHelper.ToEnumerable<NationalInstruments.Core.BindingKeyword>(new NationalInstruments.Core.BindingKeyword(UnsupportedDistributionOutputType.Identifier)); }
            }

            /// <summary>
            /// Gets the command line builder name used to build programmatic distribution definitions.
            /// </summary>
            /// <value>The command line builder name.</value>
            public string CommandLineBuilderName
            {
                // Null because this type has no command line builder.
                get { return null; }
            }

            /// <summary>
            /// Gets a value indicating how important this instance is relative to others of the same kind.
            /// </summary>
            /// <value>The relative importance.</value>
            public double RelativeImportance
            {
                get { return 1.0d; }
            }
        }
    }
}
