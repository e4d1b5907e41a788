/*
 * Sizes for inlined argument data, numbered from 0; the first five double at each step.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    public enum ArgInlinedDataSize : byte
    {
        OneByte,
        TwoBytes,
        FourBytes,
        EightBytes,
        SixteenBytes,
        FlatBufferOfBytes
    }
}
