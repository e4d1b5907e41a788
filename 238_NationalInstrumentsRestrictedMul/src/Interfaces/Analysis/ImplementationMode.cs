/*
 * Names the two targets: FPGA synthesis or behavioral simulation.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    public enum ImplementationMode
    {
        FpgaSynthesis,

        BehavioralSimulation
    }
}
