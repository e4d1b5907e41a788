using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// Match member functions by target name.
    /// </summary>
    public class MatchMemberFunctionByTargetNameStep : GenericMatchStep
    {
        /// <summary>
        /// The created score.
        /// </summary>
        private const int MemberFunctionWithSameTargetNameScore = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchMemberFunctionByTargetNameStep" /> class.
        /// </summary>
        /// <param name="contentWrappersSource">Content wrappers of source elements</param>
        /// <param name="contentWrappersTarget">Content wrappers of target elements</param>
        /// <param name="matchInfoManager">Match info manager</param>
        public MatchMemberFunctionByTargetNameStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
        }

        /// <summary>
        /// Match execution in this step
        /// </summary>
        public override void MatchStep()
        {
            // Get a list of source TD member functions
            var sourceMemberFunctionElements = GenericMatchStepUtility.GetWrappersOfElementType<TypeDefinitionMemberFunction>(ContentWrappersSource);

            // Get a list of target TD member functions
            var targetMemberFunctionElements = GenericMatchStepUtility.GetWrappersOfElementType<TypeDefinitionMemberFunction>(ContentWrappersTarget);

            foreach (var sourceWrapper in sourceMemberFunctionElements)
            {
                var sourceReferencetName = (sourceWrapper.Element as TypeDefinitionMemberFunction).Target.EndingSegment;
                foreach (var targetWrapper in targetMemberFunctionElements.Where(x =>
                {
                    var name = (x.Element as TypeDefinitionMemberFunction).Target.EndingSegment;
                    return name.Equals(sourceReferencetName);
                }))
                {
                    // Every source/target pair with equal ending segments is scored, not just one.
                    // Two sources and three targets that all share a name give six score entries
                    // of 1 each.
                    MatchInfoManager.UpdateMatchScoreList(sourceWrapper, targetWrapper, MemberFunctionWithSameTargetNameScore);
                }
            }
        }
    }
}
