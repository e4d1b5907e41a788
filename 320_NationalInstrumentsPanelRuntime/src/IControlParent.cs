namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Identifies if a given DependencyObject can host other visual
    /// elements, typically UI elements that have an AddChild and
    /// RemoveChild method.
    /// </summary>
    public interface IControlParent
    {
        /// <summary>
        /// Returns if the object can host external children.
        /// </summary>
        bool IsControlParent { get; }
    }
}
