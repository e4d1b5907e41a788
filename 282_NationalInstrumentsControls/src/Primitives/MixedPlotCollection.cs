using System.Windows.Markup;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Contains a collection of MixedPlot objects.
    /// </summary>
    // Content wrapper so we can convert analog plots to mixed plots on assignment.
    [ContentWrapper(typeof(MixedPlot))]
    public class MixedPlotCollection : NotifyingCollection<MixedPlot>
    {
        /// <summary>
        /// Adds an analog plot to the collection. This plot gets wrapped into a mixed plot and then added
        /// to the collection.
        /// </summary>
        /// <param name="analogPlot">Plot to add to the collection.</param>
        public void Add(Plot analogPlot)
        {
            // Base Add is always handed a mixed plot, so the collection never holds a bare analog
            // plot.
            base.Add(TryWrapAnalogPlot(analogPlot));
        }

        /// <summary>
        /// Adds a digital plot to the collection. This plot gets wrapped into a mixed plot and then added
        /// to the collection.
        /// </summary>
        /// <param name="digitalPlot">Plot to add to the collection.</param>
        public void Add(DigitalPlot digitalPlot)
        {
            base.Add(TryWrapDigitalPlot(digitalPlot));
        }

        /// <summary>
        /// See <see cref="NotifyingCollection{T}.ChangeItemsCore"/>.
        /// </summary>
        protected override bool ChangeItemsCore(int index, int removeCount, MixedPlot[] newItems)
        {
            // Null entries are rejected for every insert path, because all adds and replacements
            // route through here.
            newItems.NoNullNewItems();

            return base.ChangeItemsCore(index, removeCount, newItems);
        }

        /// <summary>
        /// See <see cref="NotifyingCollection{T}.CreateInstanceCore"/>.
        /// </summary>
        protected override System.Windows.Freezable CreateInstanceCore()
        {
            // Freezable cloning needs an instance of this concrete type, so that clones keep the
            // wrapping overloads.
            return new MixedPlotCollection();
        }

        /// <summary>
        /// See <see cref="NotifyingCollection{T}.AddObject(object)"/>.
        /// </summary>
        protected override int AddObject(object value)
        {
            // Used for untyped adds such as XAML content. An existing mixed plot is kept as it is,
            // and otherwise analog and then digital plots are wrapped.
            var mixedPlot = value as MixedPlot
                         ?? TryWrapAnalogPlot(value as Plot)
                         ?? TryWrapDigitalPlot(value as DigitalPlot);
            // Values that cannot be wrapped are passed through unchanged, so the base type check
            // decides whether they are accepted.
            return base.AddObject(mixedPlot ?? value);
        }

        private static MixedPlot TryWrapAnalogPlot(Plot analogPlot)
        {
            // Null yields null so the ?? chain in AddObject can move on to the next try.
            return (analogPlot == null) ? null : new MixedPlot(analogPlot);
        }

        private static MixedPlot TryWrapDigitalPlot(DigitalPlot digitalPlot)
        {
            return (digitalPlot == null) ? null : new MixedPlot(digitalPlot);
        }
    }
}
