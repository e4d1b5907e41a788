namespace NationalInstruments.Conversion.Classic.Heap
{
    /* 
     * This is the Heap representation of LabVIEW's Math Diagram.  Math Script Nodes
     * have a companion Diagram of type MathDiagram.
     */
    [ClassID(ClassID.MathDiagram)]
    public class MathDiagram : Diagram
    {
    }
}
