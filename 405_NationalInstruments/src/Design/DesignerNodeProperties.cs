using System.Windows;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (this generation declares it in no part; 094 holds the older generation's): the back-reference from a
    // designer's visual to its model element, which the menu editor of part 318 sets on its tree's rows.

    /// <summary>
    /// Attached properties of a designer's visuals.
    /// </summary>
    public static class DesignerNodeProperties
    {
        /// <summary>The model element a visual shows.</summary>
        public static readonly DependencyProperty ModelElementProperty = DependencyProperty.RegisterAttached(
            "ModelElement", typeof(Element), typeof(DesignerNodeProperties), new FrameworkPropertyMetadata(null));

        /// <summary>Whether a visual's sizing thumbs are adorners above it (the default) rather than parts of its own
        /// template; 309's array constant shows its grow, resize and index adorners only then.</summary>
        public static readonly DependencyProperty UseAdornerThumbsProperty = DependencyProperty.RegisterAttached(
            "UseAdornerThumbs", typeof(bool), typeof(DesignerNodeProperties), new FrameworkPropertyMetadata(true));

        /// <summary>Sets the model element a visual shows.</summary>
        /// <param name="d">The visual.</param>
        /// <param name="modelElement">The model element.</param>
        public static void SetModelElement(DependencyObject d, Element modelElement)
        {
            d.SetValue(ModelElementProperty, modelElement);
        }
    }
}
