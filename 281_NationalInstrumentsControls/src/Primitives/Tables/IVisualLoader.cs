using System.Windows;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Loads the visual of a cell: creates it from a template, or fills an existing one made from the same template.
    /// </summary>
    public interface IVisualLoader
    {
        /// <summary>Gets the key of the template the visuals are made from; visuals of equal keys can be reused.</summary>
        object TemplateKey { get; }

        /// <summary>Returns the visual filled with the loader's data: the existing element when it fits, else a new one.</summary>
        FrameworkElement LoadFrameworkElement(FrameworkElement existingElement);
    }
}
