namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): an element that may keep its own bounds (a docked literal, the text
    // code's terminal variables, the system diagram's arrows).

    /// <summary>
    /// An element that may maintain its own view.
    /// </summary>
    public interface IEnsureOwnView
    {
        /// <summary>
        /// Gets whether the element maintains its own bounds when they change.
        /// </summary>
        bool HandlesOwnBoundsChanges { get; }
    }
}
