namespace NationalInstruments.Comparison.View
{
    /// <summary>
    /// A control that shows or hides the changes of its object when <see cref="ShowChangeBehavior"/> tells it.
    /// </summary>
    public interface IShowChangeControl
    {
        /// <summary>Shows or hides the changes.</summary>
        void ShowChange(bool isShow);
    }
}
