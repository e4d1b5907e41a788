using System;

namespace NationalInstruments.Design
{
    // Written new: the reads and edits of the node's model that the VI model's node view models (351) write their
    // properties with: `GetProperty<ArrayToCluster>(model => model.NumberOfClusterElements)`, and inside a transaction
    // `Execute<ArrayToCluster>(model => model.NumberOfClusterElements = value)`.
    public partial class NodeViewModel
    {
        /// <summary>
        /// Reads a value of the view model's node as a model of the given type.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="getter">Reads the value from the model.</param>
        /// <returns>The value, or null when the model is not of the type.</returns>
        protected object GetProperty<TModel>(Func<TModel, object> getter)
            where TModel : class
        {
            return Model is TModel model ? getter(model) : null;
        }

        /// <summary>
        /// Changes the view model's node as a model of the given type (in the caller's transaction); nothing when the model
        /// is not of the type.
        /// </summary>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <param name="action">The change.</param>
        protected void Execute<TModel>(Action<TModel> action)
            where TModel : class
        {
            if (Model is TModel model)
            {
                action(model);
            }
        }
    }
}
