namespace System.Windows.Input
{
    /// <summary>
    /// The abstract base class.
    /// </summary>
    public abstract class InputGesture
    {
        /// <summary>
        /// True if the given arguments satisfy the gesture.
        /// </summary>
        public abstract bool Matches(object targetElement, KeyEventArgs inputEventArgs);
    }
}
