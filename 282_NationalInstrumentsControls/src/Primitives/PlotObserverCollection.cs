using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    public sealed class PlotObserverCollection : PlotObserverCollection<IPlotObserver>
    {
        public PlotObserverCollection(NotifyingCollection<IPlotObserver> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Returns true when index already points at the plot. Otherwise index is replaced with the
        /// plot's actual position, or the lookup's not-found result, and false is returned so the
        /// caller knows it was stale.
        /// </summary>
        internal bool VerifyIndex<TPlot>(TPlot plot, ref int index)
            where TPlot : class, IPlot
        {
            // An out-of-range index, including -1, skips straight to the full search.
            var observer = index >= 0 && index < Count ? this[index] : null;
            if (observer != null)
            {
                // Both the raw observed value and the unwrapped plot are compared, because the
                // observer may wrap the plot in another proxy.
                if (ReferenceEquals(observer.Value, plot)
                    || ReferenceEquals(observer.UnwrapTo<TPlot>(), plot))
                {
                    return true;
                }
            }

            index = this.IndexOf(o => ReferenceEquals(o.UnwrapTo<TPlot>(), plot));
            return false;
        }
    }

    public abstract class PlotObserverCollection<TObserver> : ReadOnlyNotifyingCollection<TObserver>
        where TObserver : IPlotObserver
    {
        protected PlotObserverCollection(NotifyingCollection<TObserver> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Determines whether the <see cref="PlotObserverCollection{TObserver}"/> contains a specific value.
        /// </summary>
        /// <param name="plot">The <see cref="IPlot"/> to locate in the <see cref="PlotObserverCollection{TObserver}"/>.</param>
        /// <returns><see langword="true"/> if the <see cref="PlotObserverCollection{TObserver}"/> contains the specified <see cref="IPlot"/>; otherwise, <see langword="false"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification = "Provides more general functionality than base class member.")]
        public bool Contains(IPlot plot)
        {
            // Matching uses observer equality rather than base reference lookup, so passing a
            // plain plot finds its observer.
            return IndexOf(plot) >= 0;
        }

        /// <summary>
        /// Determines the index of a specific <see cref="IPlot"/> in the <see cref="PlotObserverCollection{TObserver}"/>.
        /// </summary>
        /// <param name="plot">The <see cref="IPlot"/> to locate in the <see cref="PlotObserverCollection{TObserver}"/>.</param>
        /// <returns>The index of the specified <see cref="IPlot"/> in the <see cref="PlotObserverCollection{TObserver}"/>, if the <see cref="IPlot"/> is found; otherwise, -1.</returns>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification = "Provides more general functionality than base class member.")]
        public int IndexOf(IPlot plot)
        {
            return FindIndexOfPlot(Items, plot);
        }

        internal static int FindIndexOfPlot(IList<TObserver> plotObservers, IPlot plot)
        {
            if (plot == null)
            {
                return -1;
            }

            // first, try the Plot Index
            var index = plot.Index;
            // The plot's own Index is tried first as a fast path. It can be stale after collection
            // changes, so a miss falls through to a linear scan.
            if (index >= 0 && index < plotObservers.Count)
            {
                if (plotObservers[index].Equals(plot))
                {
                    return index;
                }
            }

            // if that fails, just search for the observers
            var result = -1;
            // The loop stops at the first match, so with duplicate entries the lowest index wins;
            // -1 means not found.
            for (var i = 0; result < 0 && i < plotObservers.Count; i++)
            {
                if (plotObservers[i].Equals(plot))
                {
                    result = i;
                }
            }

            return result;
        }
    }
}
