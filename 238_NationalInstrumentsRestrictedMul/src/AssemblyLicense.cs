namespace NationalInstruments.Restricted.MultirateDiagram
{
    /// <summary>
    /// Assembly license export
    /// </summary>
    [System.ComponentModel.Composition.Export]
    [System.ComponentModel.Composition.PartMetadata("AssemblyLicense", "{2640BA7B-49C8-4391-9C71-E7FD86991272}")]
    public class AssemblyLicense
    {

    }
}
