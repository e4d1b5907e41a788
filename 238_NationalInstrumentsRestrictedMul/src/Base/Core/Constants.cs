namespace NationalInstruments.Restricted.MultirateDiagram.Constants
{
    /// <summary>
    /// The multirate diagram document's XML namespace, as its elements' parser factories name it
    /// (the same value as the namespace schema's, DspDiagramNamespaceSchema.Namespace, which waits on the FPGA types).
    /// </summary>
    public static class DspDiagramDocument
    {
        public const string Namespace = "http://www.ni.com/LabVIEW.DspDiagram";
    }
}
