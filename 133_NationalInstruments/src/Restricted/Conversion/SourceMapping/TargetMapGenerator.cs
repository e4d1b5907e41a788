/*
 * Combines target generators for a called VI into one mapping target. AddTarget takes a generator
 * from each conversion entry's converter. CreateMappingTarget then either groups all the
 * generators keyed by behavior into a VICallTargetGroup or returns a single target directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using MappingTarget = NationalInstruments.Conversion.SourceMapping.MappingTarget;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    // This class holds different generators of ParentMappingTarget based on the conversion behavior
    internal class VICallTargetGenerator : MappingTargetGenerator
    {
        public void AddTarget(ConversionEntry entry)
        {
            var generator = entry.Converter.CreateMappingTargetGenerator();
            if (entry.ConversionBehavior != null)
            {
                // The dictionary is keyed by behavior, so a later entry with an equal behavior
                // replaces the earlier generator.
                _mappingTargetGeneratorsForMoc[entry.ConversionBehavior] = generator;
            }
            else
            {
                _mappingTargetGenerators.Add(generator);
            }
        }

        public override MappingTarget CreateMappingTarget()
        {
            // A behavior whose call target is "CDL" forces grouping even when it is the only keyed
            // generator.
            var hasDefaultTarget = _mappingTargetGeneratorsForMoc.Keys.Any(key => key is ITargetConversionBehavior && ((ITargetConversionBehavior)key).CallTarget == "CDL");
            var mappingTarget = VICallTargetGroup.Create(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);
            // With two keyed generators this gives a group with two sub-targets. With one keyed
            // generator whose call target is "CDL", it gives a group of one whose CallerMoc is
            // "CDL".
            if (_mappingTargetGeneratorsForMoc.HasMoreThan(1) || hasDefaultTarget)
            {
                foreach (var parentMappingTargetGeneratorForMocCombination in _mappingTargetGeneratorsForMoc)
                {
                    IVIConversionBehavior behaviorForMocCombination = parentMappingTargetGeneratorForMocCombination.Key;
                    var subMappingTarget = parentMappingTargetGeneratorForMocCombination.Value.CreateMappingTarget();
                    var splitConversionBehavior = behaviorForMocCombination as ITargetConversionBehavior;
                    if (splitConversionBehavior != null)
                    {
                        subMappingTarget.CallerMoc = splitConversionBehavior.CallTarget;
                    }
                    mappingTarget.AddTarget(subMappingTarget);
                }
                return mappingTarget;
            }
            // With exactly one keyed generator that lacks the "CDL" call target, its target is
            // returned ungrouped. Unkeyed generators are ignored whenever any keyed one exists.
            if (!_mappingTargetGeneratorsForMoc.IsEmpty())
            {
                return _mappingTargetGeneratorsForMoc.FirstOrDefault().Value.CreateMappingTarget();
            }
            if (!_mappingTargetGenerators.IsEmpty())
            {
                return _mappingTargetGenerators.ElementAt(0).CreateMappingTarget();
            }
            // When nothing was added, the empty group is returned.
            return mappingTarget;
        }

        private readonly Dictionary<IVIConversionBehavior, MappingTargetGenerator> _mappingTargetGeneratorsForMoc = new Dictionary<IVIConversionBehavior, MappingTargetGenerator>();
        private readonly List<MappingTargetGenerator> _mappingTargetGenerators = new List<MappingTargetGenerator>();
    }

    /// <summary>
    /// Creates the mapping target that a mapping source is linked to.
    /// </summary>
    internal abstract class MappingTargetGenerator
    {
        public abstract MappingTarget CreateMappingTarget();
    }
}
