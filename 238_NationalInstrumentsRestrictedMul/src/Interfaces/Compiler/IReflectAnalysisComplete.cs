/*
 * Declares a parameterless hook for reflecting that analysis has completed.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler
{
    public interface IReflectAnalysisComplete
    {
        void ReflectAnalysisComplete();
    }
}
