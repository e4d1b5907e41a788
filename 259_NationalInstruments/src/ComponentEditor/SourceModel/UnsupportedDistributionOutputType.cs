/*
 * Represents a distribution output whose output type is unsupported. It keeps the output's cached
 * display name and original type identifier so they can be passed to
 * UnsupportedDistributionOutputStrategy when a strategy is requested. A nested info class
 * describes such a type and falls back to a localized unknown name and this class's own identifier
 * when the original values are empty.
 */
using System.Collections.Generic;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal sealed class UnsupportedDistributionOutputType : DistributionOutputTypeBase
    {
        public const string Identifier = "DistributionOutputType:Unsupported";

        private string _cachedDistributionOutputTypeDisplayName;
        private string _unsupportedDistributionOutputType;

        /// <summary>
        /// The private constructor leaves both fields for CreateOutputType to fill from the given
        /// output.
        /// </summary>
        private UnsupportedDistributionOutputType()
        { }

        public static UnsupportedDistributionOutputType CreateOutputType(DistributionOutput distributionOutput)
        {
            UnsupportedDistributionOutputType outputType = new UnsupportedDistributionOutputType();

            outputType._cachedDistributionOutputTypeDisplayName = distributionOutput.CachedDisplayName;
            outputType._unsupportedDistributionOutputType = distributionOutput.OutputTypeIdentifier;

            return outputType;
        }

        public override IDistributionOutputStrategy CreateOutputStrategy()
        {
            return UnsupportedDistributionOutputStrategy.CreateOutputStrategy(
               _cachedDistributionOutputTypeDisplayName,
               _unsupportedDistributionOutputType
               );
        }

        public static IDistributionOutputTypeInfo GetUnsupportedDistributionOutputTypeInfo(string originalDistributionOutputIdentifier, string originalDistributionDisplayName)
        {
            return new UnsupportedDistributionOutputTypeInfo(originalDistributionOutputIdentifier, originalDistributionDisplayName);
        }

        private class UnsupportedDistributionOutputTypeInfo : IDistributionOutputTypeInfo
        {
            /// <summary>
            /// Null or empty arguments keep the defaults: for example, ("", "Scope export") yields
            /// identifier DistributionOutputType:Unsupported and name Scope export.
            /// </summary>
            public UnsupportedDistributionOutputTypeInfo(string originalDistributionOutputIdentifier, string originalDistributionDisplayName)
            {
                if (!string.IsNullOrEmpty(originalDistributionOutputIdentifier))
                {
                    OutputTypeIdentifier = originalDistributionOutputIdentifier;
                }

                if (!string.IsNullOrEmpty(originalDistributionDisplayName))
                {
                    Name = originalDistributionDisplayName;
                }
            }

            public string Name { get; private set; } = LocalizedStrings.UnsupportedDistributionOuptputType_UnknownName;

            public string OutputTypeIdentifier { get; private set; } = UnsupportedDistributionOutputType.Identifier;

            /// <summary>
            /// The binding keyword is always built from Identifier, even when OutputTypeIdentifier
            /// holds the original value.
            /// </summary>
            public IEnumerable<BindingKeyword> BindingKeywords => EnumerableHelper.ToEnumerable(new BindingKeyword(Identifier));

            public string CommandLineBuilderName => null;

            public double RelativeImportance => 1d;
        }
    }
}
