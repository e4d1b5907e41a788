/*
 * Bit flags on a simulation diagram, each a separate power of two from 1 to 16, so several states
 * combine with bitwise OR.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [System.Flags]
    [ClassicSourceAttribute("//labview/branches/2014/dev/source/include/LabVIEW/SimDiagSupport.h#1", FirstLine = 87, LastLine = 92)]
    public enum SimulationDiagramFlags : int
    {
        GoAheadMakeMyCompanionDiagram = 1,
        ErrorScriptingThisDiagram = 2,
        DiagramNeedsScripting = 4,
        DiagramNeedsToBeCleared = 8,
        SkipPropTypesDuringLoad = 16,
    }
}
