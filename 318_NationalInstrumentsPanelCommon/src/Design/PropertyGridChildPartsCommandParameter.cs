using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// A command parameter for controls with part choosers on the property grid.
    /// </summary>
    public class PropertyGridChildPartsCommandParameter : BaseCommandParameter
    {
        /// <summary>
        /// The name of the child part.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The part image.
        /// </summary>
        public string Image { get; set; }

        /// <summary>
        /// A value indicating whether the child part is locked.
        /// </summary>
        public bool Locked { get; set; }
    }
}
