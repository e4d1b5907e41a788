/*
 * Builds mapping targets that mark an item as neither mapped nor updated, each labelled with the
 * reason given at construction.
 */
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    /// <summary>
    /// The MappingGenerator for IgnorableTargetGenerators (things we neither map nor update)
    /// </summary>
    internal class IgnorableTargetGenerator : MappingTargetGenerator
    {
        private readonly IgnorableReason _reason;

        public IgnorableTargetGenerator(IgnorableReason reason)
        {
            _reason = reason;
        }

        /// <summary>
        /// Returns a new IgnorableTarget on each call, so callers never share one instance.
        /// </summary>
        public override MappingTarget CreateMappingTarget()
        {
            var newTarget = IgnorableTarget.Create(ElementCreateInfo.ForNew);
            newTarget.Reason = _reason;
            return newTarget;
        }
    }
}
