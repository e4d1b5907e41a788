using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a panel element that shows a view: it can push a value of one of its model's properties to the
    /// view without changing the model.
    /// </summary>
    public interface IUIViewModel : IElementViewModel
    {
        /// <summary>Raised when the view model is selected.</summary>
        event System.EventHandler<UIViewModelSelectEventArgs> Selected;

        /// <summary>Raised when the view model is deselected.</summary>
        event System.EventHandler<UIViewModelDeselectEventArgs> Deselected;

        /// <summary>Raised once the view model's view was put into its parent's view.</summary>
        event System.EventHandler AddedToVisualTree;

        /// <summary>Shows <paramref name="value"/> as the value of the property <paramref name="identifier"/> in the view.</summary>
        /// <param name="identifier">The model's property.</param>
        /// <param name="value">The value to show.</param>
        void UpdateViewProperty(PropertySymbol identifier, object value);

        /// <summary>Gets the control types the view is drawn with, whose skins the panel must load.</summary>
        System.Collections.Generic.IEnumerable<System.Type> SkinTypes { get; }

        /// <summary>Gets or sets how the view is kept and its visuals.</summary>
        ViewEntry Entry { get; set; }

        /// <summary>Binds the view models of the children to the visuals of a view made apart from them (in XAML).</summary>
        void BindChildViewsToViewModels();
    }
}
