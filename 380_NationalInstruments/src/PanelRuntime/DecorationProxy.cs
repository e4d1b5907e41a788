using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Represents the client proxy for a LabVIEW decoration.
    /// </summary>
    [HasLocalizableResources("DecorationProxy")]
    public class DecorationProxy : GObjectProxy
    {
    }
}
