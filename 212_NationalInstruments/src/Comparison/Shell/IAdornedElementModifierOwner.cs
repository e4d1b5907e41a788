using System.Windows;

namespace NationalInstruments.Comparison.Shell
{
    /// <summary>
    /// An adorner control that changes its adorned element's look through a modifier (ModifyAdornedElementBehavior applies it).
    /// </summary>
    public interface IAdornedElementModifierOwner
    {
        /// <summary>The modifier, or null.</summary>
        IAdornedElementModifier AdornedElementModifier { get; }

        /// <summary>The adorned element.</summary>
        UIElement AdornedElement { get; }
    }
}
