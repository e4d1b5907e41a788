using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Helpers for the view models of panel elements (<see cref="IUIViewModel"/>).
    /// </summary>
    public static partial class UIViewModelHelpers
    {
        /// <summary>Shows a property's value in the view of a view model, when there is one.</summary>
        /// <param name="viewModel">The view model, or null.</param>
        /// <param name="identifier">The model's property.</param>
        /// <param name="value">The value to show.</param>
        public static void UpdateViewProperty(IUIViewModel viewModel, PropertySymbol identifier, object value)
        {
            viewModel?.UpdateViewProperty(identifier, value);
        }
    }
}
