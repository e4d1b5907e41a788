namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The layout system of a panel (<see cref="ILayoutSystemOwner.LayoutSystem"/>): controls placed at absolute
    /// positions, or flowed by the flexible layout. The panel commands offer the absolute layout as "Fixed".
    /// </summary>
    public enum LayoutSystem
    {
        /// <summary>Controls stand at absolute positions (the default of a panel).</summary>
        Absolute = 0,

        /// <summary>The name the panel commands give <see cref="Absolute"/>.</summary>
        Fixed = Absolute,

        /// <summary>Controls are flowed by the flexible layout.</summary>
        Flexible = 1
    }
}
