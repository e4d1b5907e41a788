namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (no part declares it): a diagram event that writes its runtime behavior into the panel's XAML
    /// (381's front panel asks each of its diagram events for it; 362's click events implement it through
    /// <see cref="XamlGenerableEventHelpers.AddToXaml"/>).
    /// </summary>
    public interface IXamlGenerableEvent
    {
        /// <summary>
        /// Adds the event's behavior to the XAML of the panel.
        /// </summary>
        /// <param name="xaml">The XAML element of the panel.</param>
        /// <param name="context">The XAML generation context.</param>
        void AddToXaml(TypelessXamlElement xaml, XamlGenerationContext context);
    }
}
