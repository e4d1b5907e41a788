using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Helpers that move literal data across a data type change.
    /// </summary>
    public static class LiteralTypeConvertingHelpers
    {
        /// <summary>
        /// Converts the FixedNumericConstant Data if a conversion exists and is not lossy.
        /// </summary>
        /// <param name="literal">The literal being converted.</param>
        public static void ConvertFixedNumericConstantData(Literal literal)
        {
            // A null literal, null components or no converting behavior gives a null result, and
            // the literal is left untouched.
            ILiteralTypeConvertingBehavior? typeConvertingBehavior = literal?.Components?.OfType<ILiteralTypeConvertingBehavior>().FirstOrDefault();
            var dataConvertedAwayFromOldDataType = typeConvertingBehavior?.TryConvertData(literal!.DataType);

            //Only update data if the conversion was successful.
            if (dataConvertedAwayFromOldDataType != null
                && !object.Equals(dataConvertedAwayFromOldDataType, literal!.Data))
            {
                literal.Data = dataConvertedAwayFromOldDataType;
            }
        }
    }
}
