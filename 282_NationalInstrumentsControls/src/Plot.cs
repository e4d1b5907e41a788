using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Convert = NationalInstruments.Controls.Internal.ConversionUtility;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a plot that renders its data against a horizontal and a vertical scale.
    /// </summary>
    public sealed class Plot : RenderablePlot
    {
        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="HorizontalScale"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalScaleProperty;

        /// <summary>
        /// Identifies the <see cref="VerticalScale"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalScaleProperty;

        /// <summary>
        /// Identifies the <see cref="AdjustHorizontalScale"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AdjustHorizontalScaleProperty;

        /// <summary>
        /// Identifies the <see cref="AdjustVerticalScale"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AdjustVerticalScaleProperty;

        /// <summary>
        /// A static constructor is used rather than inline initializers so that the default style
        /// key is overridden before any of the properties below are registered.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Initializes static members.")]
        static Plot()
        {
            // Without this override the plot would keep looking up its base type's default style
            // instead of one keyed on Plot.
            FrameworkContentElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Plot), new FrameworkPropertyMetadata(typeof(Plot)));
            // Both scales default to null, so a new plot has no scale until one is assigned or
            // bound.
            HorizontalScaleProperty = DependencyProperty.Register("HorizontalScale", typeof(ICartesianAxis), typeof(Plot), new PropertyMetadata(null));
            VerticalScaleProperty = DependencyProperty.Register("VerticalScale", typeof(ICartesianAxis), typeof(Plot), new PropertyMetadata(null));
            // Both adjust flags default to true, so by default a plot's data adjusts both scales
            // unless it opts out.
            AdjustHorizontalScaleProperty = DependencyProperty.Register("AdjustHorizontalScale", typeof(bool), typeof(Plot), new PropertyMetadata(true));
            AdjustVerticalScaleProperty = DependencyProperty.Register("AdjustVerticalScale", typeof(bool), typeof(Plot), new PropertyMetadata(true));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new Plot.
        /// </summary>
        public Plot()
        {
        }

        /// <summary>
        /// Constructs a new Plot with the specified label.
        /// </summary>
        /// <param name="label">The label of the plot.</param>
        public Plot(object label)
        {
            // The label is stored through the inherited Label property, so any behaviour attached
            // to it on the base type still runs.
            Label = label;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the horizontal scale of the plot.
        /// </summary>
        public ICartesianAxis HorizontalScale
        {
            get { return (ICartesianAxis)GetValue(HorizontalScaleProperty); }
            set { SetValue(HorizontalScaleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical scale of the plot.
        /// </summary>
        public ICartesianAxis VerticalScale
        {
            get { return (ICartesianAxis)GetValue(VerticalScaleProperty); }
            set { SetValue(VerticalScaleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the plot's data adjusts the horizontal scale.
        /// </summary>
        public bool AdjustHorizontalScale
        {
            get { return (bool)GetValue(AdjustHorizontalScaleProperty); }
            set { SetValue(AdjustHorizontalScaleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the plot's data adjusts the vertical scale.
        /// </summary>
        public bool AdjustVerticalScale
        {
            get { return (bool)GetValue(AdjustVerticalScaleProperty); }
            set { SetValue(AdjustVerticalScaleProperty, value); }
        }

        #endregion

        #region Overrides of RenderablePlot

        /// <summary>
        /// Gets a value indicating whether the plot adjusts the vertical scale.
        /// </summary>
        protected override bool AdjustVerticalScaleCore
        {
            // Routes the base class query to the dependency property so that bindings and styles
            // on AdjustVerticalScale take effect.
            get { return AdjustVerticalScale; }
        }

        /// <summary>
        /// Gets a value indicating whether the plot adjusts the horizontal scale.
        /// </summary>
        protected override bool AdjustHorizontalScaleCore
        {
            // Routes the base class query to the dependency property so that bindings and styles
            // on AdjustHorizontalScale take effect.
            get { return AdjustHorizontalScale; }
        }

        /// <summary>
        /// Returns a string that describes the plot and its scales.
        /// </summary>
        public override string ToString()
        {
            // The current culture is used, so the text may differ between machines; it is meant
            // for display, not for parsing.
            return CommonExtensions.FormatWithCurrentCulture("{0}, HorizontalScale={1}, VerticalScale={2}", base.ToString(), HorizontalScale, VerticalScale);
        }

        /// <summary>
        /// Builds the base default label and prefixes it only for plots whose graph parent's
        /// declaring type is WritableGraph.
        /// </summary>
        internal override string CreateDefaultLabel(int plotIndex)
        {
            var label = base.CreateDefaultLabel(plotIndex);
            // The comparison is on DeclaringType, not on the parent's own type, so only types
            // nested in WritableGraph get the prefix.
            if (Convert.GetType(GraphParent, false).DeclaringType != typeof(WritableGraph))
            {
                return label;
            }

            // The prefix is marked as not localized, so it appears in English under every culture.
            return LocalizationHelpers.NotLocalized("Input ") + label;
        }

        #endregion
    }

    /// <summary>
    /// Specifies how to perform a search for a range of datapoints within a collection.
    /// </summary>
    [TypeConverter(typeof(Converters.PlotsToSearchConverter))]
    [SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    public abstract class PlotsToSearch : EnumObject
    {
        #region Static Members

        /// <summary>
        /// Searches all plots containing the data.
        /// </summary>
        public static PlotsToSearch Any { get { return PlotsToSearch.AnyImpl.Instance; } }
        /// <summary>
        /// Searches a single plot (the first one returned) for the data.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1720:Identifier 'Single' contains type name", Justification = "Not related to System.Single.")]
        public static PlotsToSearch Single { get { return PlotsToSearch.SingleImpl.Instance; } }

        /// <summary>
        /// Creates a <see cref="PlotsToSearch"/> instance that searches only the plots at the specified indices.
        /// </summary>
        /// <param name="plotIndices">A  <see cref="IEnumerable{Int32}"/> containing the index of each plot to search.</param>
        /// <returns>A new instance of <see cref="PlotsToSearch"/>.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Indices", Justification = "Matches existing naming convention.")]
        public static PlotsToSearch CreateInclude(IEnumerable<int> plotIndices)
        {
            // A null sequence is rejected here; an empty sequence is accepted and produces a
            // filter that matches no plot.
            DalneLix.NotNull(DalneLix.GuardParam(plotIndices, "plotIndices"));
            // The indices are copied into a set at construction, so later changes to the caller's
            // sequence do not affect the filter.
            return new IncludeImpl(plotIndices);
        }

        /// <summary>
        /// Shared by IncludeImpl.Name, so every Include instance reports the same name and differs
        /// only by its indices.
        /// </summary>
        internal static readonly string IncludeName = LocalizationHelpers.NotLocalized("Include");

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a new PlotsToSearch.
        /// </summary>
        protected PlotsToSearch()
        {
        }

        #endregion

        #region Instance Members

        /// <summary>
        /// Gets a value indicating whether collapsed plots should be included in the search.
        /// </summary>
        public virtual bool IncludeCollapsedPlots
        {
            get { return false; }
        }

        /// <summary>
        /// Filters the provided plots according to the search criteria.
        /// </summary>
        /// <param name="plots">A <see cref="IEnumerable{IPlot}"/> containing the plots to filter.</param>
        /// <returns>A <see cref="IEnumerable{IPlot}"/> containing the filtered plots.</returns>
        public IEnumerable<IPlotObserver> Filter(IEnumerable<IPlotObserver> plots)
        {
            // Collapsed plots are removed before FilterCore runs, so subclasses only see plots
            // that passed the visibility rule unless IncludeCollapsedPlots is true.
            DalneLix.NotNull(DalneLix.GuardParam(plots, "plots"));

            // Visibility filtering is lazy through Where, so the source is only enumerated when
            // the result is enumerated.
            var filteredByCollapsed = IncludeCollapsedPlots
                ? plots
                : plots.Where(IsPlotVisible);

            return FilterCore(filteredByCollapsed);
        }

        /// <summary>
        /// Override this method in a child class to implement a filter.
        /// The plots passed in are never <see langword="null"/>.
        /// </summary>
        /// <param name="plots">An enumeration of plots.</param>
        /// <returns>An enumeration of the plots that match the filter.</returns>
        protected abstract IEnumerable<IPlotObserver> FilterCore(IEnumerable<IPlotObserver> plots);

        #region Overrides of EnumObject

        /// <summary>
        /// Gets the underlying <see cref="Type"/> of this enumeration.
        /// </summary>
        public sealed override Type UnderlyingType
        {
            // Sealed, so every subclass, including the private ones, reports the same enumeration
            // type and they all compare as one enum.
            get { return typeof(PlotsToSearch); }
        }

        #endregion

        #region Implementation Details

        /// <summary>
        /// A plot counts as visible only if it and every parent up the child chain are not
        /// collapsed. A null plot counts as not visible.
        /// </summary>
        private static bool IsPlotVisible(IPlot plot)
        {
            if (plot == null || plot.Visibility == Visibility.Collapsed)
            {
                return false;
            }

            var childPlot = plot.TryUnwrapTo<IChildPlot>();
            // Recursion stops at the first plot that cannot be unwrapped to IChildPlot. A
            // collapsed or null parent hides the child.
            return childPlot == null || IsPlotVisible(childPlot.PlotParent);
        }

        /// <summary>
        /// Stateless singleton. It keeps the base rule that drops collapsed plots and passes the
        /// rest through unchanged.
        /// </summary>
        private sealed class AnyImpl : PlotsToSearch
        {
            public readonly static AnyImpl Instance = new AnyImpl();

            #region Overrides of EnumObject

            /// <summary>
            /// Gets the name of the <see cref="EnumObject"/>.
            /// </summary>
            public override string Name
            {
                get { return "Any"; }
            }

            #endregion

            #region Overrides of PlotsToSearch

            /// <summary>
            /// Returns the provided plots unfiltered.
            /// </summary>
            protected override IEnumerable<IPlotObserver> FilterCore(IEnumerable<IPlotObserver> plots)
            {
                return plots;
            }

            #endregion
        }

        /// <summary>
        /// Overrides IncludeCollapsedPlots, so the first plot is taken even when it is collapsed.
        /// </summary>
        private sealed class SingleImpl : PlotsToSearch
        {
            public readonly static SingleImpl Instance = new SingleImpl();

            #region Constructor

            /// <summary>
            /// Constructs a new Single <see cref="PlotsToSearch"/> object.
            /// </summary>
            public SingleImpl()
            {
            }

            #endregion

            #region Overrides of EnumObject

            /// <summary>
            /// Gets the name of the <see cref="EnumObject"/>.
            /// </summary>
            public override string Name
            {
                get { return "Single"; }
            }

            #endregion

            #region Overrides of PlotsToSearch

            /// <summary>
            /// Gets a value indicating whether collapsed plots should be included in the search.
            /// </summary>
            public override bool IncludeCollapsedPlots
            {
                // Returning true here means Take(1) sees the unfiltered sequence. Hidden plots are
                // not skipped.
                get { return true; }
            }

            /// <summary>
            /// Filters the provided plots according to the search criteria.
            /// </summary>
            /// <param name="plots">An enumeration of plots.</param>
            /// <returns>
            /// An enumeration of plots containing the first of the plots provided.
            /// </returns>
            protected override IEnumerable<IPlotObserver> FilterCore(IEnumerable<IPlotObserver> plots)
            {
                // Yields at most one plot, and none if the sequence is empty.
                return plots.Take(1);
            }

            #endregion
        }

        /// <summary>
        /// Matches plots by their Index value, not by their position in the sequence given to
        /// Filter. A plot whose index is not in the set is dropped.
        /// </summary>
        private sealed class IncludeImpl : PlotsToSearch
        {
            private readonly HashSet<int> _plotIndices;

            #region Constructor

            /// <summary>
            /// Constructs a new Include <see cref="PlotsToSearch"/> object.
            /// </summary>
            /// <param name="plotIndices">The indices of the plots to search against.</param>
            public IncludeImpl(IEnumerable<int> plotIndices)
            {
                // Using a set removes duplicate indices, so {1, 1, 2} behaves and compares the
                // same as {1, 2}.
                _plotIndices = new HashSet<int>(plotIndices);
            }

            #endregion

            #region Overrides of EnumObject

            /// <summary>
            /// Gets the name of the <see cref="EnumObject"/>.
            /// </summary>
            public override string Name
            {
                get { return IncludeName; }
            }

            #endregion

            #region Overrides of PlotsToSearch

            /// <summary>
            /// Filters the provided plots according to the search criteria.
            /// </summary>
            /// <param name="plots">An enumeration of plots.</param>
            /// <returns>
            /// An enumeration of plots containing the plots provided at the indices specified during construction.
            /// </returns>
            protected override IEnumerable<IPlotObserver> FilterCore(IEnumerable<IPlotObserver> plots)
            {
                // The predicate is applied lazily, so the index checks run when the result is
                // enumerated.
                return plots.Where(this.MatchesIncludedIndex);
            }

            /// <summary>
            /// Returns a string representation of the plot indices to search.
            /// </summary>
            /// <returns> A <see cref="System.String"/> containing a human-readable string representation of this object.</returns>
            public override string ToString()
            {
                // The indices are sorted so that the text is stable regardless of set order. For
                // example, {3, 1} prints "Include: 1, 3".
                return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", Name, string.Join(", ", _plotIndices.OrderBy(i => i)));
            }

            #endregion

            #region Implementation Details

            /// <summary>
            /// A child plot is matched by its parent's index, so including a parent's index also
            /// includes all of its children.
            /// </summary>
            private bool MatchesIncludedIndex(IPlotObserver plot)
            {
                var childPlot = plot.TryUnwrapTo<IChildPlot>();
                var plotIndex = childPlot == null ? plot.Index : childPlot.PlotParent.Index;
                return _plotIndices.Contains(plotIndex);
            }

            #region Overrides of EnumObject

            /// <summary>
            /// This method establishes the natural sort order for a given enum type by comparing
            /// the parameters of two different instance of the same enum type.  The two instances
            /// are known to be of the same type and the arguments are guaranteed to be non-null.
            /// </summary>
            protected override int CompareParameters(EnumObject other)
            {
                // Instances compare first by how many indices they hold, then element by element
                // in ascending order.
                var otherPtsToInclude = other.AssertType<IncludeImpl>();

                // A set with fewer indices sorts first. For example, {5} sorts before {1, 2}.
                var diff = _plotIndices.Count.CompareTo(otherPtsToInclude._plotIndices.Count);
                if (diff != 0)
                {
                    return diff;
                }

                // Both sides are sorted, so two sets holding the same indices in different
                // insertion order compare as equal.
                var otherPlotEnumerator = otherPtsToInclude._plotIndices.OrderBy(i => i).GetEnumerator();
                foreach (var i in _plotIndices.OrderBy(i => i))
                {
                    // The counts are already equal, so the other enumerator runs out only when
                    // this loop also ends.
                    if (!otherPlotEnumerator.MoveNext() || i != otherPlotEnumerator.Current)
                    {
                        return i.CompareTo(otherPlotEnumerator.Current);
                    }
                }

                return 0;
            }

            #endregion

            #endregion
        }

        #endregion

        #endregion
    }
}
