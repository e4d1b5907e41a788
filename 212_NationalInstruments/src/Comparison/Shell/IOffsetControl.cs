namespace NationalInstruments.Comparison.Shell
{
    /// <summary>
    /// An adorner control placed at an offset from its adorned element.
    /// </summary>
    public interface IOffsetControl
    {
        /// <summary>The x-coordinate offset.</summary>
        double LeftOffset { get; }

        /// <summary>The y-coordinate offset.</summary>
        double TopOffset { get; }
    }
}
