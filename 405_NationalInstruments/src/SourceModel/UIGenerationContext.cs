using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The context of the conversion of panel models to UI code (HTML, JSON): it finds the generation helper of each
    /// model and gets the first chance at each of its properties.
    /// </summary>
    /// <typeparam name="THelper">The generation helper type.</typeparam>
    /// <typeparam name="TElement">The type of the generated elements.</typeparam>
    /// <typeparam name="TContext">The context type itself.</typeparam>
    public abstract class UIGenerationContext<THelper, TElement, TContext>
        where THelper : UIGenerationHelper<THelper, TElement, TContext>
        where TContext : UIGenerationContext<THelper, TElement, TContext>
    {
        /// <summary>
        /// Gets the generation helper of a model.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>The helper, or null when the model has none.</returns>
        public abstract THelper GetGenerationHelper(UIModel model);

        /// <summary>
        /// Generates a property of a model in place of its helper.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="propertySymbol">The property; null for a property the helper made up.</param>
        /// <param name="propertyExpression">The property's expression.</param>
        /// <param name="uiElement">The element generated for the model.</param>
        /// <param name="context">The context.</param>
        /// <returns>True when the context generated the property, false to leave it to the helper.</returns>
        public virtual bool VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyExpression, TElement uiElement, TContext context)
        {
            return false;
        }
    }
}
