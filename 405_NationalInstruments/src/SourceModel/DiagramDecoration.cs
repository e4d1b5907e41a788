namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What decorates a diagram without taking part in its data flow: its texts (<see cref="DiagramText"/>: labels,
    /// comments). Written new: declared in no part of this generation; 351's and 381's compilers skip decorations, 133's
    /// conversion makes them, 212's comparison wraps them, 341 tests a diagram's content for them.
    /// </summary>
    public abstract class DiagramDecoration : Content
    {
    }
}
