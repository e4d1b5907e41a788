using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Data bindable plot that switches between an analog plot and a digital plot based on
    /// the type of data being bound to this plot.
    /// </summary>
    public sealed class MixedPlot : FrameworkContentElement, IProxy<IPlot>, IRenderablePlot, ISupportMetadata, IGraphChild
    {
        private static readonly PlotRenderer _fallbackRenderer;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static MixedPlot()
        {
            // Frozen so one renderer instance can be shared by all MixedPlot instances during data
            // tests.
            _fallbackRenderer = new LinePlotRenderer().SafeFreeze();
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MixedPlot), new FrameworkPropertyMetadata(typeof(MixedPlot)));
        }


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MixedPlot"/> Class.
        /// </summary>
        public MixedPlot()
            : this(null, null, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MixedPlot"/> Class.
        /// </summary>
        /// <param name="analogPlot">
        /// The <see cref="NationalInstruments.Controls.Plot"/> to use when the data is analog.
        /// </param>
        public MixedPlot(Plot analogPlot)
            : this(analogPlot, null, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MixedPlot"/> Class.
        /// </summary>
        /// <param name="digitalPlot">
        /// The <see cref="NationalInstruments.Controls.DigitalPlot"/> to use when the data is digital.
        /// </param>
        public MixedPlot(DigitalPlot digitalPlot)
            : this(null, digitalPlot, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MixedPlot"/> Class.
        /// </summary>
        /// <param name="analogPlot">
        /// The <see cref="NationalInstruments.Controls.Plot"/> to use when the data is analog.
        /// </param>
        /// <param name="digitalPlot">
        /// The <see cref="NationalInstruments.Controls.DigitalPlot"/> to use when the data is digital.
        /// </param>
        public MixedPlot(Plot analogPlot, DigitalPlot digitalPlot)
            : this(analogPlot, digitalPlot, digitalPlot != null)
        {
        }

        /// <summary>
        /// inferredDigital chooses which kind EnsureActualPlot prefers. The one-plot constructors
        /// pass the kind of the given plot, and the default constructor ends up with a new analog
        /// Plot.
        /// </summary>
        private MixedPlot(Plot analogPlot, DigitalPlot digitalPlot, bool inferredDigital)
        {
            if (analogPlot != null)
            {
                AnalogPlot = analogPlot;
            }
            if (digitalPlot != null)
            {
                DigitalPlot = digitalPlot;
            }

            EnsureActualPlot(inferredDigital);
        }
        #endregion

        /// <summary>
        /// Provides a text representation of this instance.
        /// </summary>
        /// <returns>
        /// A text string that contains the type name and index of this instance if this instance has
        /// not been added to a graph. If this instance has been added to a graph, the String also
        /// contains the title of the <see cref="NationalInstruments.Controls.Primitives.PlotBase.Label"/>.
        /// </returns>
        public override string ToString()
        {
            object label = ActualPlot.Label;
            // Index is shown only when the actual plot has no label.
            string format = label == null ?
                "{0}: Index={1}" : "{0}: Label={2}";

            return format.FormatWithCurrentCulture(GetType().GetDisplayName(), Index, label);
        }

        #region Logical Children
        /// <summary>
        /// Gets an enumerator to the logical children of this element.
        /// </summary>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                // Both assigned plots are logical children even when only one is in use, so each
                // keeps inheriting from this element.
                IEnumerable<IPlot> children = new IPlot[]
                {
                    AnalogPlot,
                    DigitalPlot
                }.WhereNotNull();

                return new MultiEnumerator(new IEnumerator[]
                {
                    base.LogicalChildren,
                    children.GetEnumerator(),
                });
            }
        }
        #endregion  // Logical Children

        #region IPlot and IRenderablePlot Properties
        object IPlot.Label
        {
            get { return ActualPlot.Label; }
            set { ActualPlot.Label = value; }
        }

        DataTemplate IPlot.LabelTemplate
        {
            get { return ActualPlot.LabelTemplate; }
            set { ActualPlot.LabelTemplate = value; }
        }

        Visibility IPlot.Visibility
        {
            get { return ActualPlot.Visibility; }
            set { ActualPlot.Visibility = value; }
        }

        bool IPlot.AdjustHorizontalScale { get { return RenderableActualPlot.AdjustHorizontalScale; } }

        bool IPlot.AdjustVerticalScale { get { return RenderableActualPlot.AdjustVerticalScale; } }

        int IRenderablePlot.ZIndex
        {
            get { return RenderableActualPlot.ZIndex; }
            set { RenderableActualPlot.ZIndex = value; }
        }

        PlotRenderer IRenderablePlot.ActualRenderer
        {
            get { return RenderableActualPlot.ActualRenderer; }
        }

        PlotRenderer IRenderablePlot.Renderer
        {
            get { return RenderableActualPlot.Renderer; }
            set { RenderableActualPlot.Renderer = value; }
        }
        #endregion

        #region IGraphChild and IRenderablePlot Methods/Properties
        /// <summary>
        /// Gets the <see cref="NationalInstruments.Controls.Primitives.IGraphChild"/> which defines
        /// the graph related features of this child.
        /// </summary>
        private IGraphChild ChildPlot
        {
            get { return ActualPlot.AssertType<IGraphChild>(); }
        }

        /// <summary>
        /// Gets the graph parent.
        /// </summary>
        /// <value>The graph parent.</value>
        public MixedGraph GraphParent
        {
            get;
            private set;
        }
        
        IRenderableGraph IRenderablePlot.GraphParent
        {
            get { return GraphParent; }
        }

        /// <summary>
        /// The parent must be a MixedGraph and no parent may already be registered. The parent is
        /// stored before the call is passed on to the actual plot.
        /// </summary>
        void IGraphChild.RegisterParent(IGraph parent)
        {
            MixedGraph mixed = parent.GuardParam("parent").NotNull().Is<MixedGraph>().Value;
            GraphParent.GuardValue("parent").ParentNotRegistered("Child");

            GraphParent = mixed;
            ChildPlot.RegisterParent(parent);
        }

        void IGraphChild.Initialize(int index)
        {
            // Initialize is valid only after RegisterParent. VerifyIndex may adjust the index,
            // which must end up non-negative.
            GraphParent.GuardValue("this").ParentIsRegistered("Child");

            GraphParent.AllPlots.VerifyIndex(this, ref index);
            index.GuardValue("Index").NonNegative();

            Index = index;
            ChildPlot.Initialize(index);
        }

        void IGraphChild.UnregisterParent(IGraph parent)
        {
            parent.GuardParam("parent").NotNull();
            GraphParent.GuardValue("parent").SameParentRegistered(parent as MixedGraph, "Child");

            GraphParent = null;
            ChildPlot.UnregisterParent(parent);
        }

        void IGraphChild.Uninitialize()
        {
            // Uninitialize is valid only after UnregisterParent has cleared the parent, and it
            // resets Index to -1.
            GraphParent.GuardValue("this").ParentNotRegistered("Child");
            Index = -1;
            ChildPlot.Uninitialize();
        }
        #endregion

        #region IProxy<IPlot> Implementation
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IProxy<IPlot>.CanUpdate { get { return false; } }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        IPlot IProxy<IPlot>.Value
        {
            // During a data check this reports the candidate plot, so code asking the proxy sees
            // the plot being tested instead of the current one.
            get { return _dataTypeCheckPlot.Value ?? ActualPlot; }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IProxy<IPlot>.Update(IPlot value)
        {
            // The proxied plot is chosen only from the data, so it cannot be replaced from
            // outside, and CanUpdate is always false.
            throw ExceptionBuilderBase.NotSupported();
        }
        #endregion

        private readonly ScopedVariable<PlotBase> _dataTypeCheckPlot
            = new ScopedVariable<PlotBase>("Checking current data type for match with analog or digital plot.");

        private Type _currentDataType;

        private bool _digitalAssignedLast;

        internal IRenderablePlot RenderableActualPlot
        {
            get { return ActualPlot.AssertType<IRenderablePlot>(); }
        }

        #region Infer Plot From Data Implementation

        private enum PlotRequirement
        {
            LastAssigned,
            Assigned,
            Any,
        }

        /// <summary>
        /// Tests whether the default pipeline can handle the data with the given plot. On success
        /// that plot becomes ActualPlot, and a temporary plot is also stored in AnalogPlot or
        /// DigitalPlot. Returns false without testing when the requirement is not met.
        /// </summary>
        private bool TestDataForPlot<TPlot>(
            TPlot plot,
            object data,
            DefaultPipelineDataProcessor dataProcessor,
            PlotRequirement requirement) where TPlot : PlotBase, IRenderablePlot, new()
        {
            bool complete = plot != null;

            // If we require one operation of plot, even if we don't need one, we'll return
            // false if we don't have either.  
            switch (requirement)
            {
                case PlotRequirement.LastAssigned:
                    // LastAssigned passes only when the plot exists and its kind is the one most
                    // recently assigned through AnalogPlot or DigitalPlot.
                    if (!complete || (plot is DigitalPlot) != _digitalAssignedLast)
                    {
                        return false;
                    }
                    break;
                case PlotRequirement.Assigned:
                    if (!complete)
                    {
                        return false;
                    }
                    break;
            }

            // If we don't have a plot, create one temporarily.  Prefer the current actual plot.
            if (!complete)
            {
                // A missing plot is stood in for by ActualPlot when that is already of this type,
                // so the current plot is reused instead of making a new one.
                plot = ActualPlot as TPlot ?? new TPlot();
            }

            // A plot may have no renderer yet, and the shared frozen line renderer lets the
            // pipeline test still run.
            PlotRenderer renderer = plot.ActualRenderer ?? _fallbackRenderer;

            // While set, this marks that a data check is running. IProxy.Value then returns the
            // candidate plot, and OnChildPlotChanged and EnsureActualPlot do not treat the
            // SetValue below as a user assignment.
            using (var d = _dataTypeCheckPlot.SetValue(plot))
            {
                if (DefaultPipelineBuilder.TestData(GraphParent, Index, data, dataProcessor, renderer))
                {
                    if (!complete)
                    {
                        DependencyProperty property = plot is DigitalPlot ? DigitalPlotProperty : AnalogPlotProperty;
                        // Storing the temporary plot raises OnChildPlotChanged, which makes it a
                        // logical child and sets its PlotParent.
                        SetValue(property, plot);
                    }

                    ActualPlot = plot;
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Runs only when the runtime type of the data differs from the one last matched. Null data
        /// and custom data processors leave the current plot unchanged, and a change of ActualPlot
        /// clears the cached type so the next data is tested again.
        /// </summary>
        internal void InferActualPlotFromData(
            object data,
            DataProcessorBase dataProcessorBase)
        {
            // Don't do any inferrence with custom data processor.
            if (data == null || !(dataProcessorBase is DefaultPipelineDataProcessor))
            {
                return;
            }

            Type dataType = data.GetType();

            // If we're changing data types, we always want to try all combinations.
            bool typeChanged = _currentDataType != dataType;
            if (!typeChanged)
            {
                return;
            }

            Plot analog = AnalogPlot;
            DigitalPlot digital = DigitalPlot;

            // Order of preference
            // 1. Assigned either analog or digital last.
            // 2. Assigned analog or digital plot.
            // 3. A temporary analog or digital plot.

            DefaultPipelineDataProcessor dataProcessor = (DefaultPipelineDataProcessor)dataProcessorBase;
            // The chain stops at the first plot that accepts the data, so order sets preference:
            // the plot assigned last, then any assigned plot, then a temporary one. If nothing
            // matches, ActualPlot stays as it was, but the type is still cached, so the same type
            // is not tested again.
            bool foundMatch =
                TestDataForPlot(analog, data, dataProcessor, PlotRequirement.LastAssigned) ||
                TestDataForPlot(digital, data, dataProcessor, PlotRequirement.LastAssigned) ||
                TestDataForPlot(analog, data, dataProcessor, PlotRequirement.Assigned) ||
                TestDataForPlot(digital, data, dataProcessor, PlotRequirement.Assigned) ||
                TestDataForPlot(analog, data, dataProcessor, PlotRequirement.Any) ||
                TestDataForPlot(digital, data, dataProcessor, PlotRequirement.Any);

            _currentDataType = dataType;
        }

        /// <summary>
        /// Picks ActualPlot from the assigned plots, preferring digital when inferredDigital is set
        /// and otherwise analog. If neither exists, it creates one of the preferred kind and stores
        /// it in the matching property. It does nothing during a data type check, so
        /// TestDataForPlot decides.
        /// </summary>
        private void EnsureActualPlot(bool inferredDigital)
        {
            if (_dataTypeCheckPlot.IsSet)
            {
                return;
            }

            PlotBase analog = AnalogPlot;
            PlotBase digital = DigitalPlot;
            // When the preferred kind is missing, the other assigned plot is used rather than
            // creating a new one.
            PlotBase actual = inferredDigital ? digital ?? analog : analog ?? digital;

            DependencyProperty property = null;
            if (actual == null)
            {
                if (inferredDigital)
                {
                    property = DigitalPlotProperty;
                    actual = new DigitalPlot();
                }
                else
                {
                    property = AnalogPlotProperty;
                    actual = new Plot();
                }
            }

            // Set ActualPlot before storing the new child, so the re-entrant OnChildPlotChanged
            // sees it non-null and its EnsureActualPlot call finds the stored plot.
            ActualPlot = actual;
            if (property != null)
            {
                SetValue(property, actual);
            }
        }
        #endregion

        #region Child Plots
        /// <summary>
        /// Identifies the <see cref="NationalInstruments.Controls.MixedPlot.AnalogPlot"/>.
        /// </summary>
        public static readonly DependencyProperty AnalogPlotProperty =
             DependencyProperty.Register(
             "AnalogPlot",
             typeof(Plot),
             typeof(MixedPlot),
             new PropertyMetadata(null, OnChildPlotChanged));


        /// <summary>
        /// Gets or sets the plot to be used for analog data types.
        /// </summary>
        public Plot AnalogPlot
        {
            get { return (Plot)GetValue(AnalogPlotProperty); }
            set { SetValue(AnalogPlotProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="NationalInstruments.Controls.MixedPlot.DigitalPlot"/>.
        /// </summary>
        public static readonly DependencyProperty DigitalPlotProperty =
            DependencyProperty.Register(
            "DigitalPlot",
            typeof(DigitalPlot),
            typeof(MixedPlot),
            new PropertyMetadata(null, OnChildPlotChanged));


        /// <summary>
        /// Gets or sets the plot to be used for digital data types.
        /// </summary>
        public DigitalPlot DigitalPlot
        {
            get { return (DigitalPlot)GetValue(DigitalPlotProperty); }
            set { SetValue(DigitalPlotProperty, value); }
        }

        /// <summary>
        /// Keeps logical children and the PlotParent attached property in step with the AnalogPlot
        /// and DigitalPlot values, then picks ActualPlot again.
        /// </summary>
        private static void OnChildPlotChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MixedPlot plot = d.AssertType<MixedPlot>();
            PlotBase oldChild = e.OldValue.AssertTypeOrNull<PlotBase>();
            PlotBase newChild = e.NewValue.AssertTypeOrNull<PlotBase>();

            bool digitalAssigned = e.Property == MixedPlot.DigitalPlotProperty;

            // A user assignment counts as the last assigned kind. Assignments made during a data
            // check do not, so a temporary plot does not change the preference.
            if (!plot._dataTypeCheckPlot.IsSet)
            {
                // If we set analog or digital we'll pretend it was the last assigned to avoid
                // recalculating.
                plot._digitalAssignedLast = digitalAssigned;
            }

            if (oldChild != null)
            {
                plot.RemoveLogicalChild(oldChild);
                oldChild.ClearValue(PlotParentPropertyKey);
            }

            bool newPlotSet = newChild != null;
            if (newPlotSet)
            {
                SetPlotParent(newChild, plot);
                plot.AddLogicalChild(newChild);
            }

            if (plot.ActualPlot != null)
            {
                // Prefer digital when a digital plot was just set, or when an analog plot was just
                // cleared. Example: AnalogPlot set to null gives false == false, so digital is
                // preferred. The check is skipped while ActualPlot is still null during
                // construction, where the constructor calls EnsureActualPlot itself.
                bool sameType = digitalAssigned == newPlotSet;
                plot.EnsureActualPlot(sameType);
            }
        }
        #endregion

        #region Actual Plot
        /// <summary>
        /// Identifies the <see cref="NationalInstruments.Controls.MixedPlot.ActualPlot"/>.
        /// </summary>
        private static readonly DependencyPropertyKey ActualPlotPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "ActualPlot",
            typeof(PlotBase),
            typeof(MixedPlot),
            new PropertyMetadata(null, OnActualPlotChanged));

        /// <summary>
        /// Identifies the <see cref="NationalInstruments.Controls.MixedPlot.ActualPlot"/>.
        /// </summary>
        public static readonly DependencyProperty ActualPlotProperty = ActualPlotPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the plot that was selected based on the type of the data.  One of the
        /// following.
        /// <list type="bullet">
        /// <description>
        /// <item><description><see cref="NationalInstruments.Controls.MixedPlot.AnalogPlot"/></description></item>
        /// <item><description><see cref="NationalInstruments.Controls.MixedPlot.DigitalPlot"/></description></item>
        /// </description>
        /// </list>
        /// </summary>
        public PlotBase ActualPlot
        {
            get { return (PlotBase)GetValue(ActualPlotProperty); }
            private set { SetValue(ActualPlotPropertyKey, value); }
        }

        /// <summary>
        /// Moves graph registration from the old actual plot to the new one while this plot is in a
        /// graph, so only the plot in use is registered, and it shares this plot's Index.
        /// </summary>
        private static void OnActualPlotChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MixedPlot plot = d.AssertType<MixedPlot>();
            IGraphChild oldChild = e.OldValue.AssertTypeOrNull<IGraphChild>();
            IGraphChild newChild = e.NewValue.AssertTypeOrNull<IGraphChild>();

            MixedGraph parent = plot.GraphParent;
            if (parent != null)
            {
                if (oldChild != null)
                {
                    oldChild.UnregisterParent(parent);
                    oldChild.Uninitialize();
                }
                if (newChild != null)
                {
                    newChild.RegisterParent(parent);
                    newChild.Initialize(plot.Index);
                }
            }

            // The new plot has not been tested against the current data, so the next
            // InferActualPlotFromData call tests again even for the same data type.
            plot._currentDataType = null;
        }
        #endregion

        #region Index
        private static readonly DependencyPropertyKey IndexPropertyKey =
            DependencyProperty.RegisterReadOnly(
            "Index",
            typeof(int),
            typeof(MixedPlot),
            new PropertyMetadata(-1));

        /// <summary>
        /// Identifies the <see cref="NationalInstruments.Controls.MixedPlot.Index"/>.
        /// </summary>
        public static readonly DependencyProperty IndexProperty = IndexPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the index of the <see cref="NationalInstruments.Controls.MixedPlot"/> into the plot
        /// collection.
        /// </summary>
        /// <remarks>This is only valid when this plot has been added to a graph.</remarks>
        public int Index
        {
            get { return (int)GetValue(IndexProperty); }
            private set { SetValue(IndexPropertyKey, value); }
        }
        #endregion

        #region PlotParent Attached DP
        private static readonly DependencyPropertyKey PlotParentPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("PlotParent",
            typeof(MixedPlot),
            typeof(MixedPlot),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="NationalInstruments.Controls.MixedPlot.PlotParent"/>.
        /// </summary>
        public static readonly DependencyProperty PlotParentProperty = PlotParentPropertyKey.DependencyProperty;

        /// <summary>
        /// Returns the value of <see cref="NationalInstruments.Controls.MixedPlot.PlotParentProperty"/>.
        /// </summary>
        /// <param name="element">
        /// The element to retrieve the value of <see cref="NationalInstruments.Controls.MixedPlot.PlotParentProperty"/> from.
        /// </param>
        /// <returns>
        /// The <see cref="NationalInstruments.Controls.MixedPlot"/> owner of the
        /// <see cref="NationalInstruments.Controls.Primitives.PlotBase"/> which
        /// <paramref name="element"/> belongs to.
        /// </returns>
        public static MixedPlot GetPlotParent(PlotBase element)
        {
            element.GuardParam("element").NotNull();
            return (MixedPlot)element.GetValue(MixedPlot.PlotParentProperty);
        }

        private static void SetPlotParent(PlotBase element, MixedPlot value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(PlotParentPropertyKey, value);
        }
        #endregion

        #region ISupportMetadata Implementation

        /// <summary>
        /// Metadata goes to whichever plot is in use, so it follows a switch between analog and
        /// digital.
        /// </summary>
        private ISupportMetadata MetadataPlot
        {
            get { return ActualPlot; }
        }

        void ISupportMetadata.UpdateMetadata(
            ExtendedPropertyDictionary metadata)
        {
            MetadataPlot.UpdateMetadata(metadata);
        }

        void ISupportMetadata.OnMetadataChanged(
            ExtendedPropertyDictionary metadata)
        {
            MetadataPlot.OnMetadataChanged(metadata);
        }
        #endregion ISupportMetadata Implementation
    }
}
