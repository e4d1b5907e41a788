using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Encapsulates a collection of <see cref="DigitalPlotRendererPair" />.
    /// </summary>
    public class DigitalPlotRendererCollection : NotifyingCollection<DigitalPlotRendererPair>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalPlotRendererCollection"/> class.
        /// </summary>
        public DigitalPlotRendererCollection()
        {
        }

        /// <inheritdoc />
        protected override bool ChangeItemsCore(int index, int removeCount, DigitalPlotRendererPair[] newItems)
        {
            // Null entries are rejected before the base collection applies the change, so every
            // stored pair can be dereferenced without a check.
            newItems.NoNullNewItems();
            return base.ChangeItemsCore(index, removeCount, newItems);
        }

        /// <inheritdoc />
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning needs a fresh instance of this exact type; returning a base type
            // would lose the pair element type on Clone.
            return new DigitalPlotRendererCollection();
        }
    }
}
