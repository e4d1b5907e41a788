/*
 * Builds a two-way lookup between hardware found under a build target and the distribution members
 * that describe it. The constructor snapshots the top-level members and marks every one of them
 * unmatched. MapHardware hands that list to the base walk together with AddDistributionMapping as
 * a callback, and each callback's return value becomes the candidate list for the next level down.
 * A matched member's children become the candidates beneath its hardware and join the unmatched
 * set until they are matched. Callers then query the finished map by hardware or by member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal class HardwareToDistributionMemberMap : HardwareToTargetMap
    {
        private readonly IReadOnlyCollection<SystemModelDistributionMember> _topLevelDistributionMembers;
        /// <summary>
        /// Holds only members that were offered as candidates and never matched; children enter
        /// only when their parent matched.
        /// </summary>
        private readonly HashSet<SystemModelDistributionMember> _unmatchedDistributionMembers;
        private readonly Dictionary<HardwareToTargetMapping, SystemModelDistributionMember> _mappings = new Dictionary<HardwareToTargetMapping, SystemModelDistributionMember>();

        public HardwareToDistributionMemberMap(IEnumerable<SystemModelDistributionMember> topLevelDistributionMembers)
        {
            Verifier.VerifyArgumentIsNotNull(topLevelDistributionMembers, nameof(topLevelDistributionMembers));

            // ToList fixes the sequence once, so a lazy query is not re-run and the set and list
            // hold the same members.
            _topLevelDistributionMembers = topLevelDistributionMembers.ToList();
            _unmatchedDistributionMembers = _topLevelDistributionMembers.ToHashSet();
        }

        #region Factory methods

        public static HardwareToDistributionMemberMap FromDistribution(DistributionDefinition distribution)
        {
            QualifiedName buildTargetName = distribution.BuildTarget;
            if (buildTargetName.IsEmpty)
            {
                throw new ArgumentException("Distribution must have a build target", nameof(distribution));
            }
            return FromDistribution(distribution, buildTargetName);
        }

        public static HardwareToDistributionMemberMap FromDistribution(DistributionDefinition distribution, QualifiedName buildTargetName)
        {
            var resultMap = new HardwareToDistributionMemberMap(distribution.GetRootSystemModelDistributionMembers());

            // First throws when the name resolves to nothing, so a build target missing from the
            // project fails here rather than producing an empty map.
            Envoy targetEnvoy = distribution.ReferencingEnvoy.Project.LocalResolve(buildTargetName).First();

            resultMap.MapHardware(targetEnvoy);

            return resultMap;
        }

        #endregion

        /// <summary>
        /// All members which were not matched to any non-empty hardware.
        /// </summary>
        public IReadOnlyCollection<SystemModelDistributionMember> UnmatchedDistributionMembers => _unmatchedDistributionMembers;

        /// <summary>
        /// Gets the member that matched the given hardware. Returns
        /// false if this hardware does not have a match.
        /// </summary>
        public bool TryGetDistributionMemberContent(HardwareToTargetMapping mapping, [CanBeNull] out SystemModelDistributionMember memberContent)
        {
            return _mappings.TryGetValue(mapping, out memberContent);
        }

        /// <summary>
        /// Gets the hardware mapping for the given distribution membmer.
        /// </summary>
        public bool TryGetHardwareToTargetMapping(SystemModelDistributionMember memberContent, [CanBeNull] out HardwareToTargetMapping mapping)
        {
            // This is a linear scan of the values. When no entry holds the member, the default
            // pair's key is null and the method returns false.
            mapping = _mappings.FirstOrDefault(kvp => kvp.Value == memberContent).Key;
            return mapping != null;
        }

        /// <summary>
        /// All top level distribution roots that are considered
        /// </summary>
        public IEnumerable<SystemModelDistributionMember> TopLevelDistributionContent => _topLevelDistributionMembers;

        /// <summary>
        /// All the hardware that is in the distribution.
        /// </summary>
        public IEnumerable<HardwareToTargetMapping> HardwareInDistribution => _mappings.Keys;

        public override void MapHardware(ISystemModelContent target)
        {
            base.MapHardware<IEnumerable<SystemModelDistributionMember>>(target, _topLevelDistributionMembers, AddDistributionMapping);
        }

        protected override bool IsRelevantHardware(ISystemModelContent content)
        {
            return content.IsKind<ChassisKind>() || content.IsKind<DeviceKind>();
        }

        protected override ITree GetLocalLiveRootTree(Envoy targetEnvoy)
        {
            LiveSystemDefinition liveSystem = LiveSystemDefinition.FindLiveSystemDefinition(targetEnvoy.Project);
            // Falls back to the base tree when the project has no live system definition or its
            // facade yields no root tree.
            return liveSystem?.SystemModelFacade.RootTree ?? base.GetLocalLiveRootTree(targetEnvoy);
        }

        private IEnumerable<SystemModelDistributionMember> AddDistributionMapping(HardwareToTargetMapping mapping,
                                                                                 IEnumerable<SystemModelDistributionMember> recursionContext)
        {
            // Only the first candidate that matches is taken. For example, if two sibling members
            // both match the same chassis, the later one stays unmatched.
            SystemModelDistributionMember member = recursionContext.FirstOrDefault(x => x.MatchesFoundHardware(mapping.Process, mapping.PathToTarget));
            if (member != null)
            {
                _unmatchedDistributionMembers.Remove(member);
                _mappings[mapping] = member;
            }

            // When nothing matched, member is null and the next level gets an empty list, so no
            // hardware below unmatched hardware can match. This happens whether or not a match was
            // found.
            recursionContext = GetDistributionChildrenOrEmpty(member);
            _unmatchedDistributionMembers.AddRange(recursionContext);
            return recursionContext;
        }

        private IEnumerable<SystemModelDistributionMember> GetDistributionChildrenOrEmpty(SystemModelDistributionMember parent)
        {
            // A null parent makes the ?. chain null, and that null is replaced by an empty
            // sequence.
            IEnumerable<SystemModelDistributionMember> enumerable = parent?.Components.OfType<SystemModelDistributionMember>();
            return enumerable ?? Enumerable.Empty<SystemModelDistributionMember>();
        }
    }
}
