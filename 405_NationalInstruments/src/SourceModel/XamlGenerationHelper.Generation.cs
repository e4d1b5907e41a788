namespace NationalInstruments.SourceModel
{
    // Written new: the steps of a model's XAML generation that helpers narrow or forward (351's front panel XAML helpers
    // wrap another helper and forward them): which models are generated at all, and the visit of a model's properties.
    public abstract partial class XamlGenerationHelper
    {
        /// <summary>Gets whether the model is generated into the XAML: yes by default.</summary>
        /// <param name="model">The model.</param>
        /// <returns>Whether the model is generated.</returns>
        public virtual bool ShouldGenerateModel(UIModel model)
        {
            return true;
        }

        /// <summary>Gets whether the model is generated into the XAML in the context: by default as
        /// <see cref="ShouldGenerateModel(UIModel)"/> answers.</summary>
        /// <param name="model">The model.</param>
        /// <param name="context">The generation context.</param>
        /// <returns>Whether the model is generated.</returns>
        public virtual bool ShouldGenerateModel(UIModel model, XamlGenerationContext context)
        {
            return ShouldGenerateModel(model);
        }

        /// <summary>Visits the model's set properties into its element: each through the context first
        /// (<see cref="XamlGenerationContext.VisitProperty"/>), else through <see cref="VisitProperty"/>.</summary>
        /// <param name="model">The model.</param>
        /// <param name="uiElement">The model's element.</param>
        /// <param name="context">The generation context.</param>
        public virtual void VisitProperties(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            foreach (var property in model.AllPropertyExpressions)
            {
                if (!context.VisitProperty(model, property.Key, property.Value, uiElement, context))
                {
                    VisitProperty(model, property.Key, property.Value, uiElement, context);
                }
            }
        }
    }
}
