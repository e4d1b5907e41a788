namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What XAML is generated for, and how data types are written for the target.
    /// </summary>
    public class XamlGenerationContext
    {
        /// <summary>Gets or sets what the XAML is generated for.</summary>
        public XamlGeneratingHints Hints { get; set; }

        /// <summary>Gets or sets the writer of data types for the target, or null.</summary>
        public ITargetTypeSerializer TypeSerializer { get; set; }
    }
}
