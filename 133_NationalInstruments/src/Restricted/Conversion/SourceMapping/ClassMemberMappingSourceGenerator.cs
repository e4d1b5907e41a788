using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using MappingSource = NationalInstruments.Conversion.SourceMapping.MappingSource;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    /// <summary>
    /// Generate class-related XControlMappingSources for various things
    /// </summary>
    internal class ClassMemberMappingSourceGenerator : MappingSourceGenerator
    {
        /// <summary>
        /// The name stored on the mapping source as given; it is not qualified with the class.
        /// </summary>
        private readonly string _memberName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="memberName">The name of the member</param>
        /// <param name="classFile">The ClassFile that owns this generator</param>
        public ClassMemberMappingSourceGenerator(string memberName, ClassFile classFile)
            : base(classFile)
        {
            _memberName = memberName;
            // Calls to a member target the VI entry or entries added in
            // InitializeMappingSourceGenerator.
            MappingTargetGenerator = new VICallTargetGenerator();
        }

        /// <summary>
        /// Initialize the mapping generator by adding the entry as a target
        /// </summary>
        /// <param name="entry">The entry for the class file</param>
        public override void InitializeMappingSourceGenerator(ConversionEntry entry)
        {
            ((VICallTargetGenerator) MappingTargetGenerator).AddTarget(entry);
        }

        /// <summary>
        /// Create a mapping source for this generator
        /// </summary>
        /// <param name="host">Composition host</param>
        /// <returns>The new mapping</returns>
        public override MappingSource CreateMapping(ICompositionHost host)
        {
            // The source name is the old member name, and the target is built from whatever
            // entries were added by that point.
            var mappingSource = ClassMemberNameSource.Create(ElementCreateInfo.ForNew);
            mappingSource.Name = _memberName;
            mappingSource.Target = MappingTargetGenerator.CreateMappingTarget();
            return mappingSource;
        }
    }
}
