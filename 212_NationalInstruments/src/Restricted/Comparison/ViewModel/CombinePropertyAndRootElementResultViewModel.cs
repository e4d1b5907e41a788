using NationalInstruments.Comparison.ViewModel;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// The file header's popup data: the document's property changes and the root element's result, shown together.
    /// </summary>
    public class CombinePropertyAndRootElementResultViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CombinePropertyAndRootElementResultViewModel"/> class.
        /// </summary>
        public CombinePropertyAndRootElementResultViewModel(PropertyChangeViewModel propertyChangeViewModel, OneSideObjectViewModel rootElementResultViewModel)
        {
            PropertyChangeViewModel = propertyChangeViewModel;
            RootElementResultViewModel = rootElementResultViewModel;
        }

        /// <summary>The document's property changes.</summary>
        public PropertyChangeViewModel PropertyChangeViewModel { get; }

        /// <summary>The root element's result, or null.</summary>
        public OneSideObjectViewModel RootElementResultViewModel { get; }
    }
}
