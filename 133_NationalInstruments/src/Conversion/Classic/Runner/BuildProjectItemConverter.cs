/*
 * Converts a build item into an empty converted item under the given parent. Neither the item nor
 * the conversion context is read.
 */
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Runner
{
    [ExportProjectItemConverter(ItemTypes.Build)]
    public class BuildProjectItemConverter : ProjectItemConverter
    {
        public override ConvertedProjectItem ConvertItem(ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context)
        { 
            return new ConvertedProjectItem(parent);
        }
    }
}
