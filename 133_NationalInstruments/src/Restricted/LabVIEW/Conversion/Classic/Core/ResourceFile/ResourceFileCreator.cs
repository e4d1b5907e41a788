using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile
{ 
    /// <summary>
    /// This code should match the hashed codes in 4LetterIDs.h for creators, ie 'LBVW' and 'ResC'.
    /// These are the only two creators we understand.
    /// </summary>
    internal enum ResourceFileCreator
    {
        /// <summary>
        /// The LabVIEW creator 'LBVW' value of 0x4C425657.
        /// </summary>
        LabVIEW = 0x4C425657,

        /// <summary>
        /// What the resource editor uses 'ResC' value of 0x52657343
        /// </summary>
        ResourceEditor = 0x52657343
    }
}
