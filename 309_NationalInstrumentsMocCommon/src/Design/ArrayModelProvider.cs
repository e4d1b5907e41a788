using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Array model provider that resolves the array bound to a data accessor.
    /// </summary>
    internal sealed class ArrayModelProvider : IArrayModelProvider
    {
        /// <summary>
        /// Lazy creation with no locking; a race on first use could create two instances, but
        /// neither holds state.
        /// </summary>
        private static ArrayModelProvider _instance;

        /// <summary>
        /// Constructor
        /// </summary>
        private ArrayModelProvider()
        {
        }

        /// <summary>
        /// The array model provider instance.
        /// </summary>
        internal static ArrayModelProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ArrayModelProvider();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Returns the alternative array model for the specified view model.
        /// </summary>
        /// <param name="viewModel">The view model for which the array model is queried.</param>
        /// <returns>An array model.</returns>
        public IArrayModel GetAlternateArrayModel(IViewModel viewModel)
        {
            var dataAccessorParameter = viewModel as IDataAccessorEditor;
            // Returns null when the view model is not a data accessor editor or the bound element
            // is not an array model; a non-DataAccessor Model throws on the cast.
            return dataAccessorParameter != null ? ((DataAccessor)dataAccessorParameter.Model).ItemBindingControlElement as IArrayModel : null;
        }
    }
}
