using System.Windows;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents the arguments provided when querying an out-of-band data source about a plot's data.
    /// </summary>
    /// <remarks>
    /// This class is immutable and thoroughly thread-safe.
    /// </remarks>
    public sealed class DataDimensionArgs
    {
        /// <summary>
        /// Source, Plot and Context are all non-null for every instance, because the constructor
        /// rejects null for each of them.
        /// </summary>
        private readonly DependencyObject _privateBackingFieldForProperty_Source;
        private readonly Primitives.IPlot _privateBackingFieldForProperty_Plot;
        private readonly Primitives.IQueryableGraph _privateBackingFieldForProperty_Context;

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            // Each argument is rendered through its own ToString under the current culture, so the
            // text can vary with locale.
            return "{0}: Source={1}, Plot={2}, Context={3}".FormatWithCurrentCulture(this.GetType().Name, Source, Plot, Context);
        }

        /// <summary>
        /// Creates an instance of this class using the provided parameters.
        /// </summary>
        /// <param name="source">The target of the operation that is being queried. Not guaranteed to be the same as the source of the operation.</param>
        /// <param name="plot">The plot being queried.</param>
        /// <param name="context">The surface being queried.</param>
        /// <exception cref="System.ArgumentNullException">One of the given parameters was <c>null</c>.</exception>
        public DataDimensionArgs(DependencyObject source, Primitives.IPlot plot, Primitives.IQueryableGraph context)
        {
            // All three arguments are checked before any field is set, so a failed check never
            // leaves a partly built instance.
            DalneLix.NotNull(DalneLix.GuardParam(source, "source"));
            DalneLix.NotNull(DalneLix.GuardParam(plot, "plot"));
            DalneLix.NotNull(DalneLix.GuardParam(context, "context"));

            // These are stored as given, not copied. Later changes to the referenced WPF objects
            // show through this instance.
            _privateBackingFieldForProperty_Source = source;
            _privateBackingFieldForProperty_Plot = plot;
            _privateBackingFieldForProperty_Context = context;
        }

        /// <summary>
        /// Gets the target of the operation that is being queried.
        /// </summary>
        /// <remarks>
        /// Not guaranteed to be the same as the source of the operation or the dimension object that is being queried for.
        /// </remarks>
        /// <value>The target of the operation that is being queried.</value>
        public DependencyObject Source
        {
            get { return _privateBackingFieldForProperty_Source; }
        }

        /// <summary>
        /// Gets the plot being queried.
        /// </summary>
        /// <value>The plot being queried.</value>
        public Primitives.IPlot Plot
        {
            get { return _privateBackingFieldForProperty_Plot; }
        }

        /// <summary>
        /// Gets the surface being queried.
        /// </summary>
        /// <value>The surface being queried.</value>
        public Primitives.IQueryableGraph Context
        {
            get { return _privateBackingFieldForProperty_Context; }
        }
    }
}
