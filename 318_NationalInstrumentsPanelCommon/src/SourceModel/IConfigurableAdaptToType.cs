namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A model that adapts to a type which may be configured on it directly (a cluster's field types), not only taken
    /// from what it is bound to.
    /// </summary>
    public interface IConfigurableAdaptToType : IAdaptToType
    {
    }
}
