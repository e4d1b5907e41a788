using System;
using NationalInstruments.SourceModel.DataTypes;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Provides helper methods for converting values into IDataType objects.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    public static class DataTypeConverterHelpers
    {
        /// <summary>
        /// Converts an object into a data type.
        /// </summary>
        /// <param name="value">The object to convert.</param>
        /// <returns>The data type represented by the object.</returns>
        public static IDataType ConvertObjectToIDataType(object value)
        {
            // Order matters: an object that is a data type is used directly, then data gives its
            // type, then a CLR Type is mapped. Anything else, null included, gives null.
            IDataType type = value as IDataType;
            if (type == null)
            {
                IData data = value as IData;
                if (data != null)
                {
                    type = data.DataType;
                }
                else
                {
                    Type t = value as Type;
                    if (t != null)
                    {
                        type = BuiltinDataType.FromType(t);
                    }
                }
            }
            return type;
        }
    }
}
