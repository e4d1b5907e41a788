namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// Allows access to ways to layout buttons in the ribbon.
    /// </summary>
    public interface IProvideRibbonLayout
    {
        /// <summary>
        /// Gets the default button size definition.
        /// </summary>
        RibbonItemSize DefaultSizeDefinition { get; }
    }
}
