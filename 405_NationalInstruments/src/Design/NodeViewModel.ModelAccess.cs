using System;

namespace NationalInstruments.Design
{
    // Written new: the reads and edits of the model that the VI model's node, border node and tunnel view models (351)
    // write their properties with: `GetProperty<ArrayToCluster>(model => model.NumberOfClusterElements)`, and inside a
    // transaction `Execute<ArrayToCluster>(model => model.NumberOfClusterElements = value)`; and the value a
    // multi-selection's mixed (null) value is read as.
    public partial class ElementViewModel
    {
        /// <summary>
        /// Reads a value of the view model's model as a model of the given type.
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
        /// Changes the view model's model as a model of the given type (in the caller's transaction); nothing when the model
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

        /// <summary>Gets a value, or the type's default when there is none (a multi-selection's mixed value).</summary>
        /// <typeparam name="T">The value's type.</typeparam>
        /// <param name="value">The value, or null.</param>
        /// <returns>The value or the default.</returns>
        public T ConvertToDefault<T>(T? value)
            where T : struct
        {
            return value ?? default(T);
        }

        /// <summary>Gets a value that always has one (a property the view model reads itself): the value as it is.</summary>
        /// <typeparam name="T">The value's type.</typeparam>
        /// <param name="value">The value.</param>
        /// <returns>The value.</returns>
        public T ConvertToDefault<T>(T value)
        {
            return value;
        }
    }
}
