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
        public NationalInstruments.DataTypes.ITargetTypeSerializer TypeSerializer { get; set; }

        /// <summary>Gets or sets the keeper of the resources the generated XAML refers to.</summary>
        public XamlResourceHelper ResourceHelper { get; set; } = new XamlResourceHelper();

        /// <summary>Gets or sets the keeper of the resources local to the element being generated (its own Resources).</summary>
        public XamlResourceHelper LocalResourceHelper { get; set; } = new XamlResourceHelper();

        /// <summary>
        /// Gets the x:Name the model's element is given in the XAML (bindings refer to the element by it): "e" and its
        /// identifier, as a XAML name can't start with a digit.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>The name.</returns>
        public virtual string ComputeElementName(UIModel model)
        {
            return "e" + model.Identifier.ToParsableString();
        }
    }
}
