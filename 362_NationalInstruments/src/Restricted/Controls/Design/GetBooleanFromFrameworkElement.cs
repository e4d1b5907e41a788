using System.Windows;

namespace NationalInstruments.Restricted.Controls.Design
{
    /// <summary>
    /// Represents a method that computes a boolean value from a framework element.
    /// </summary>
    /// <param name="obj">The framework element to examine.</param>
    /// <returns>The computed boolean value.</returns>
    public delegate bool GetBooleanFromFrameworkElement(FrameworkElement obj);
}
