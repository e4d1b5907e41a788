using JetBrains.Annotations;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// This type is based on an enumeration in LabVIEW's interop.h file,
    /// where these values are known as "NATIVE DATA TYPE CODES" - 
    /// the type ids which correspond to native LabVIEW data, e.g., <c>iW</c> corresponds to an 
    /// I16, <c>uB</c> corresponds to a U8. These values must match exactly those in the native LabVIEW code.
    /// </summary>
    [UsedImplicitly]
    #pragma warning disable 1591 // Disable warning about missing comments.
    public enum NativeTypeCode : short
    {
        /// <summary>
        /// The backing type is short to match the width of the native type code, so new values must
        /// fit in 16 bits.
        /// </summary>
        kVoid = 0,

        /// <summary>
        /// The signed integers are 1 to 4 and the unsigned integers are 5 to 8, each group in order
        /// from 8 to 64 bits.
        /// </summary>
        iB = 1,
        iW = 2,
        iL = 3,
        iQ = 4,

        uB = 5,
        uW = 6,
        uL = 7,
        uQ = 8,

        /// <summary>
        /// The floats run single, double, extended, and the complex codes 12 to 14 follow in the
        /// same order.
        /// </summary>
        fS = 9,
        fD = 10,
        fX = 11,

        cS = 12,
        cD = 13,
        cX = 14,

        /// <summary>
        /// The enum codes 21 to 23 are 8, 16 and 32 bits wide.
        /// </summary>
        eB = 21,
        eW = 22,
        eL = 23,

        booleanCode = 33,
        stringCode = 48,
        pathCode = 50,
        tagCode = 55,
        substringCode = 63,
        arrayCode = 64,
        subArrayCode = 79,
        clusterCode = 80,
        lvVariantCode = 83,
        measureDataCode = 84,
        cfpCode = 94,
        /// <summary>
        /// FixedPointCode is the scalar fixed-point code, and cfpCode is its complex form, read by
        /// CreateComplexFixedPointReader.
        /// </summary>
        FixedPointCode = 95,
        refNumCode = 112,
        extDataCode = 132,
        BadType = 255,

        // The long names that NativeTypeCodeExtensions and the event callbacks use for the same codes.
        voidCode = kVoid,
        Int8Code = iB,
        Int16Code = iW,
        Int32Code = iL,
        Int64Code = iQ,
        UInt8Code = uB,
        UInt16Code = uW,
        UInt32Code = uL,
        UInt64Code = uQ,
        SingleCode = fS,
        DoubleCode = fD,
        cXs = cS,
        cXd = cD,
        cXq = cX,
    }
    #pragma warning restore 1591 // Re-enable warning about missing comments.
}
