namespace NationalInstruments.Restricted.LabVIEW.DspDiagram
{
    /// <summary>
    /// Temporary class to keep the Restricted.DiagramFramework.SourceModel project files in TFS
    /// until the project is completed.
    /// </summary>
    public class Temporary
    {
    }
}
