/*
 * Pairs hardware found under a build target with the members of a distribution by walking both
 * trees together. MapHardware hands the top-level members to the base MapHardware as the first
 * recursion context, along with the callback AddDistributionMapping. That callback picks the
 * matching member from the current context and returns its children as the context for the next
 * level down. Matched pairs go into _mappings, while _unmatchedDistributionMembers starts with
 * every top-level member and loses each one as it matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    internal class HardwareToDistributionMemberMap : HardwareToTargetMap
    {
        private readonly IReadOnlyCollection<SystemModelDistributionMember> _topLevelDistributionMembers;
        /// <summary>
        /// Gains the children of each matched member and loses every member a mapping matches;
        /// children of a member that never matched are never added here.
        /// </summary>
        private readonly HashSet<SystemModelDistributionMember> _unmatchedDistributionMembers;
        /// <summary>
        /// Keyed by mapping, so a second call with an equal mapping overwrites the member stored
        /// earlier.
        /// </summary>
        private readonly Dictionary<HardwareToTargetMapping, SystemModelDistributionMember> _mappings =
            new Dictionary<HardwareToTargetMapping, SystemModelDistributionMember>();

        /// <summary>
        /// Creates a new HardwareToDistributionMemberMap for the given top level distribution members.
        /// </summary>
        public HardwareToDistributionMemberMap(IEnumerable<SystemModelDistributionMember> topLevelDistributionMembers)
        {
            Verifier.VerifyArgumentIsNotNull(topLevelDistributionMembers, nameof(topLevelDistributionMembers));
            // Copied to a list so the source sequence is enumerated once and later changes to it
            // do not affect the map.
            _topLevelDistributionMembers = topLevelDistributionMembers.ToList();
            _unmatchedDistributionMembers = _topLevelDistributionMembers.ToHashSet();
        }

        /// <summary>
        /// Creates a hardware to target map for the first build target in the given distribution.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown if the given distribution defines no valid build targets</exception>
        public static HardwareToDistributionMemberMap FromDistribution(DistributionDefinition distribution)
        {
            QualifiedName buildTargetName = distribution.BuildTarget;

            if (buildTargetName.IsEmpty)
            {
                throw new ArgumentException("Distribution must have a build target", nameof(distribution));
            }

            return FromDistribution(distribution, buildTargetName);
        }

        /// <summary>
        /// Creates a hardware to target map for the given distribution and build target.
        /// </summary>
        public static HardwareToDistributionMemberMap FromDistribution(DistributionDefinition distribution, QualifiedName buildTargetName)
        {
            var rootContent = distribution.GetRootSystemModelDistributionMembers();
            var map = new HardwareToDistributionMemberMap(rootContent);
            // First throws InvalidOperationException when the name resolves to nothing in the
            // project; when it resolves to several envoys only the first is mapped.
            Envoy target = distribution.ReferencingEnvoy.Project.LocalResolve(buildTargetName).First();
            map.MapHardware(target);
            return map;
        }

        public IReadOnlyCollection<SystemModelDistributionMember> UnmatchedDistributionMembers => _unmatchedDistributionMembers;

        public bool TryGetDistributionMemberContent(HardwareToTargetMapping mapping, out SystemModelDistributionMember memberContent)
        {
            return _mappings.TryGetValue(mapping, out memberContent);
        }

        public bool TryGetHardwareToTargetMapping(SystemModelDistributionMember memberContent, out HardwareToTargetMapping mapping)
        {
            // Linear scan by reference identity over the values, so lookup cost grows with the
            // number of mappings, and the first entry found wins if one member was stored under
            // several mappings.
            KeyValuePair<HardwareToTargetMapping, SystemModelDistributionMember> entry = _mappings
                .FirstOrDefault(kvp => ReferenceEquals(kvp.Value, memberContent));

            mapping = entry.Key;
            // When no entry matches, FirstOrDefault returns a default pair whose Key is null,
            // which is read here as failure.
            return mapping != null;
        }

        public IEnumerable<SystemModelDistributionMember> TopLevelDistributionContent => _topLevelDistributionMembers;

        public IEnumerable<HardwareToTargetMapping> HardwareInDistribution => _mappings.Keys;

        public override void MapHardware(Envoy targetEnvoy)
        {
            MapHardware<IEnumerable<SystemModelDistributionMember>>(targetEnvoy, _topLevelDistributionMembers, AddDistributionMapping);
        }

        protected override bool IsRelevantHardware(ISystemModelContent content)
        {
            return content.IsKind<ChassisKind>() || content.IsKind<DeviceKind>();
        }

        private IEnumerable<SystemModelDistributionMember> AddDistributionMapping(HardwareToTargetMapping mapping,
            IEnumerable<SystemModelDistributionMember> recursionContext)
        {
            // Only the first member of the current level that matches the process and path is
            // taken; any later matching sibling is left for other mappings.
            SystemModelDistributionMember memberContent = recursionContext.FirstOrDefault(x => x.MatchesFoundHardware(mapping.Process, mapping.PathToTarget));

            if (memberContent != null)
            {
                _unmatchedDistributionMembers.Remove(memberContent);
                _mappings[mapping] = memberContent;
            }

            // A null memberContent yields an empty context, so hardware below an unmatched device
            // can match nothing in the distribution.
            recursionContext = GetDistributionChildrenOrEmpty(memberContent);

            // Children of a matched member count as unmatched until their own hardware is found at
            // the next level.
            _unmatchedDistributionMembers.AddRange(recursionContext);

            return recursionContext;
        }

        private IEnumerable<SystemModelDistributionMember> GetDistributionChildrenOrEmpty(SystemModelDistributionMember parent)
        {
            IEnumerable<SystemModelDistributionMember> result = parent?.Components.OfType<SystemModelDistributionMember>();
            return result ?? Enumerable.Empty<SystemModelDistributionMember>();
        }
    }
}
