using System.Windows;

namespace NationalInstruments.Comparison.Shell
{
    /// <summary>
    /// Changes how an adorned element looks while its difference adorner is shown, and puts it back afterwards.
    /// </summary>
    public interface IAdornedElementModifier
    {
        /// <summary>Changes the adorned element's look.</summary>
        void ModifyAdornedElement(UIElement adornedElement);

        /// <summary>Puts the adorned element's look back.</summary>
        void RestoreAdornedElement(UIElement adornedElement);
    }
}
