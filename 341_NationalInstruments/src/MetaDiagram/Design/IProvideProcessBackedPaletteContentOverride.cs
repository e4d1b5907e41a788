namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// A strategy for overriding the behavior of finding hierarchical processes.
    /// 
    /// Expected to be realized on <see cref="NationalInstruments.SourceModel.IProcess"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// WARNING: Should only be used by the content of the "platform" or KEEP out of the project context menu in the palette.
    /// </para>
    /// </remarks>
    public interface IProvideProcessBackedPaletteContentOverride
    {
        /// <summary>
        /// Whether to override the palette for children, and not use that of the process.
        /// </summary>
        bool OverridePaletteForChildren { get; }
    }
}
