using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Generates the UI code (HTML, JSON) of a kind of panel model: its properties, its components and the data that
    /// is not a property.
    /// </summary>
    /// <typeparam name="THelper">The generation helper type itself.</typeparam>
    /// <typeparam name="TElement">The type of the generated elements.</typeparam>
    /// <typeparam name="TContext">The context type.</typeparam>
    public abstract class UIGenerationHelper<THelper, TElement, TContext>
        where THelper : UIGenerationHelper<THelper, TElement, TContext>
        where TContext : UIGenerationContext<THelper, TElement, TContext>
    {
        /// <summary>
        /// Creates the helper.
        /// </summary>
        /// <param name="componentGenerator">Generates the element of a component with the component's own helper.</param>
        protected UIGenerationHelper(Func<UIModel, TContext, TElement> componentGenerator)
        {
            ComponentGenerator = componentGenerator;
        }

        /// <summary>
        /// Gets what generates the element of a component with the component's own helper (null when it has none).
        /// </summary>
        protected Func<UIModel, TContext, TElement> ComponentGenerator { get; }

        /// <summary>
        /// Generates the properties of a model into its element.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="uiElement">The element generated for the model.</param>
        /// <param name="context">The context.</param>
        public abstract void VisitProperties(UIModel model, TElement uiElement, TContext context);

        /// <summary>
        /// Generates a component of a model into the model's element; by default the component is not generated (helpers
        /// that generate their components do it with <see cref="ComponentGenerator"/>).
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="component">The component.</param>
        /// <param name="uiElement">The element generated for the model.</param>
        /// <param name="context">The context.</param>
        public virtual void VisitComponent(UIModel model, UIModel component, TElement uiElement, TContext context)
        {
        }

        /// <summary>
        /// Generates the data of a model that is not one of its properties; by default none.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="uiElement">The element generated for the model.</param>
        /// <param name="context">The context.</param>
        public virtual void GenerateAdditionalData(UIModel model, TElement uiElement, TContext context)
        {
        }

        /// <summary>
        /// Gets whether a model is generated at all.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="context">The context.</param>
        /// <returns>True by default.</returns>
        public virtual bool ShouldGenerateModel(UIModel model, TContext context)
        {
            return true;
        }
    }
}
