namespace NationalInstruments.Internal.MAX.ObjectModel
{
    /// <summary>
    /// Represents any Panel that has children, which may include PropertyControls which can be updated.
    /// </summary>
    public interface IUpdatable
    {
        /// <summary>
        /// Updates the current control and all its relevant children.
        /// </summary>
        void Update();
    }
}
