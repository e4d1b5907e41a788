/*
 * Converts a dependencies item into an empty converted item attached to the given parent. It reads
 * neither the item itself nor the conversion context, so the result only records its position
 * under the parent.
 */
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Runner
{
    [ExportProjectItemConverter(ItemTypes.Dependencies)]
    public class DependenciesProjectItemConverter : ProjectItemConverter
    {
        public override ConvertedProjectItem ConvertItem(ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context)
        {
            return new ConvertedProjectItem(parent);
        }
    }
}
