namespace NationalInstruments.LabVIEW.VIParser
{
    /// <summary>
    /// The measure data flavor of a waveform or digital parameter; it picks the .NET waveform class
    /// and the marshal methods. The values are those of the measure data type codes (part 133's
    /// MeasureDataTypeCode, the same native enum).
    /// </summary>
    internal enum MDTFlavor
    {
        MDTFlavorInt16 = 2,
        MDTFlavorDouble = 3,
        MDTFlavorSingle = 5,
        MDTFlavorDigitalTable = 7,
        MDTFlavorDigitalWaveform = 8,
        MDTFlavorExtended = 10,
        MDTFlavorUInt8 = 11,
        MDTFlavorUInt16 = 12,
        MDTFlavorUInt32 = 13,
        MDTFlavorInt8 = 14,
        MDTFlavorInt32 = 15,
        MDTFlavorComplexSingle = 16,
        MDTFlavorComplexDouble = 17,
        MDTFlavorComplexExtended = 18,
        MDTFlavorInt64 = 19,
        MDTFlavorUInt64 = 20,
    }
}
