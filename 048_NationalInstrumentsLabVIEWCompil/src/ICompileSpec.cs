/*
 * Finds another compile spec by name; VICompileSpec returns null when absent.
 */
namespace NationalInstruments.LabVIEW.Compiler
{
    public interface ICompileSpec
    {
        ICompileSpec GetCompileSpec(string name);
    }
}
