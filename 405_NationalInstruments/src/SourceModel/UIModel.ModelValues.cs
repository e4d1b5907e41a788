using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (362's graph, axis, cursor and follower models and 219's data grid column call them; declared
    /// nowhere): a property that holds another model by reference, as a <see cref="ModelExpression"/>.
    /// </summary>
    public abstract partial class UIModel
    {
        /// <summary>
        /// Gets the model a property refers to, or null when it refers to none (or to a model of another type).
        /// </summary>
        /// <typeparam name="T">The model type.</typeparam>
        /// <param name="symbol">The property.</param>
        /// <returns>The model, or null.</returns>
        public T ModelValueOrDefault<T>(PropertySymbol symbol)
            where T : UIModel
        {
            return (GetPropertyExpression(symbol) as ModelExpression)?.Model as T;
        }

        /// <summary>
        /// Makes a property refer to a model (null clears the property). Referring to the model it refers to already
        /// changes nothing.
        /// </summary>
        /// <param name="symbol">The property.</param>
        /// <param name="model">The model, or null.</param>
        public void SetModelValue(PropertySymbol symbol, UIModel model)
        {
            if (model == null)
            {
                ClearProperty(symbol);
                return;
            }
            if (ReferenceEquals((GetPropertyExpression(symbol) as ModelExpression)?.Model, model))
            {
                return;
            }
            SetPropertyExpression(symbol, new ModelExpression(model));
        }
    }
}
