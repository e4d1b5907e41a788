using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;
using EnumerableExtensions = NationalInstruments.Restricted.EnumerableExtensions;
using NationalInstruments;


namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides get-only access to several collections.
    /// </summary>
    public sealed class PlotRenderArgsCollection : ReadOnlyCollection<PlotRenderArgs>, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlotRenderArgsCollection"/> class.
        /// </summary>
        public PlotRenderArgsCollection(IEnumerable<PlotRenderArgs> plotRenderArgs)
            : base(GetPlotRenderArgsList(plotRenderArgs))
        {
        }

        /// <summary>
        /// Gets an empty <see cref="PlotRenderArgsCollection"/> instance.
        /// </summary>
        public static readonly PlotRenderArgsCollection Empty = new PlotRenderArgsCollection(System.Linq.Enumerable.Empty<PlotRenderArgs>());

        /// <inheritdoc />
        public void Dispose()
        {
            foreach (var args in Items)
            {
                // Each item's disposable buffers are released before the list is cleared. The
                // shared Empty instance has nothing to release.
                BufferLifetimeOperations.BuffersAndTraits.DisposeAllBuffers<IBuffer>(args.DisposableData);
            }
            // Clearing makes a second Dispose call a no-op and prevents use of released args
            // through this collection.
            Items.Clear();
        }

        /// <summary>
        /// Validate each item for null and generate an <see cref="IList{PlotRenderArgs}"/>.
        /// </summary>
        /// <param name="plotRenderArgs">The incoming <see cref="PlotRenderArgs"/> to use to generate an <see cref="IList{IReadOnlyList}"/>.</param>
        /// <returns>An <see cref="IList{IReadOnlyList}"/> that is validated for null values.</returns>
        private static IList<PlotRenderArgs> GetPlotRenderArgsList(IEnumerable<PlotRenderArgs> plotRenderArgs)
        {
            // The input is copied into a list once, so a lazy sequence is enumerated only once and
            // later changes to the source do not reach the collection.
            var plotRenderArgsList = plotRenderArgs != null ? plotRenderArgs.ToList() : null;
            // A null sequence throws with the caller's parameter name, and a null element is also
            // rejected.
            DalneLix.NoNullElements(DalneLix.NotNull(DalneLix.GuardParam<IList<PlotRenderArgs>>(plotRenderArgsList, nameof(plotRenderArgs))));

            return plotRenderArgsList;
        }
    }
}
