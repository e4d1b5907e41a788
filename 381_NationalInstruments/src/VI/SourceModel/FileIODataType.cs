/*
 * Tags data for file I/O. Unknown is 7, so default(FileIODataType) is Double, not Unknown.
 */
using System;

namespace NationalInstruments.VI.SourceModel
{
    public enum FileIODataType
    {
        Double = 0,
        Double1D = 1,
        Int = 2,
        Int1D = 3,
        String = 4,
        String1D = 5,
        DblWaveform = 6,
        Unknown = 7
    }
}
