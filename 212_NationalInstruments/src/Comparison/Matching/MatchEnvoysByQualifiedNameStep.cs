using System;
using System.Collections.Generic;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// Match Envoys using qualified name
    /// </summary>
    internal class MatchEnvoysByQualifiedNameStep : GenericMatchStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MatchEnvoysByQualifiedNameStep"/> class.
        /// </summary>
        /// <param name="contentWrappersSource">Content wrappers in source hierarchy</param>
        /// <param name="contentWrappersTarget">Content wrappers in target hierarchy</param>
        /// <param name="matchInfoManager">Match info manager</param>
        public MatchEnvoysByQualifiedNameStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager) : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
        }

        /// <summary>
        /// Match execution in this step
        /// </summary>
        public override void MatchStep()
        {
            // First match by the Qualified name of envoys
            MatchByQualifiedName((envoy) => envoy.MakeAbsoluteQualifiedName());

            // Then match by the relative path of envoys
            // This will help in project library envoys and .lvlinkinfo files match 
            // Since they will have their Qualified name changed to have projectname. in front of them
            MatchByQualifiedName((envoy) => envoy.MakeRelativeDependencyName());
        }

        /// <summary>
        /// Matches the non dependency envoys using the given function to calculate the qualified name for envoys
        /// </summary>
        /// <param name="makeName">Function to calculate the qualified name for envoys</param>
        private void MatchByQualifiedName(Func<Envoy, QualifiedName> makeName)
        {
            // Rebuilt for each pass, so targets matched by the absolute-name pass are left out of
            // the relative-name pass.
            var targetNameEnvoyMap = new Dictionary<QualifiedName, ContentWrapper>();

            // Collect target envoys whose Qualified Name match
            foreach (var keyVal in ContentWrappersTarget)
            {
                // Every key is cast to Envoy; a key of any other Content type throws
                // InvalidCastException.
                var envoy = (Envoy)keyVal.Key;

                // Only targets that are not yet matched can be looked up by name.
                if (!MatchInfoManager.MatchResult.ContainsTarget(envoy))
                {
                    var qualifiedName = makeName(envoy);

                    // When two targets produce the same name, the later one in enumeration order
                    // replaces the earlier one.
                    targetNameEnvoyMap[qualifiedName] = ContentWrappersTarget[envoy];
                }
            }

            // For each source envoy, check if the Qualified name is a key in target envoy Qualified name map
            foreach (var keyVal in ContentWrappersSource)
            {
                var contentWrapper = keyVal.Value;
                var envoy = (Envoy)keyVal.Key;

                // Sources that are already matched are skipped.
                if (!MatchInfoManager.MatchResult.ContainsSource(envoy))
                {
                    var qualifiedName = makeName(envoy);

                    // A name hit alone is not enough; CanBeMatched must also accept the pair.
                    ContentWrapper targetContentWrapper;

                    // For match found, update the match result and move onto the next one
                    if (targetNameEnvoyMap.TryGetValue(qualifiedName, out targetContentWrapper) &&
                        contentWrapper.CanBeMatched(targetContentWrapper))
                    {
                        MatchInfoManager.MatchResult.UpdateMatchedResult(contentWrapper, targetContentWrapper);
                    }
                }
            }
        }
    }
}
