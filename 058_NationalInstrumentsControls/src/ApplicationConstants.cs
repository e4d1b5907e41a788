namespace NationalInstruments.Controls
{
    /// <summary>
    /// The designer categories that the controls of this assembly name in their <see cref="System.ComponentModel.CategoryAttribute"/>s.
    /// </summary>
    internal static class ApplicationConstants
    {
        /// <summary>The category of the properties that change how a control looks.</summary>
        public const string CategoryAppearance = "Appearance";

        /// <summary>The category of the properties that change how a control behaves.</summary>
        public const string CategoryBehavior = "Behavior";

        /// <summary>The category of the properties that hold a control's data.</summary>
        public const string CategoryData = "Data";
    }
}
