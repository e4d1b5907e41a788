using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal sealed class UnsupportedDistributionOutputType : DistributionOutputTypeBase
    {
        /// <summary>
        /// Hides the base Identifier with this type's own constant; code reading the base member
        /// sees a different value.
        /// </summary>
        public new const string Identifier = "DistributionOutputType:Unsupported";
        private string _cachedDistributionOutputTypeDisplayName;
        private string _unsupportedDistributionOutputType;

        /// <summary>
        /// Private, so instances come only from CreateOutputType.
        /// </summary>
        UnsupportedDistributionOutputType()
        {
        }

        /// <summary>
        /// Factory to create the Unsupported Output Type
        /// </summary>
        /// <param name="distributionOutput">Distribution output to import a unsupported type from.</param>
        /// <returns>A UnsupportedDistributionOutput with back up RetargetingData.</returns>
        public static UnsupportedDistributionOutputType CreateOutputType(DistributionOutput distributionOutput)
        {
            // Keeps the output's cached display name and original type identifier so the strategy
            // can carry them through a retarget although the type itself is unknown.
            return new UnsupportedDistributionOutputType()
            {
                _cachedDistributionOutputTypeDisplayName = distributionOutput.CachedDisplayName,
                _unsupportedDistributionOutputType = distributionOutput.OutputTypeIdentifier
            };
        }

        /// <summary>
        /// Creates and returns a Unsuppoted Output Strategy to retarget.
        /// </summary>
        /// <returns>Retargeted Unsupported Distribution Output Type.</returns>
        public override IDistributionOutputStrategy CreateOutputStrategy()
        {
            return UnsupportedDistributionOutputStrategy.CreateOutputStrategy(_cachedDistributionOutputTypeDisplayName, _unsupportedDistributionOutputType);
        }

        /// <summary>
        /// Provides type info for the <see cref="UnsupportedDistributionOutputType" />.
        /// </summary>
        /// <param name="originalDistributionOutputIdentifier">The original output type identifier.</param>
        /// <param name="originalDistributionDisplayName">The original display name of the output.</param>
        /// <returns>Unsupported type info.</returns>
        public static IDistributionOutputTypeInfo GetUnsupportedDistributionOutputTypeInfo(string originalDistributionOutputIdentifier, string originalDistributionDisplayName)
        {
            return new UnsupportedDistributionOutputTypeInfo(originalDistributionOutputIdentifier, originalDistributionDisplayName);
        }

        private sealed class UnsupportedDistributionOutputTypeInfo : IDistributionOutputTypeInfo
        {
            public UnsupportedDistributionOutputTypeInfo(string originalDistributionOutputIdentifier, string originalDistributionDisplayName)
            {
                // A null or empty identifier keeps the default, this type's Unsupported
                // identifier.
                if (!String.IsNullOrEmpty(originalDistributionOutputIdentifier))
                {
                    this.OutputTypeIdentifier = originalDistributionOutputIdentifier;
                }

                // A null or empty display name keeps the localized unknown-name default.
                if (!String.IsNullOrEmpty(originalDistributionDisplayName))
                {
                    this.Name = originalDistributionDisplayName;
                }
            }

            /// <summary>
            /// The localized display name of the distribution output type.
            /// </summary>
            public string Name { get; private set; } = LocalizedStrings.UnsupportedDistributionOuptputType_UnknownName;

            /// <summary>
            /// Identifier for a specific distribution output type.
            /// </summary>
            public string OutputTypeIdentifier { get; private set; } = Identifier;

            /// <summary>
            /// An enumerable of distribution output types that the distribution builder
            /// supports for generating an output.
            /// </summary>
            public IEnumerable<BindingKeyword> BindingKeywords
            {
                get
                {
                    // Binds under the Unsupported identifier, never under the original identifier
                    // kept in OutputTypeIdentifier.
                    return new BindingKeyword(Identifier).ToEnumerable<BindingKeyword>();
                }
            }

            /// <summary>
            /// The command line builder name. If the output type is not
            /// available through the UI, this returns the name.
            /// </summary>
            public string CommandLineBuilderName
            {
                get
                {
                    // Always null, so this type has no command-line builder name.
                    return null;
                }
            }

            /// <summary>
            /// Weight of distribution for output type.
            /// </summary>
            public double RelativeImportance
            {
                get
                {
                    // Fixed weight of 1.0 for every unsupported output.
                    return 1.0d;
                }
            }
        }
    }
}
