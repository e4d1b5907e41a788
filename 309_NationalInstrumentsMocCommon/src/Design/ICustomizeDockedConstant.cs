namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides custom text to show on a docked constant.
    /// </summary>
    public interface ICustomizeDockedConstant
    {
        /// <summary>
        /// Gets the bold part of the custom docked constant text.
        /// </summary>
        string CustomDockedConstantBoldText { get; }

        /// <summary>
        /// Gets the custom docked constant text.
        /// </summary>
        string CustomDockedConstantText { get; }
    }
}
