using System.Collections;
using System.ComponentModel;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Provides a method used to create rows.
    /// </summary>
    public abstract class RowGenerator
    {
        /// <summary>
        /// Creates a row for the specified data viewer.
        /// </summary>
        /// <param name="dataViewer">The data viewer that will use the resulting row.</param>
        /// <param name="descriptor">The meta-property used to create the row.</param>
        /// <param name="rowIndex">The current index of the row.</param>
        /// <returns>Null if the items source of <paramref name="dataViewer"/> is null or
        /// <paramref name="descriptor"/> is null, otherwise returns a value from <see cref="CreateRowCore"/>.</returns>
        public object CreateRow(NationalInstruments.Controls.DataGrid dataViewer, PropertyDescriptor descriptor, int rowIndex)
        {
            // The viewer is dereferenced first, so dataViewer must not be null. Only a null
            // descriptor or a null items source yields null.
            var itemsSource = dataViewer.ItemsSource;
            if (descriptor == null || itemsSource == null)
            {
                return null;
            }
            // The items source is read once and that same list is handed on, so CreateRowCore sees
            // the instance that passed the null check.
            return CreateRowCore(dataViewer, itemsSource, descriptor, rowIndex);
        }

        /// <summary>
        /// Creates a row from the specified parameters. These parameters are additional copies of parameters
        /// supplied to <see cref="CreateRow"/>.
        /// </summary>
        /// <param name="dataViewer">The data viewer that will use the resulting row.</param>
        /// <param name="itemsSource">The items source of the data viewer, never null.</param>
        /// <param name="descriptor">The meta-property used to create the row, never null.</param>
        /// <param name="rowIndex">The current index of the row.</param>
        /// <returns>The result of the row creation, whether its a row or not.</returns>
        protected abstract object CreateRowCore(DataGrid dataViewer, IList itemsSource, PropertyDescriptor descriptor, int rowIndex);
    }
}
