/*
 * Wraps a plot as a graph observer. Index, label, label template, visibility and the scale-adjust
 * flags are read from or written to the wrapped plot, so the observer keeps no copy of them. A
 * collection of scale observers is kept beside it, and its changes are reported as "Scales"
 * events. Equality and hashing go by the identity of the wrapped plot, and the IProxy side is
 * read-only.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class PlotObserverBase<TPlot>
        : GraphComponentObserver<TPlot>, IPlotObserver
        where TPlot : class, IPlot
    {
        protected PlotObserverBase(IGraph parent, TPlot component, params string[] componentProperties)
            : base(parent, component, componentProperties)
        {
            // ScalesCore is the collection subclasses change, and Scales wraps it for outside
            // readers; the handler reports each change through OnEvent under the name Scales while
            // it is still happening.
            ScalesCore = new NotifyingCollection<IScaleObserver>();
            Scales = new ScaleObserverCollection(ScalesCore);
            ScalesCore.CollectionChanging += (s, e) => OnEvent("Scales", e);
        }

        public TPlot Plot
        {
            get { return Component; }
        }

        public ScaleObserverCollection Scales { get; }

        protected NotifyingCollection<IScaleObserver> ScalesCore { get; }

        public bool Equals(IPlot other)
        {
            // Unwrapping lets an observer and the plot it wraps compare equal; ReferenceEquals
            // means two distinct plots with matching state stay unequal.
            var plot = other.UnwrapObserver();
            return ReferenceEquals(Plot, plot);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IPlot);
        }

        public override int GetHashCode()
        {
            // Hashing the wrapped plot matches Equals, so observers of one plot share a hash code.
            return Plot.GetHashCode();
        }

        protected override void OnComponentChanged(TPlot oldValue, TPlot newValue)
        {
            base.OnComponentChanged(oldValue, newValue);
            // Plot just returns Component, so swapping the component is also reported as a change
            // of Plot.
            OnObserverPropertyChanged("Plot", oldValue, newValue);
        }

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1604:ElementDocumentationMustHaveSummary",
            Justification = "Bug in rule")]
        bool IProxy<IPlot>.CanUpdate
        {
            // False tells callers not to call Update, which always throws.
            get { return false; }
        }

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1604:ElementDocumentationMustHaveSummary",
            Justification = "Bug in rule")]
        IPlot IProxy<IPlot>.Value
        {
            get { return Plot; }
        }

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1604:ElementDocumentationMustHaveSummary",
            Justification = "Bug in rule")]
        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1611:ElementParametersMustBeDocumented",
            Justification = "Bug in rule")]
        void IProxy<IPlot>.Update(IPlot value)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        public int Index
        {
            get { return Plot.Index; }
        }

        public object Label
        {
            get { return Plot.Label; }
            set { Plot.Label = value; }
        }

        public DataTemplate LabelTemplate
        {
            get { return Plot.LabelTemplate; }
            set { Plot.LabelTemplate = value; }
        }

        public Visibility Visibility
        {
            get { return Plot.Visibility; }
            set { Plot.Visibility = value; }
        }

        public bool AdjustHorizontalScale => Plot.AdjustHorizontalScale;

        public bool AdjustVerticalScale => Plot.AdjustVerticalScale;
    }
}
