namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Use this interface to retrieve the copyright date of an Activity
    /// </summary>
    public interface IGetCopyrightYear
    {
        /// <summary>
        /// current post copyright year
        /// </summary>
        string CopyrightYear { get; }
    }
}
