using System.Windows;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new (this generation holds none; 094 holds the older generation's): the arguments of
    /// <see cref="DesignerEditControl.ModelVisualAddedEvent"/>, raised on a designer when the visual of a model was
    /// added to it (the visual definition edit control raises it for its panel's canvas).
    /// </summary>
    public class ModelVisualAddedEventArgs : RoutedEventArgs
    {
        /// <summary>Initializes the arguments.</summary>
        /// <param name="designer">The designer the visual was added to.</param>
        /// <param name="viewModel">The view model of the visual.</param>
        /// <param name="model">The model the visual shows.</param>
        public ModelVisualAddedEventArgs(DesignerEditControl designer, IUIViewModel viewModel, Element model)
            : base(DesignerEditControl.ModelVisualAddedEvent, designer)
        {
            ViewModel = viewModel;
            Model = model;
        }

        /// <summary>Gets the view model of the visual.</summary>
        public IUIViewModel ViewModel { get; }

        /// <summary>Gets the model the visual shows.</summary>
        public Element Model { get; }
    }

    /// <summary>The event a designer raises when the visual of a model was added to it.</summary>
    public partial class DesignerEditControl
    {
        /// <summary>Identifies the routed event raised when the visual of a model was added to the designer.</summary>
        public static readonly RoutedEvent ModelVisualAddedEvent =
            EventManager.RegisterRoutedEvent("ModelVisualAdded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DesignerEditControl));

        /// <summary>Adds a handler of <see cref="ModelVisualAddedEvent"/> to an element (a designer).</summary>
        /// <param name="element">The element.</param>
        /// <param name="handler">The handler.</param>
        public static void AddModelVisualAddedHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.AddHandler(ModelVisualAddedEvent, handler);
        }
    }
}
