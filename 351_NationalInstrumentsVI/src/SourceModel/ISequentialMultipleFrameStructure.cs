namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Marks the frames of a structure whose frames run one after another (a flat sequence): single-stepping treats each
    /// frame as a step of its owning structure.
    /// </summary>
    public interface ISequentialMultipleFrameStructure
    {
    }
}
