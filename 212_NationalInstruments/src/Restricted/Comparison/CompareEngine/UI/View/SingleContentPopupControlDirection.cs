namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Where a single content popup opens from its target, so that it stays on the screen.
    /// </summary>
    public enum SingleContentPopupControlDirection
    {
        /// <summary>Below and to the right.</summary>
        BottomRight,

        /// <summary>Below and to the left.</summary>
        BottomLeft,

        /// <summary>Above and to the left.</summary>
        UpperLeft,

        /// <summary>Above and to the right.</summary>
        UpperRight
    }
}
