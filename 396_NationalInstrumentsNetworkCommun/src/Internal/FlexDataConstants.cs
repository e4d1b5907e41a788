/*
 * Bit layout of the 16-bit word that opens each FlexData packet: the top three bits give the
 * element kind and the low thirteen the FlexDataType. Bits 8 to 12 of that type name a size group,
 * which FlexData uses to find where a value ends.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.Internal
{
    [Flags]
    internal enum FlexDataByteType : ushort
    {
        ZeroByteScalars = 0x0000,
        OneByteScalars = 0x0100,
        TwoByteScalars = 0x0200,
        FourByteScalars = 0x0300,
        EightByteScalars = 0x0400,
        SixteenByteScalars = 0x0500,
        ThirtyTwoByteScalars = 0x0600,
        LastScalarType = 0x06FF,

        /// <summary>
        /// Picks the size group from a type. For example, FourByteFloatingPoint 0x0302 masks to
        /// 0x0300, and FlexData's ValueEnd turns that into 1 &lt;&lt; (3 - 1) = 4 value bytes.
        /// </summary>
        TypeSizeMask = 0x1F00,

        SpecialTypes = 0x800,
        SimpleVectors = 0x800,
        OneByteVectors = 0x0900,
        TwoByteVectors = 0x0A00,
        FourByteVectors = 0x0B00,
        LastType = 0x1FFF
    }

    [Flags]
    internal enum FlexDataMetadataType : ushort
    {
        TypeElement = 0x0000,
        AttributeElement = 0x4000,
        Reserved1 = 0x8000,
        /// <summary>
        /// Deserialize rejects a packet whose first word has any of these bits set, since only
        /// TypeElement (zero) may open a packet.
        /// </summary>
        ElementTypeMask = 0xE000,
        DataTypeMask = 0x1FFF
    }

    internal enum LabVIEWMeasurementDataType : short
    {
        NotAFlavor = 0x0000,
        OldUniformFlt64Waveform = 0x0001,
        UniformInt16Waveform = 0x0002,
        UniformFlt64Waveform = 0x0003,
        Unused2 = 0x0004,
        UniformFlt32Waveform = 0x0005,
        Timestamp = 0x0006,
        DigitalTable = 0x0007,
        DigitalWaveform = 0x0008,
        ExpressDynamic = 0x0009,
        UniformFltExtWaveform = 0x000A,
        UniformUInt8Waveform = 0x000B,
        UniformUInt16Waveform = 0x000C,
        UniformUInt32Waveform = 0x000D,
        UniformInt8Waveform = 0x000E,
        UniformInt32Waveform = 0x000F,
        UniformCplx64Waveform = 0x0010,
        UniformCplx128Waveform = 0x0011,
        UniformCplxExtWaveform = 0x0012,
        UniformInt64Waveform = 0x0013,
        UniformUInt64Waveform = 0x0014
    }
}
