using System.Linq;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Defines the various ways the software companion page can be treated.
    /// This is applicable when viewing or printing hardware pages.
    /// </summary>
    public enum HardwarePageTreatment
    {
        /// <summary>
        /// The item should be included in the hardware page document.
        /// </summary>
        Include = 0,

        /// <summary>
        /// The item should be excluded from the hardware page document.
        /// </summary>
        Exclude = 1,

        /// <summary>
        /// Only this item should be included in the hardware page document.
        /// </summary>
        Only = 2
    }
}
