namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The options of a save of an envoy's referenced file to its storage (written new: the referenced-file services'
    /// WriteToStorageAsync takes them; no caller reads an option yet).
    /// </summary>
    public class EnvoySaveOptions
    {
    }
}
