using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Guides where a structure's border node goes when it is placed, moved or its structure is resized.
    /// Written new: declared in no part of this generation; the members are the ones the VI model's structures and
    /// guides (351's RightShiftRegisterGuide, the stacked structure batch rule) use.
    /// </summary>
    public interface IBorderNodeGuide
    {
        /// <summary>Gets or sets how far a border node may overhang the edge it is docked on.</summary>
        float EdgeOverflow { get; set; }

        /// <summary>Gets the allowed bounds and docking nearest the given ones.</summary>
        /// <param name="geometry">The wanted bounds and docking.</param>
        /// <param name="oldMinusNew">The old bounds less the new bounds of the move (empty when none).</param>
        /// <returns>The allowed bounds and docking.</returns>
        BorderNodeGeometry ConstrainBounds(BorderNodeGeometry geometry, RectDifference oldMinusNew);

        /// <summary>Gets the bounds of a border node kept on the edge its docking names.</summary>
        /// <param name="geometry">The bounds and docking.</param>
        /// <returns>The bounds.</returns>
        SMRect EnforceDocking(BorderNodeGeometry geometry);
    }
}
