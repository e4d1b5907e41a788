namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// A convenience interface to retrieve the Activity Control of an Activity Editor from a desendent
    /// </summary>
    public interface IHaveActivityControl
    {
        /// <summary>
        /// current post activity control
        /// </summary>
        ActivityControl ActivityControl { get; }
    }
}
