/*
 * A plot that holds only a horizontal scale and a vertical scale. Every IPlot member returns a
 * fixed value: index -1, null label and template, Visible, and no scale adjustment. Every IPlot
 * setter throws NotSupported. GetObserver creates a VirtualPlotObserver for the plot on first use
 * and caches it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Markup;

using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    [SuppressMessage("Microsoft.Design", "CA1010:Collections should implement generic interface", Justification = "Moving to roslyn")]
    [SuppressMessage("Microsoft.Design", "CA1710:Rename NationalInstruments.Controls.Primitives.VirtualPlot to end in 'Collection'.", Justification = "Moving to roslyn")]
    public class VirtualPlot : FrameworkContentElement, IPlot
    {
        /// <summary>
        /// Cached observer, created by the first GetObserver call.
        /// </summary>
        private VirtualPlotObserver _observer;

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        public VirtualPlot(IScale horizontalScale, IScale verticalScale)
        {
            this.GuardParam("horizontalScale").NotNull();
            this.GuardParam("verticalScale").NotNull();

            HorizontalScale = horizontalScale;
            VerticalScale = verticalScale;
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public IScale HorizontalScale { get; }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public IScale VerticalScale { get; }
        
        /// <summary>
        /// Always -1. VirtualPlotObserver returns this same value from its IPlot.Index.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        int IPlot.Index => -1;

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        object IPlot.Label
        {
            get
            {
                // The label is always null, and the setter below rejects any change, so the value
                // cannot move away from null.
                return null;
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
                return null;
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
                // Always Visible, and it cannot be changed through IPlot.
                return Visibility.Visible;
            }

            set
            {
                throw ExceptionBuilderBase.NotSupported("VirtualPlot does not support setting Visibility");
            }
        }
        
        /// <summary>
        /// Both adjust flags are always false, and VirtualPlotObserver forwards them unchanged.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IPlot.AdjustHorizontalScale => false;

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IPlot.AdjustVerticalScale => false;

        /// <summary>
        /// Only the first call's graphParent is used. Later calls return the cached observer and
        /// ignore their argument, so the observer stays tied to the first graph it was created for.
        /// </summary>
        internal VirtualPlotObserver GetObserver(IGraph graphParent)
        {
            if (_observer == null)
            {
                // The observer builds its scale observers in its constructor, so the scales are
                // observed against the first graph passed in.
                _observer = new VirtualPlotObserver(this, graphParent);
            }

            return _observer;
        }
    }
}
