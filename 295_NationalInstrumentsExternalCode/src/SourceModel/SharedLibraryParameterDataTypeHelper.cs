/*
 * Creates the default SharedLibraryParameterDataType for a category by testing it against each
 * supported ParameterDataTypeCategory in turn and calling the matching type's CreateDefault with
 * ElementCreateInfo.ForNew. AdaptToType maps to CustomType, UserDefinedRefnum to RefnumType, and
 * the rest to types of similar name. A category with no branch throws InvalidEnumArgumentException
 * with the parameter name, raw value and enum type, so a new category needs a branch here.
 */
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    public static class SharedLibraryParameterDataTypeHelper
    {
        public static SharedLibraryParameterDataType CreateDefault(ParameterDataTypeCategory category)
        {
            // SharedLibraryParameter asks for Void for a return parameter and for Numeric
            // otherwise.
            if (category == ParameterDataTypeCategory.Void)
                return VoidType.CreateDefault(ElementCreateInfo.ForNew);
            if (category == ParameterDataTypeCategory.Numeric)
                return NumericType.CreateDefault(ElementCreateInfo.ForNew);
            if (category == ParameterDataTypeCategory.Boolean)
                return BooleanType.CreateDefault(ElementCreateInfo.ForNew);
            if (category == ParameterDataTypeCategory.String)
                return StringType.CreateDefault(ElementCreateInfo.ForNew);
            if (category == ParameterDataTypeCategory.Path)
                return PathType.CreateDefault(ElementCreateInfo.ForNew);
            if (category == ParameterDataTypeCategory.Array)
                return ArrayType.CreateDefault(ElementCreateInfo.ForNew);
            if (category == ParameterDataTypeCategory.Waveform)
                return WaveformType.CreateDefault(ElementCreateInfo.ForNew);
            if (category == ParameterDataTypeCategory.DigitalWaveform)
                return DigitalWaveformType.CreateDefault(ElementCreateInfo.ForNew);
            if (category == ParameterDataTypeCategory.AdaptToType)
                return CustomType.CreateDefault(ElementCreateInfo.ForNew);
            if (category == ParameterDataTypeCategory.InstanceDataPointer)
                return InstanceDataPointType.CreateDefault(ElementCreateInfo.ForNew);
            if (category == ParameterDataTypeCategory.UserDefinedRefnum)
                return RefnumType.CreateDefault(ElementCreateInfo.ForNew);

            throw new InvalidEnumArgumentException(nameof(category), (int) category, typeof(ParameterDataTypeCategory));
        }
    }
}
