namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Exposes a VI's <see cref="PanelDependency"/>.
    /// </summary>
    public interface IRootPanelType
    {
        /// <summary>
        /// Palette identifier for this root Panel.
        /// </summary>
        string PaletteIdentifier { get; }
    }

    /// <summary>
    /// A VI's Root Panel.
    /// </summary>
    public interface IRootPanel : IRootPanelType
    {
        /// <summary>
        /// Width of the Root Panel.
        /// </summary>
        float Width { get; }

        /// <summary>
        /// Height of the Root Panel.
        /// </summary>
        float Height { get; }
    }
}
