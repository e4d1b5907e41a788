/*
 * Presents a VirtualPlot to a graph as a plot observer. The constructor builds one ScaleObserver
 * for each of the plot's two scales and exposes them as the observer's scale collection. The IPlot
 * getters forward to the wrapped plot, while the IPlot setters and IProxy.Update throw. The Change
 * event drops its subscribers and IsValid is always true. Equality unwraps the other plot and
 * compares it with the wrapped plot.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class VirtualPlotObserver : IPlotObserver, IGraphComponentObserver, IPlot, IProxy<IPlot>, IEquatable<IPlot>
    {
        /// <summary>
        /// The graph passed in at construction, returned unchanged as GraphParent.
        /// </summary>
        private readonly IGraph _graphParent;
        private readonly VirtualPlot _plot;
        /// <summary>
        /// Built once in the constructor and never changed afterwards.
        /// </summary>
        private readonly ScaleObserverCollection _scales;

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        public VirtualPlotObserver(VirtualPlot plot, IGraph graphParent)
        {
            _plot = plot;
            _graphParent = graphParent;

            // The as cast gives null when the graph is not an IQueryableGraph. Each scale is
            // passed through UnwrapObserver before it is observed.
            var horizontalScaleObserver = new ScaleObserver(graphParent as IQueryableGraph, plot.HorizontalScale.UnwrapObserver());
            var verticalScaleObserver = new ScaleObserver(graphParent as IQueryableGraph, plot.VerticalScale.UnwrapObserver());

            // The collection holds the horizontal observer first, then the vertical one.
            var observers = new NotifyingCollection<IScaleObserver>(new[]
            {
                horizontalScaleObserver,
                verticalScaleObserver
            });

            _scales = new ScaleObserverCollection(observers);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        protected virtual void OnChange(ObservedChangeEventArgs e)
        {
        }

        ScaleObserverCollection IPlotObserver.Scales => _scales;
        IGraph IGraphComponentObserver.GraphParent => _graphParent;
        bool IGraphComponentObserver.IsValid => true;
        /// <summary>
        /// The add and remove accessors discard the handler, so subscribers are never stored and
        /// never called.
        /// </summary>
        event EventHandler<ObservedChangeEventArgs> IGraphComponentObserver.Change { add { } remove { } }
        /// <summary>
        /// Typed as IPlot because VirtualPlot implements its IPlot members explicitly; the
        /// forwarding members below can reach them only through an IPlot reference.
        /// </summary>
        private IPlot Plot => _plot;
        /// <summary>
        /// Forwards VirtualPlot's fixed -1.
        /// </summary>
        int IPlot.Index => Plot.Index;

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        object IPlot.Label
        {
            get
            {
                // Returns VirtualPlot's label, which is always null.
                return Plot.Label;
            }

            set
            {
                throw ExceptionBuilderBase.NotSupported("VirtualPlot does not support setting Label");
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        DataTemplate IPlot.LabelTemplate
        {
            get
            {
                return Plot.LabelTemplate;
            }

            set
            {
                throw ExceptionBuilderBase.NotSupported("VirtualPlot does not support setting LabelTemplate");
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        Visibility IPlot.Visibility
        {
            get
            {
                // Returns Visible, the only value VirtualPlot reports.
                return Plot.Visibility;
            }

            set
            {
                throw ExceptionBuilderBase.NotSupported("VirtualPlot does not support setting Visibility");
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IPlot.AdjustHorizontalScale => Plot.AdjustHorizontalScale;

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IPlot.AdjustVerticalScale => Plot.AdjustVerticalScale;

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        bool IEquatable<IPlot>.Equals(IPlot other)
        {
            // The other plot is unwrapped first, so any observer whose unwrapped plot is _plot
            // compares equal to this one, for example two observers of the same VirtualPlot.
            var item = other.UnwrapObserver();
            return _plot == item;
        }
        
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IProxy<IPlot>.CanUpdate => false;

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        IPlot IProxy<IPlot>.Value => _plot;
        
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IProxy<IPlot>.Update(IPlot value)
        {
            throw ExceptionBuilderBase.NotSupported();
        }
    }
}
