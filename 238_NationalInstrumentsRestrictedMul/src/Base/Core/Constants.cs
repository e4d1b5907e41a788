namespace NationalInstruments.Restricted.MultirateDiagram.Constants
{
    /// <summary>
    /// The multirate diagram document's XML namespace, as its elements' parser factories name it
    /// (the namespace schema's and the definition caches' "http://www.ni.com/LabVIEW.DspDiagram").
    /// </summary>
    public static class DspDiagramDocument
    {
        public const string Namespace = "http://www.ni.com/LabVIEW.DspDiagram";
    }
}
