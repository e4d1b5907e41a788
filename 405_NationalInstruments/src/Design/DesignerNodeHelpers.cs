using System.Windows;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Helpers that lead from a designer's visuals to their model.
    /// </summary>
    public static class DesignerNodeHelpers
    {
        /// <summary>Gets the model element a visual shows (the element of the view model that is its data context), or
        /// null.</summary>
        public static Element GetModelForVisual(FrameworkElement visual)
        {
            return (visual?.DataContext as IElementViewModel)?.Element;
        }
    }
}
