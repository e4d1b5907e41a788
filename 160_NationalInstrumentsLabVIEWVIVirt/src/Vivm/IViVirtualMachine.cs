/*
 * Declares a machine that loads a program from bytes, runs it in slices, resets, and reads or
 * writes memory per clump.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    public interface IViVirtualMachine
    {
        void LoadProgram(byte[] bytes);

        void ExecuteSlice();

        void Reset();

        void ReadMemory(int clump, int offset, byte[] buffer, int count);

        void WriteMemory(int clump, int offfset, byte[] buffer, int count);
    }
}
