namespace NationalInstruments.Controls.Data.Internal
{
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments;
    using NationalInstruments.Restricted;

    /// <summary>
    /// An empty list of digital states used for digital signal plots in "group" mode.
    /// </summary>
    /// <remarks>
    /// Instead of actually allocating an empty array for every group plot we use
    /// this singleton instance of a never-used array (it cannot be modified, so is safe).
    /// </remarks>
    internal sealed class DigitalGroupStatesPlaceholder : ReadOnlyCollection<DigitalState>
    {
        /// <summary>
        /// One shared instance is used for all group samples. DigitalPlotScreenInfo.IsSampleVisible
        /// recognises a group sample by this exact type, so this type must not be replaced by a
        /// plain empty list.
        /// </summary>
        public static readonly DigitalGroupStatesPlaceholder Instance = new DigitalGroupStatesPlaceholder();

        /// <summary>
        /// The backing list is a shared empty array, so the collection always has zero items.
        /// </summary>
        private DigitalGroupStatesPlaceholder()
            : base(Controls.Internal.Default<DigitalState>.EmptyArray)
        {
        }
    }
}
