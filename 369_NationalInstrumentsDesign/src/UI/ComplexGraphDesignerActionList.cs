using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;
using System.Drawing.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Base <see cref="System.ComponentModel.Design.DesignerActionList"/> for ComplexGraph
    /// </summary>
    /// <typeparam name="TControl">The type of control being designed.</typeparam>
    /// <typeparam name="TService">The type of designer service provider, if one is needed.</typeparam>
    internal class ComplexGraphDesignerActionList<TControl, TService> : GraphDesignerActionList<TControl, TService>
        where TControl : class, IComplexGraph
        where TService : IDesignerActionServiceProvider
    {
        #region Member Names, Display Names, Category Names, etc.

        protected const string CategoryPlot = "Plot";
        protected const string CategoryXAxis = "XAxis";
        protected const string CategoryYAxis = "YAxis";

        protected const string MemberNameWindowsComplexInteractionMode = "WindowsComplexInteractionMode";
        protected const string MemberNameWebComplexInteractionMode = "WebComplexInteractionMode";

        protected const string MemberNameXAxisCaption = "XAxisCaption";
        protected const string MemberNameYAxisCaption = "YAxisCaption";
        protected const string MemberNameAxisCaption = "Caption";
        protected const string DisplayNameAxisCaption = "Caption";

        protected const string MemberNameXAxisLabelFormat = "XAxisLabelFormat";
        protected const string MemberNameYAxisLabelFormat = "YAxisLabelFormat";
        protected const string MemberNameAxisLabelFormat = "LabelFormat";
        protected const string DisplayNameAxisLabelFormat = "Label Format";

        protected const string MemberNameXAxisRange = "XAxisRange";
        protected const string MemberNameYAxisRange = "YAxisRange";
        protected const string MemberNameAxisRange = "Range";
        protected const string DisplayNameAxisRange = "Range";

        protected const string MemberNameXAxisOriginLineVisible = "XAxisOriginLineVisible";
        protected const string MemberNameYAxisOriginLineVisible = "YAxisOriginLineVisible";
        protected const string MemberNameAxisOriginLineVisible = "OriginLineVisible";
        protected const string DisplayNameAxisOriginLineVisible = "Show Origin Line";

        protected const string MemberNameXAxisMode = "XAxisMode";
        protected const string MemberNameAxisMode = "Mode";
        protected const string DisplayNameAxisMode = "Mode";

        protected const string MemberNameXAxisInteractionMode = "XAxisInteractionMode";
        protected const string MemberNameYAxisInteractionMode = "YAxisInteractionMode";
        protected const string MemberNameAxisInteractionMode = "InteractionMode";
        protected const string DisplayNameAxisInteractionMode = "Interaction Mode";

        protected const string MemberNameComplexPlotAntiAliased = "PlotAntiAliased";
        protected const string MemberNamePlotAntiAliased = "AntiAliased";
        protected const string DisplayNamePlotAntiAliased = "Anti Aliased";

        protected const string MemberNameComplexPlotLineColor = "PlotLineColor";
        protected const string MemberNamePlotLineColor = "LineColor";
        protected const string DisplayNamePlotLineColor = "Line Color";

        protected const string MemberNameComplexPlotLineStyle = "PlotLineStyle";
        protected const string MemberNamePlotLineStyle = "LineStyle";
        protected const string DisplayNamePlotLineStyle = "Line Style";

        protected const string MemberNameComplexPlotPointColor = "PlotPointColor";
        protected const string MemberNamePlotPointColor = "PointColor";
        protected const string DisplayNamePlotPointColor = "Point Color";

        protected const string MemberNameComplexPlotPointStyle = "PlotPointStyle";
        protected const string MemberNamePlotPointStyle = "PointStyle";
        protected const string DisplayNamePlotPointStyle = "Point Style";

        protected const string MemberNameComplexPlotHistoryCapacity = "PlotHistoryCapacity";
        protected const string MemberNamePlotHistoryCapacity = "HistoryCapacity";
        protected const string DisplayNamePlotHistoryCapacity = "History Capacity";

        protected const string MemberNameComplexPlotDataStateManagement = "PlotDataStateManagement";
        protected const string MemberNamePlotDataStateManagement = "DataStateManagement";
        protected const string DisplayNamePlotDataStateManagement = "Data State Management";

        protected const string MemberNamePlots = "Plots";
        protected const string MemberNamePlotsAlias = "EditPlots";
        protected const string DisplayNamePlots = "Edit Plots ...";

        protected const string MemberNameXAxes = "XAxes";
        protected const string MemberNameXAxesAlias = "EditXAxes";
        protected const string DisplayNameXAxes = "Edit XAxes ...";

        protected const string MemberNameYAxes = "YAxes";
        protected const string MemberNameYAxesAlias = "EditYAxes";
        protected const string DisplayNameYAxes = "Edit YAxes ...";

        protected const string MemberNameCursors = "Cursors";
        protected const string MemberNameCursorsAlias = "EditCursors";
        protected const string DisplayNameCursors = "Edit Cursors ...";

        protected const string MemberNameAnnotations = "Annotations";
        protected const string MemberNameAnnotationsAlias = "EditAnnotations";
        protected const string DisplayNameAnnotations = "Edit Annotations ...";

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the ComplexGraphDesignerActionList class.
        /// </summary>
        /// <param name="target">The target control we want a designer action list for.</param>
        /// <param name="designerService">Designer Service Provider</param>
        public ComplexGraphDesignerActionList(TControl target,
            TService designerService)
            : base(target, designerService)
        {
        }

        #endregion

        #region Public members for Designer Action Items

        /// <summary>
        /// Builds the smart-tag panel in display order: graph-level items first, then one section
        /// each for the first plot, first x-axis and first y-axis, then the verbs that apply to
        /// every graph. A section is only added when its collection is non-empty, so the property
        /// wrappers below, which index element zero directly, are only shown while that element
        /// exists.
        /// </summary>
        protected override void AddActionItems()
        {
            AddPropertyItem("Caption", "Caption", CategoryGraph);

            // Desktop and web graphs use different interaction-mode enum types, so each gets its
            // own wrapper property. Both wrappers are shown as "Interaction Mode" and map to the
            // control's InteractionMode member. At most one is added, and a target that is neither
            // kind gets no interaction-mode item.
            if (Target is System.Windows.Forms.Control)
            {
                AddPropertyItem(
                    MemberNameWindowsComplexInteractionMode,
                    "Interaction Mode",
                    "InteractionMode",
                    CategoryGraph
                    );
            }
            else if (ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(
                    MemberNameWebComplexInteractionMode,
                    "Interaction Mode",
                    "InteractionMode",
                    CategoryGraph
                    );
            }

            // Every plot item in this section is bound to the first plot in the collection.
            // GetDefaultPlot uses an "as" cast, so if that element is not a ComplexPlot the items
            // receive null.
            if (HasDefaultPlot())
            {
                AddHeaderItem(CategoryPlot, CategoryPlot);

                var plot = GetDefaultPlot();

                AddPropertyItem(plot, MemberNameComplexPlotHistoryCapacity,
                DisplayNamePlotHistoryCapacity,
                MemberNamePlotHistoryCapacity,
                CategoryPlot);

                // Data state management is only offered for web targets. PlotDataStateManagement
                // has no panel entry on the desktop even though the wrapper property still exists.
                if (ControlBroker.IsWebForms(Target))
                {
                    AddPropertyItem(plot, MemberNameComplexPlotDataStateManagement,
                    DisplayNamePlotDataStateManagement,
                    MemberNamePlotDataStateManagement,
                    CategoryPlot);
                }

                AddPropertyItem(plot, MemberNameComplexPlotLineColor,
                    DisplayNamePlotLineColor,
                    MemberNamePlotLineColor,
                    CategoryPlot);

                AddPropertyItem(plot, MemberNameComplexPlotLineStyle,
                    DisplayNamePlotLineStyle,
                    MemberNamePlotLineStyle,
                    CategoryPlot);



                AddPropertyItem(plot, MemberNameComplexPlotPointColor,
                    DisplayNamePlotPointColor,
                    MemberNamePlotPointColor,
                    CategoryPlot);

                AddPropertyItem(plot, MemberNameComplexPlotPointStyle,
                    DisplayNamePlotPointStyle,
                    MemberNamePlotPointStyle,
                    CategoryPlot);

                // The "Edit Plots" verb sits inside the plot section, so it is offered only when
                // at least one plot already exists. The cursor and annotation verbs below are
                // added unconditionally.
                AddEditPlotsDesignerVerb();
            }

            if (HasDefaultXAxis())
            {
                AddHeaderItem(CategoryXAxis, CategoryXAxis);

                // Reads element zero directly; HasDefaultXAxis above guarantees it exists.
                ComplexXAxis xaxis = Target.XAxes[0];
                AddPropertyItem(xaxis, MemberNameXAxisCaption,
                    DisplayNameAxisCaption,
                    MemberNameAxisCaption,
                    CategoryXAxis);

                AddPropertyItem(xaxis, MemberNameXAxisInteractionMode,
                   DisplayNameAxisInteractionMode,
                   MemberNameAxisInteractionMode,
                    CategoryXAxis);

                // Label format is a member of the axis's MajorDivisions object, not of the axis
                // itself, so the item targets that object. The same applies to the y-axis.
                AddPropertyItem(xaxis.MajorDivisions, MemberNameXAxisLabelFormat,
                    DisplayNameAxisLabelFormat,
                    MemberNameAxisLabelFormat,
                    CategoryXAxis);

                // Mode is only exposed for the x-axis; the y-axis section has no mode item and no
                // YAxisMode wrapper.
                AddPropertyItem(xaxis, MemberNameXAxisMode,
                    DisplayNameAxisMode,
                    MemberNameAxisMode,
                    CategoryXAxis);

                AddPropertyItem(xaxis, MemberNameXAxisRange,
                    DisplayNameAxisRange,
                    MemberNameAxisRange,
                   CategoryXAxis);

                AddPropertyItem(xaxis, MemberNameXAxisOriginLineVisible,
                    DisplayNameAxisOriginLineVisible,
                    MemberNameAxisOriginLineVisible,
                    CategoryXAxis);

                AddEditXAxesDesignerVerb();
            }

            if (HasDefaultYAxis())
            {
                AddHeaderItem(CategoryYAxis, CategoryYAxis);

                ComplexYAxis yaxis = GetDefaultYAxis();
                AddPropertyItem(yaxis, MemberNameYAxisCaption,
                    DisplayNameAxisCaption,
                    MemberNameAxisCaption,
                    CategoryYAxis);

                AddPropertyItem(yaxis.MajorDivisions, MemberNameYAxisLabelFormat,
                    DisplayNameAxisLabelFormat,
                    MemberNameAxisLabelFormat,
                    CategoryYAxis);

                AddPropertyItem(yaxis, MemberNameYAxisInteractionMode,
                   DisplayNameAxisInteractionMode,
                   MemberNameAxisInteractionMode,
                    CategoryYAxis);

                AddPropertyItem(yaxis, MemberNameYAxisRange,
                    DisplayNameAxisRange,
                    MemberNameAxisRange,
                   CategoryYAxis);

                AddPropertyItem(yaxis, MemberNameYAxisOriginLineVisible,
                    DisplayNameAxisOriginLineVisible,
                    MemberNameAxisOriginLineVisible,
                    CategoryYAxis);

                AddEditYAxesDesignerVerb();
            }

            // Cursors and annotations are listed under the default category because they belong to
            // no single axis or plot.
            AddEditCursorsDesignerVerb();
            AddEditAnnotationsDesignerVerb();

            AddAutoFormatDesignerVerb();

            // The tool-strip verb only applies to desktop controls.
            if (Target is System.Windows.Forms.Control)
                AddCreateToolStripDesignerVerb();
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexGraph.InteractionMode"/> property on the underlying graph object (WinForms).
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public ComplexGraphInteractionModes WindowsComplexInteractionMode
        {
            // These read and write the graph's own InteractionMode through the base-class helpers
            // rather than the axis or plot. The wrapper's type decides which enum the panel shows
            // for editing.
            get { return GetPropertyValue<ComplexGraphInteractionModes>("InteractionMode"); }
            set { SetPropertyValue("InteractionMode", value); }
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexGraph.InteractionMode"/> property on the underlying graph object (WebForms).
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public ComplexGraphWebInteractionModes WebComplexInteractionMode
        {
            get { return GetPropertyValue<ComplexGraphWebInteractionModes>("InteractionMode"); }
            set { SetPropertyValue("InteractionMode", value); }
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexXAxis.Caption"/> property on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public string XAxisCaption
        {
            // XAxis wrappers index XAxes[0] directly. With no x-axis this throws, but the items
            // that use them are only added when one exists.
            get { return GetPropertyValue<string>(Target.XAxes[0], MemberNameAxisCaption); }
            set { SetPropertyValue(Target.XAxes[0], MemberNameAxisCaption, value); }
        }

        /// <summary>
        /// Provides access to the Label Formatting on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public FormatString XAxisLabelFormat
        {
            get { return GetPropertyValue<FormatString>(Target.XAxes[0].MajorDivisions, MemberNameAxisLabelFormat); }
            set { SetPropertyValue(Target.XAxes[0].MajorDivisions, MemberNameAxisLabelFormat, value); }
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexXAxis.Range"/> property on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public Range XAxisRange
        {
            get { return GetPropertyValue<Range>(Target.XAxes[0], MemberNameAxisRange); }
            set { SetPropertyValue(Target.XAxes[0], MemberNameAxisRange, value); }
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexXAxis.Mode"/> property on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public AxisMode XAxisMode
        {
            get { return GetPropertyValue<AxisMode>(Target.XAxes[0], MemberNameAxisMode); }
            set { SetPropertyValue(Target.XAxes[0], MemberNameAxisMode, value); }
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexXAxis.InteractionMode"/> property on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public ScaleInteractionMode XAxisInteractionMode
        {
            get { return GetPropertyValue<ScaleInteractionMode>(Target.XAxes[0], MemberNameAxisInteractionMode); }
            set { SetPropertyValue(Target.XAxes[0], MemberNameAxisInteractionMode, value); }
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexXAxis.OriginLineVisible"/> property on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public bool XAxisOriginLineVisible
        {
            get { return GetPropertyValue<bool>(Target.XAxes[0], MemberNameAxisOriginLineVisible); }
            set { SetPropertyValue(Target.XAxes[0], MemberNameAxisOriginLineVisible, value); }
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexYAxis.Caption"/> property on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public string YAxisCaption
        {
            // YAxis wrappers go through GetDefaultYAxis, which returns null when there is no
            // y-axis. What happens then depends on how the base-class helpers treat a null object.
            // The x-axis wrappers index the collection instead, so the two sides differ on an
            // empty collection.
            get { return GetPropertyValue<string>(GetDefaultYAxis(), MemberNameAxisCaption); }
            set { SetPropertyValue(GetDefaultYAxis(), MemberNameAxisCaption, value); }
        }

        /// <summary>
        /// Provides access to the Label Formatting on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public FormatString YAxisLabelFormat
        {
            get { return GetPropertyValue<FormatString>(GetDefaultYAxis().MajorDivisions, MemberNameAxisLabelFormat); }
            set { SetPropertyValue(GetDefaultYAxis().MajorDivisions, MemberNameAxisLabelFormat, value); }
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexYAxis.Range"/> property on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public Range YAxisRange
        {
            get { return GetPropertyValue<Range>(GetDefaultYAxis(), MemberNameAxisRange); }
            set { SetPropertyValue(GetDefaultYAxis(), MemberNameAxisRange, value); }
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexYAxis.InteractionMode"/> property on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public ScaleInteractionMode YAxisInteractionMode
        {
            get { return GetPropertyValue<ScaleInteractionMode>(GetDefaultYAxis(), MemberNameAxisInteractionMode); }
            set { SetPropertyValue(GetDefaultYAxis(), MemberNameAxisInteractionMode, value); }
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexYAxis.OriginLineVisible"/> property on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public bool YAxisOriginLineVisible
        {
            get { return GetPropertyValue<bool>(GetDefaultYAxis(), MemberNameAxisOriginLineVisible); }
            set { SetPropertyValue(GetDefaultYAxis(), MemberNameAxisOriginLineVisible, value); }
        }

        /// <summary>
        /// Whether or not there is a default Plot.
        /// </summary>
        private bool HasDefaultPlot()
        {
            // A plot counts as present whenever the collection is non-empty, even if its first
            // element is not a ComplexPlot.
            return Target.GetPlotCollection().Count > 0;
        }

        /// <summary>
        /// Gets the default Plot, or null if none exists.
        /// </summary>
        private ComplexPlot GetDefaultPlot()
        {
            // Checks the count before indexing so that an empty collection yields null instead of
            // an index exception.
            return HasDefaultPlot() ? Target.GetPlotCollection()[0] as ComplexPlot : null;
        }

        /// <summary>
        /// Whether or not there is a default XAxis.
        /// </summary>
        private bool HasDefaultXAxis()
        {
            return Target.XAxes.Count > 0;
        }

        /// <summary>
        /// Gets the default XAxis, or null if none exists.
        /// </summary>
        private ComplexXAxis GetDefaultXAxis()
        {
            return HasDefaultXAxis() ? Target.XAxes[0] : null;
        }

        /// <summary>
        /// Whether or not there is a default YAxis.
        /// </summary>
        private bool HasDefaultYAxis()
        {
            return Target.YAxes.Count > 0;
        }

        /// <summary>
        /// Gets the default YAxis, or null if none exists.
        /// </summary>
        private ComplexYAxis GetDefaultYAxis()
        {
            return HasDefaultYAxis() ? Target.YAxes[0] : null;
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexPlot.AntiAliased"/> property on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        public bool PlotAntiAliased
        {
            // PlotAntiAliased has member-name constants but is never added as a panel item. It
            // stays reachable only as a public property of this list.
            get { return GetPropertyValue<bool>(GetDefaultPlot(), MemberNamePlotAntiAliased); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotAntiAliased, value); }
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexPlot.LineColor"/> property on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color PlotLineColor
        {
            // RefreshProperties.Repaint makes the panel redraw after a change, so the colour
            // swatch shows the new value at once.
            get { return GetPropertyValue<Color>(GetDefaultPlot(), MemberNamePlotLineColor); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotLineColor, value); }
        }

        /// <summary>
        /// Gets or sets the method for creating a line segment.
        /// </summary>
        [Editor(typeof(PlotLineStyleEditor), typeof(UITypeEditor))]
        public LineStyle PlotLineStyle
        {
            get { return GetPropertyValue<LineStyle>(GetDefaultPlot(), MemberNamePlotLineStyle); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotLineStyle, value); }
        }

        /// <summary>
        /// Provides access to the <see cref="ComplexPlot.PointColor"/> property on the underlying graph object.
        /// </summary>
        /// <remarks>
        /// <para>This member is not intended to be called from your own code.</para>
        /// </remarks>
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color PlotPointColor
        {
            get { return GetPropertyValue<Color>(GetDefaultPlot(), MemberNamePlotPointColor); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotPointColor, value); }
        }

        /// <summary>
        /// Gets or sets the method for creating a data point.
        /// </summary>
        [Editor(typeof(PlotPointStyleEditor), typeof(UITypeEditor))]
        public PointStyle PlotPointStyle
        {
            get { return GetPropertyValue<PointStyle>(GetDefaultPlot(), MemberNamePlotPointStyle); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotPointStyle, value); }
        }

        /// <summary>
        /// Gets or sets the capacity of the plot history, or the number of data points that the graph retains for the plot.
        /// </summary>
        public int PlotHistoryCapacity
        {
            get { return GetPropertyValue<int>(GetDefaultPlot(), MemberNamePlotHistoryCapacity); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotHistoryCapacity, value); }
        }

        /// <summary>
        /// Gets/sets wether to buffer data on the server or client
        /// </summary>
        public ComplexDoubleDataStateManagement PlotDataStateManagement
        {
            get { return GetPropertyValue<ComplexDoubleDataStateManagement>(GetDefaultPlot(), MemberNamePlotDataStateManagement); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotDataStateManagement, value); }
        }

        /// <summary>
        /// Adds a DesignerActionMethodItem for the EditPlots member.
        /// </summary>
        public void AddEditPlotsDesignerVerb()
        {
            // The method item uses the alias "EditPlots", which must match the name of the
            // EditPlots method, because designer method items invoke their method by name. The
            // description is taken from the control's "Plots" property.
            AddMethodItem(MemberNamePlotsAlias, DisplayNamePlots, CategoryPlot, GetPropertyDescription(MemberNamePlots), false);
        }

        /// <summary>Opens the PlotCollection editor.</summary>
        /// <remarks>
        /// <para>This member is a designer verb and is not intended to be called from your own code.</para>
        /// </remarks>
        public void EditPlots()
        {
            // Clears the panel's items before the modal editor opens. The editor can add or remove
            // plots, and a stale item would still point at the old first plot, so the list is
            // rebuilt afterwards. The other Edit verbs follow the same order.
            Items.Clear();
            DesignUtility.LaunchEditor((IComponent)Target, MemberNamePlots);
        }

        /// <summary>
        /// Adds a DesignerActionMethodItem for the EditXAxes member.
        /// </summary>
        public void AddEditXAxesDesignerVerb()
        {
            // The alias must match the EditXAxes method name; the description comes from the XAxes
            // property.
            AddMethodItem(MemberNameXAxesAlias, DisplayNameXAxes, CategoryXAxis, GetPropertyDescription(MemberNameXAxes), false);
        }

        /// <summary>
        /// Adds a DesignerActionMethodItem for the EditYAxes member.
        /// </summary>
        public void AddEditYAxesDesignerVerb()
        {
            AddMethodItem(MemberNameYAxesAlias, DisplayNameYAxes, CategoryYAxis, GetPropertyDescription(MemberNameYAxes), false);
        }

        /// <summary>
        /// Adds a DesignerActionMethodItem for the EditCursors member.
        /// </summary>
        public void AddEditCursorsDesignerVerb()
        {
            // Also shown for graphs that have no axes or plots.
            AddMethodItem(MemberNameCursorsAlias, DisplayNameCursors, CategoryDefault, GetPropertyDescription(MemberNameCursors), false);
        }

        /// <summary>
        /// Adds a DesignerActionMethodItem for the EditAnnotations member.
        /// </summary>
        public void AddEditAnnotationsDesignerVerb()
        {
            AddMethodItem(MemberNameAnnotationsAlias, DisplayNameAnnotations, CategoryDefault, GetPropertyDescription(MemberNameAnnotations), false);
        }

        /// <summary>Opens the XAxes editor.</summary>
        /// <remarks>
        /// <para>This member is a designer verb and is not intended to be called from your own code.</para>
        /// </remarks>
        public void EditXAxes()
        {
            Items.Clear();
            DesignUtility.LaunchEditor((IComponent)Target, MemberNameXAxes);
        }

        /// <summary>Opens the YAxes editor.</summary>
        /// <remarks>
        /// <para>This member is a designer verb and is not intended to be called from your own code.</para>
        /// </remarks>
        public void EditYAxes()
        {
            Items.Clear();
            DesignUtility.LaunchEditor((IComponent)Target, MemberNameYAxes);
        }

        /// <summary>Opens the Cursors editor.</summary>
        /// <remarks>
        /// <para>This member is a designer verb and is not intended to be called from your own code.</para>
        /// </remarks>
        public void EditCursors()
        {
            Items.Clear();
            DesignUtility.LaunchEditor((IComponent)Target, MemberNameCursors);
        }

        /// <summary>Opens the Annotations editor.</summary>
        /// <remarks>
        /// <para>This member is a designer verb and is not intended to be called from your own code.</para>
        /// </remarks>
        public void EditAnnotations()
        {
            Items.Clear();
            DesignUtility.LaunchEditor((IComponent)Target, MemberNameAnnotations);
        }

        /// <summary>
        /// Adds the default plot and both default axes to the base context, so designer services
        /// that work on this context also see those sub-objects. Entries are null when the matching
        /// collection is empty, and the array keeps a fixed order: base context first, then plot,
        /// x-axis, y-axis.
        /// </summary>
        public override object[] Context  
        {
            get {
                List<object> returnObjects = new List<object>(base.Context);
                // The null entries are kept rather than filtered out, so each object's position
                // depends only on how many items the base context holds.
                returnObjects.AddRange(new List<object> { GetDefaultPlot(), GetDefaultXAxis(), GetDefaultYAxis() });
                return returnObjects.ToArray(); 
            }
        }

        #endregion
    }
}
