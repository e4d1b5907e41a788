using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    /// <summary>
    /// Provides Target Generator for PropertyNameTargets
    /// </summary>

    internal class PropertyNameTargetGenerator : MappingTargetGenerator
    {
        /// <summary>
        /// The new property name the target points to.
        /// </summary>
        private readonly string _propertyName;

        public PropertyNameTargetGenerator(string propertyName)
        {
            _propertyName = propertyName;
        }

        /// <summary>
        /// Create a property name target
        /// </summary>
        /// <returns>the mapping target</returns>
        public override MappingTarget CreateMappingTarget()
        {
            var target = PropertyNameTarget.Create(ElementCreateInfo.ForNew);
            target.PropertyName = _propertyName;

            return target;
        }
    }
}
