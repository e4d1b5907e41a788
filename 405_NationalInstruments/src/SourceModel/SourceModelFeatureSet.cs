using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The features a file needs, stored with it: the version of each XML namespace its content was saved with.
    /// </summary>
    public class SourceModelFeatureSet : Element
    {
        /// <summary>Gets the version of each XML namespace the file's content was saved with.</summary>
        public IDictionary<string, Version> NamespaceVersions { get; } = new Dictionary<string, Version>();

        /// <summary>
        /// Checks that the application can read a file's features: each namespace the file was saved with is known to
        /// the host, in a version no older than the file's, and the file's is no older than the oldest the host reads.
        /// </summary>
        /// <param name="host">The host (its namespace schemas).</param>
        /// <param name="featureSet">The features of the file.</param>
        /// <param name="throwIfIncompatible">Whether a feature that cannot be read makes the check fail.</param>
        /// <exception cref="ModelParserException">A feature cannot be read and <paramref name="throwIfIncompatible"/> is set.</exception>
        public static void ValidateFeatureSetCompatibility(ICompositionHost host, SourceModelFeatureSet featureSet, bool throwIfIncompatible)
        {
            if (featureSet == null || !throwIfIncompatible)
            {
                return;
            }
            var schemas = host?.CompositionContainer?.GetExportedValues<INamespaceSchema>().ToList() ?? new List<INamespaceSchema>();
            foreach (var pair in featureSet.NamespaceVersions)
            {
                var schema = schemas.FirstOrDefault(s => s.NamespaceName == pair.Key);
                if (schema == null)
                {
                    throw new ModelParserException("The file needs the feature " + pair.Key + ", which this application does not have.");
                }
                if (pair.Value > schema.Version)
                {
                    throw new ModelParserException("The file was saved with version " + pair.Value + " of " + pair.Key + ", newer than this application's " + schema.Version + ".");
                }
                if (pair.Value < schema.OldestCompatibleVersion)
                {
                    throw new ModelParserException("The file was saved with version " + pair.Value + " of " + pair.Key + ", older than the oldest this application reads, " + schema.OldestCompatibleVersion + ".");
                }
            }
        }
    }
}
