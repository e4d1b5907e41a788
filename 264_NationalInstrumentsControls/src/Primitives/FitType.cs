// Written new: declared nowhere in the tree; AxisHelpers and the scale legend name it (273 as NationalInstruments.Controls.Primitives.FitType).
namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// How an axis fits its range to the data (see <see cref="AxisHelpers"/>).
    /// </summary>
    public enum FitType
    {
        /// <summary>The range is not adjusted.</summary>
        None,

        /// <summary>The range fits the data loosely.</summary>
        FitLoose,

        /// <summary>The range fits the data exactly.</summary>
        FitExact,

        /// <summary>The range only grows.</summary>
        GrowOnly,

        /// <summary>A chart's horizontal axis scrolls with the data.</summary>
        FitAuto
    }
}
