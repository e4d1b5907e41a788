using System;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using MappingSource = NationalInstruments.Conversion.SourceMapping.MappingSource;
using NationalInstruments.Conversion.Classic.Converters;
using System.IO;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    /// <summary>
    /// Generate class-related XControlMappingSources for various things
    /// </summary>
    internal class ClassPropertyMappingSourceGenerator : MappingSourceGenerator
    {
        /// <summary>
        /// Supplies the old full name as the source and the long name as the target fallback.
        /// </summary>
        private readonly ClassProperty _classProperty;

        public ClassPropertyMappingSourceGenerator(ClassProperty property, ClassFile classFile)
            : base(classFile)
        {
            _classProperty = property;
        }

        /// <summary>
        /// Initialize the mapping generator 
        /// </summary>
        /// <param name="entry">The entry for the class file</param>
        public override void InitializeMappingSourceGenerator(ConversionEntry entry)
        {
            // If this is a renamed property, then our duck-typing information needs to carry the new name of the property

            if (!((ClassConverter)entry.Converter).TryGetConvertedPropertyName(_classProperty.FullName, out string longName))
            {
                // The property was not renamed, so its original long name is kept.
                longName = _classProperty.LongName;
            }
            // Made here and not in the constructor, so CreateMapping must not run before
            // initialization.
            MappingTargetGenerator = new PropertyNameTargetGenerator(longName);
        }

        /// <summary>
        /// Create a mapping source for this generator
        /// </summary>
        /// <param name="host">Composition host</param>
        /// <returns>The new mapping</returns>
        public override MappingSource CreateMapping(ICompositionHost host)
        {
            var mappingSource = ClassMemberNameSource.Create(ElementCreateInfo.ForNew);
            mappingSource.Name = _classProperty.FullName.ToClassicString();
            mappingSource.Target = MappingTargetGenerator.CreateMappingTarget();
            return mappingSource;
        }
    }
}
