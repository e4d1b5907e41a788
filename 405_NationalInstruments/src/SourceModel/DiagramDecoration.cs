namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What decorates a diagram without taking part in its data flow: its texts (<see cref="DiagramText"/>: labels,
    /// comments). Written new: declared in no part of this generation; 351's and 381's compilers skip decorations, 133's
    /// conversion makes them, 212's comparison wraps them, 341 tests a diagram's content for them.
    /// </summary>
    public abstract class DiagramDecoration : Content
    {
        /// <summary>Gets or sets the bounds of the decoration on its diagram (341's document regeneration places them).</summary>
        public abstract Core.SMRect Bounds { get; set; }
    }
}
