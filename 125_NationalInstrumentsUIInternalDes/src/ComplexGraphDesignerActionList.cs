using System;
using System.Collections.Generic;
using NationalInstruments.UI;
using System.ComponentModel.Design;
using NationalInstruments.Internal.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using NationalInstruments.Internal;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Provides the smart tag UI and actions for <see cref="IComplexGraph"/>-based controls.
    /// </summary>
    /// <typeparam name="TControl">The type of the target control.</typeparam>
    /// <typeparam name="TService">A type providing <see cref="IDesignerActionServiceProvider"/> services.</typeparam>
    internal class ComplexGraphDesignerActionList<TControl, TService> : GraphDesignerActionList<TControl, TService>
         where TControl : class, IComplexGraph
         where TService : IDesignerActionServiceProvider
    {
        #region Constants

        // Category constants
        protected const String CategoryPlot = "Plot";
        protected const String CategoryXAxis = "XAxis";
        protected const String CategoryYAxis = "YAxis";

        // Property name prefixes to facilitate moving properties around.
        protected const String XAxisMemberNamePrefix = "XAxis";
        protected const String YAxisMemberNamePrefix = "YAxis";
        protected const String PlotMemberNamePrefix = "Plot";

        // Member names of the interaction mode properties
        protected const String MemberNameWebComplexInteractionMode = "WebComplexInteractionMode";
        protected const String MemberNameWindowsComplexInteractionMode = "WindowsComplexInteractionMode";

        // common to axis
        protected const String MemberNameAxisCaption = "Caption";
        protected const String DisplayNameAxisCaption = "Caption";
        protected const String MemberNameAxisLabelFormat = "LabelFormat";
        protected const String DisplayNameAxisLabelFormat = "Label Format";
        protected const String MemberNameAxisRange = "Range";
        protected const String DisplayNameAxisRange = "Range";
        protected const String MemberNameAxisOriginLineVisible = "OriginLineVisible";
        protected const String DisplayNameAxisOriginLineVisible = "Show Origin Line";
        protected const String MemberNameAxisMode = "Mode";
        protected const String DisplayNameAxisMode = "Mode";
        protected const String MemberNameAxisInteractionMode = "InteractionMode";
        protected const String DisplayNameAxisInteractionMode = "Interaction Mode";

        // Plot
        protected const String MemberNamePlotAntiAliased = "AntiAliased";
        protected const String DisplayNamePlotAntiAliased = "Anti Aliased";
        protected const String MemberNamePlotLineColor = "LineColor";
        protected const String DisplayNamePlotLineColor = "Line Color";
        protected const String MemberNamePlotLineStyle = "LineStyle";
        protected const String DisplayNamePlotLineStyle = "Line Style";
        protected const String MemberNamePlotPointColor = "PointColor";
        protected const String DisplayNamePlotPointColor = "Point Color";
        protected const String MemberNamePlotPointStyle = "PointStyle";
        protected const String DisplayNamePlotPointStyle = "Point Style";
        protected const String MemberNamePlotHistoryCapacity = "HistoryCapacity";
        protected const String DisplayNamePlotHistoryCapacity = "History Capacity";
        protected const String MemberNamePlotDataStateManagement = "DataStateManagement";
        protected const String DisplayNamePlotDataStateManagement = "Data State Management";

        // Plots
        protected const String MemberNamePlots = "Plots";
        protected const String MemberNameEditPlots = "EditPlots";
        protected const String DisplayNameEditPlots = "Edit Plots ...";

        // X Axes
        protected const String MemberNameXAxes = "XAxes";
        protected const String MemberNameEditXAxes = "EditXAxes";
        protected const String DisplayNameEditXAxes = "Edit XAxes ...";

        // Y Axes
        protected const String MemberNameYAxes = "YAxes";
        protected const String MemberNameEditYAxes = "EditYAxes";
        protected const String DisplayNameEditYAxes = "Edit YAxes ...";

        // Cursors
        protected const String MemberNameCursors = "Cursors";
        protected const String MemberNameEditCursors = "EditCursors";
        protected const String DisplayNameEditCursors = "Edit Cursors ...";

        // Annotations
        protected const String MemberNameAnnotations = "Annotations";
        protected const String MemberNameEditAnnotations = "EditAnnotations";
        protected const String DisplayNameEditAnnotations = "Edit Annotations ...";
        
        #endregion
        
        #region Construction
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexGraphDesignerActionList{TControl,TService}"/> class.
        /// </summary>
        /// <param name="target">The target control.</param>
        /// <param name="designerService">The designer service.</param>
        public ComplexGraphDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        #endregion

        #region Base Action List Members

        /// <summary>
        /// Adds the action items to the list
        /// </summary>
        protected override void AddActionItems()
        {
            // Uses the graph-level Caption, which is separate from the per-axis captions added
            // under the X and Y axis headers.
            AddPropertyItem(MemberNameAxisCaption, DisplayNameAxisCaption, CategoryGraph);

            // Exactly one interaction mode item is shown. The Windows and Web enum types differ,
            // so each host needs its own wrapper property, and both map to the same
            // InteractionMode member.
            if (Target is System.Windows.Forms.Control)
            {
                AddPropertyItem(MemberNameWindowsComplexInteractionMode, DisplayNameAxisInteractionMode, MemberNameAxisInteractionMode, CategoryGraph);
            }
            else if (ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(MemberNameWebComplexInteractionMode, DisplayNameAxisInteractionMode, MemberNameAxisInteractionMode, CategoryGraph);
            }

            // Each header and its items are added only when the first plot or axis exists, because
            // the wrapper properties below index element 0 without checking.
            if (HasDefaultPlot())
            {
                // Plot
                AddHeaderItem(CategoryPlot, CategoryPlot);
                ComplexPlot plot = GetDefaultPlot();

                // The action list property names are built from the prefixes plus the member
                // names, for example "Plot" + "HistoryCapacity" gives "PlotHistoryCapacity".
                // Renaming a wrapper property breaks that link.
                AddPropertyItem(plot, "PlotHistoryCapacity", DisplayNamePlotHistoryCapacity, MemberNamePlotHistoryCapacity, CategoryPlot);

                if (ControlBroker.IsWebForms(Target))
                {
                    // Data state management applies only to the Web Forms graph, so this item is
                    // not shown on Windows Forms.
                    AddPropertyItem(plot, "PlotDataStateManagement", DisplayNamePlotDataStateManagement, MemberNamePlotDataStateManagement, CategoryPlot);
                }

                AddPropertyItem(plot, "PlotLineColor", DisplayNamePlotLineColor, MemberNamePlotLineColor, CategoryPlot);
                AddPropertyItem(plot, "PlotLineStyle", DisplayNamePlotLineStyle, MemberNamePlotLineStyle, CategoryPlot);
                AddPropertyItem(plot, "PlotPointColor", DisplayNamePlotPointColor, MemberNamePlotPointColor, CategoryPlot);
                AddPropertyItem(plot, "PlotPointStyle", DisplayNamePlotPointStyle, MemberNamePlotPointStyle, CategoryPlot);

                AddEditPlotsDesignerVerb();
            }

            if (HasDefaultXAxis())
            {
                AddHeaderItem(CategoryXAxis, CategoryXAxis);
                ComplexXAxis xAxis = ((IComplexGraph)Target).XAxes[0];
                AddPropertyItem(xAxis, "XAxisCaption", DisplayNameAxisCaption, MemberNameAxisCaption, CategoryXAxis);
                AddPropertyItem(xAxis, "XAxisInteractionMode", DisplayNameAxisInteractionMode, MemberNameAxisInteractionMode, CategoryXAxis);
                // Label format belongs to MajorDivisions, not the axis itself, so that object is
                // the property source.
                AddPropertyItem(xAxis.MajorDivisions, "XAxisLabelFormat", DisplayNameAxisLabelFormat, MemberNameAxisLabelFormat, CategoryXAxis);
                AddPropertyItem(xAxis, "XAxisMode", DisplayNameAxisMode, MemberNameAxisMode, CategoryXAxis);
                AddPropertyItem(xAxis, "XAxisRange", DisplayNameAxisRange, MemberNameAxisRange, CategoryXAxis);
                AddPropertyItem(xAxis, "XAxisOriginLineVisible", DisplayNameAxisOriginLineVisible, MemberNameAxisOriginLineVisible, CategoryXAxis);

                AddEditXAxesDesignerVerb();
            }

            if (HasDefaultYAxis())
            {
                AddHeaderItem(CategoryYAxis, CategoryYAxis);
                ComplexYAxis yAxis = GetDefaultYAxis();
                AddPropertyItem(yAxis, "YAxisCaption", DisplayNameAxisCaption, MemberNameAxisCaption, CategoryYAxis);
                AddPropertyItem(yAxis.MajorDivisions, "YAxisLabelFormat", DisplayNameAxisLabelFormat, MemberNameAxisLabelFormat, CategoryYAxis);
                AddPropertyItem(yAxis, "YAxisInteractionMode", DisplayNameAxisInteractionMode, MemberNameAxisInteractionMode, CategoryYAxis);
                AddPropertyItem(yAxis, "YAxisRange", DisplayNameAxisRange, MemberNameAxisRange, CategoryYAxis);
                AddPropertyItem(yAxis, "YAxisOriginLineVisible", DisplayNameAxisOriginLineVisible, MemberNameAxisOriginLineVisible, CategoryYAxis);

                AddEditYAxesDesignerVerb();
            }

            AddEditCursorsDesignerVerb();

            AddEditAnnotationsDesignerVerb();

            AddAutoFormatDesignerVerb();

            // Creating a tool strip only makes sense for a Windows Forms control, so Web targets
            // do not get this item.
            if (Target is Control)
            {
                AddCreateToolStripDesignerVerb();
            }
        }
        #endregion
        
        #region Graph Global Properties

        /// <summary>
        /// The <see cref="ComplexGraphInteractionModes"/> of a Graph control (Windows Forms specific).
        /// </summary>
        public ComplexGraphInteractionModes WindowsComplexInteractionMode
        {
            get
            {
                // Reads the graph's own InteractionMode. The Web wrapper reads the same member as
                // a different enum type.
                return GetPropertyValue<ComplexGraphInteractionModes>("InteractionMode");
            }
            set
            {
                SetPropertyValue("InteractionMode", value);
            }
        }

        /// <summary>
        /// The <see cref="ComplexGraphWebInteractionModes"/> of a Graph control (Web Forms specific).
        /// </summary>
        public ComplexGraphWebInteractionModes WebComplexInteractionMode
        {
            get
            {
                return GetPropertyValue<ComplexGraphWebInteractionModes>("InteractionMode");
            }
            set
            {
                SetPropertyValue("InteractionMode", value);
            }
        }

        #endregion

        #region X Axis Properties

        /// <summary>
        /// The caption of the XAxis
        /// </summary>
        public string XAxisCaption
        {
            get
            {
                // Assumes at least one X axis. The item is only added when HasDefaultXAxis is
                // true.
                return GetPropertyValue<string>(Target.XAxes[0], MemberNameAxisCaption);
            }
            set
            {
                SetPropertyValue(Target.XAxes[0], MemberNameAxisCaption, value);
            }
        }
        
        /// <summary>
        /// The label format of the XAxis
        /// </summary>
        public FormatString XAxisLabelFormat
        {
            get
            {
                return GetPropertyValue<FormatString>(Target.XAxes[0].MajorDivisions, MemberNameAxisLabelFormat);
            }
            set
            {
                SetPropertyValue(Target.XAxes[0].MajorDivisions, MemberNameAxisLabelFormat, value);
            }
        }

        /// <summary>
        /// The range of the XAxis
        /// </summary>
        public Range XAxisRange
        {
            get
            {
                return GetPropertyValue<Range>(Target.XAxes[0], MemberNameAxisRange);
            }
            set
            {
                SetPropertyValue(Target.XAxes[0], MemberNameAxisRange, value);
            }
        }

        /// <summary>
        /// The mode of the XAxis
        /// </summary>
        public AxisMode XAxisMode
        {
            get
            {
                return GetPropertyValue<AxisMode>(Target.XAxes[0], MemberNameAxisMode);
            }
            set
            {
                SetPropertyValue(Target.XAxes[0], MemberNameAxisMode, value);
            }
        }

        /// <summary>
        /// The interaction mode of the XAxis
        /// </summary>
        public ScaleInteractionMode XAxisInteractionMode
        {
            get
            {
                return GetPropertyValue<ScaleInteractionMode>(Target.XAxes[0], MemberNameAxisInteractionMode);
            }
            set
            {
                SetPropertyValue(Target.XAxes[0], MemberNameAxisInteractionMode, value);
            }
        }

        /// <summary>
        /// Whether to show the origin line of the XAxis
        /// </summary>
        public bool XAxisOriginLineVisible
        {
            get
            {
                return GetPropertyValue<bool>(Target.XAxes[0], MemberNameAxisOriginLineVisible);
            }
            set
            {
                SetPropertyValue(Target.XAxes[0], MemberNameAxisOriginLineVisible, value);
            }
        }
        #endregion

        #region Y Axis Properties

        /// <summary>
        /// The caption of the YAxis
        /// </summary>
        public string YAxisCaption
        {
            get
            {
                // GetDefaultYAxis returns null when there is no Y axis. The item is only listed
                // when one exists.
                return GetPropertyValue<string>(GetDefaultYAxis(), MemberNameAxisCaption);
            }
            set
            {
                SetPropertyValue(GetDefaultYAxis(), MemberNameAxisCaption, value);
            }
        }

        /// <summary>
        /// The label format of the YAxis
        /// </summary>
        public FormatString YAxisLabelFormat
        {
            get
            {
                return GetPropertyValue<FormatString>(GetDefaultYAxis().MajorDivisions, MemberNameAxisLabelFormat);
            }
            set
            {
                SetPropertyValue(GetDefaultYAxis().MajorDivisions, MemberNameAxisLabelFormat, value);
            }
        }

        /// <summary>
        /// The range of the YAxis
        /// </summary>
        public Range YAxisRange
        {
            get
            {
                return GetPropertyValue<Range>(GetDefaultYAxis(), MemberNameAxisRange);
            }
            set
            {
                SetPropertyValue(GetDefaultYAxis(), MemberNameAxisRange, value);
            }
        }

        /// <summary>
        /// The interaction mode of the YAxis
        /// </summary>
        public ScaleInteractionMode YAxisInteractionMode
        {
            get
            {
                return GetPropertyValue<ScaleInteractionMode>(GetDefaultYAxis(), MemberNameAxisInteractionMode);
            }
            set
            {
                SetPropertyValue(GetDefaultYAxis(), MemberNameAxisInteractionMode, value);
            }
        }

        /// <summary>
        /// Whether to show the origin line of the YAxis
        /// </summary>
        public bool YAxisOriginLineVisible
        {
            get
            {
                return GetPropertyValue<bool>(GetDefaultYAxis(), MemberNameAxisOriginLineVisible);
            }
            set
            {
                SetPropertyValue(GetDefaultYAxis(), MemberNameAxisOriginLineVisible, value);
            }
        }
        #endregion

        #region Axes Helpers

        private bool HasDefaultPlot()
        {
            // Uses the IGraph plot collection because TControl exposes the axes but not the plots
            // directly.
            return ((IGraph)Target).GetPlotCollection().Count > 0;
        }

        /// <summary>
        /// Helper method that gets the first plot of the graph
        /// </summary>
        /// <returns>The first plot</returns>
        private ComplexPlot GetDefaultPlot()
        {
            if (HasDefaultPlot())
            {
                // Returns null if the first plot is not a ComplexPlot, even though HasDefaultPlot
                // was true.
                return ((IGraph)Target).GetPlotCollection()[0] as ComplexPlot;
            }
            return null;
        }

        private bool HasDefaultXAxis()
        {
            return Target.XAxes.Count > 0;
        }

        /// <summary>
        /// Helper method that gets the first XAxis of the graph
        /// </summary>
        /// <returns>The first XAxis</returns>
        private ComplexXAxis GetDefaultXAxis()
        {
            if (HasDefaultXAxis())
            {
                return Target.XAxes[0];
            }
            return null;
        }

        private bool HasDefaultYAxis()
        {
            return Target.YAxes.Count > 0;
        }

        /// <summary>
        /// Helper method that gets the first YAxis of the graph
        /// </summary>
        /// <returns>The first YAxis</returns>
        private ComplexYAxis GetDefaultYAxis()
        {
            if (HasDefaultYAxis())
            {
                return Target.YAxes[0];
            }
            return null;
        }
        #endregion

        #region Default Plot Properties
        /// <summary>
        /// Whether to do anti-aliased drawing when plotting
        /// </summary>
        public bool PlotAntiAliased
        {
            // AntiAliased has no smart-tag item but is still exposed through this wrapper.
            get { return GetPropertyValue<bool>(GetDefaultPlot(), MemberNamePlotAntiAliased); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotAntiAliased, value); }
        }

        /// <summary>
        /// The color the plot lines are plotted in
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color PlotLineColor
        {
            get { return GetPropertyValue<Color>(GetDefaultPlot(), MemberNamePlotLineColor); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotLineColor, value); }
        }

        /// <summary>
        /// The style of the plot lines
        /// </summary>
        [Editor(typeof(PlotLineStyleEditor), typeof(UITypeEditor))]
        public LineStyle PlotLineStyle
        {
            get { return GetPropertyValue<LineStyle>(GetDefaultPlot(), MemberNamePlotLineStyle); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotLineStyle, value); }
        }

        /// <summary>
        /// The color the plot points are plotted in
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color PlotPointColor
        {
            get { return GetPropertyValue<Color>(GetDefaultPlot(), MemberNamePlotPointColor); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotPointColor, value); }
        }

        /// <summary>
        /// The style the plot points are drawn with
        /// </summary>
        [Editor(typeof(PlotPointStyleEditor), typeof(UITypeEditor))]
        public PointStyle PlotPointStyle
        {
            get { return GetPropertyValue<PointStyle>(GetDefaultPlot(), MemberNamePlotPointStyle); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotPointStyle, value); }
        }

        /// <summary>
        /// How many data points should be buffered in the plot to enable auto-drawing such as tracing and highlighting.
        /// </summary>
        public int PlotHistoryCapacity
        {
            get { return GetPropertyValue<int>(GetDefaultPlot(), MemberNamePlotHistoryCapacity); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotHistoryCapacity, value); }
        }

        /// <summary>
        /// The data state management mode of the plot
        /// </summary>
        public ComplexDoubleDataStateManagement PlotDataStateManagement
        {
            get { return GetPropertyValue<ComplexDoubleDataStateManagement>(GetDefaultPlot(), MemberNamePlotDataStateManagement); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotDataStateManagement, value); }
        }
        #endregion

        #region Annotation verbs

        /// <summary>
        /// Adds the Action List Item for editing the Plots collection of the Graph control
        /// </summary>
        public void AddEditPlotsDesignerVerb()
        {
            AddMethodItem(MemberNameEditPlots, DisplayNameEditPlots, CategoryPlot, GetPropertyDescription(MemberNamePlots), false);
        }

        /// <summary>
        /// Edits the <see cref="NationalInstruments.UI.Common:NationalInstruments.UI.ComplexPlot"/> collection of the Graph control
        /// </summary>
        public void EditPlots()
        {
            // Clears the action items before opening the collection editor, so the panel cannot
            // keep showing items for plots or axes the editor may remove.
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNamePlots);
        }

        /// <summary>
        /// Adds the Action List Item for editing the XAxes collection of the Graph control
        /// </summary>
        public void AddEditXAxesDesignerVerb()
        {
            AddMethodItem(MemberNameEditXAxes, DisplayNameEditXAxes, CategoryXAxis, GetPropertyDescription(MemberNameXAxes), false);
        }

        /// <summary>
        /// Adds the Action List Item for editing the YAxes collection of the Graph control
        /// </summary>
        public void AddEditYAxesDesignerVerb()
        {
            AddMethodItem(MemberNameEditYAxes, DisplayNameEditYAxes, CategoryYAxis, GetPropertyDescription(MemberNameYAxes), false);
        }

        /// <summary>
        /// Adds the Action List Item for editing the Cursors collection of the Graph control
        /// </summary>
        public void AddEditCursorsDesignerVerb()
        {
            AddMethodItem(MemberNameEditCursors, DisplayNameEditCursors, CategoryDefault, GetPropertyDescription(MemberNameCursors), false);
        }

        /// <summary>
        /// Adds the Action List Item for editing the Annotations collection of the Graph control
        /// </summary>
        public void AddEditAnnotationsDesignerVerb()
        {
            AddMethodItem(MemberNameEditAnnotations, DisplayNameEditAnnotations, CategoryDefault, GetPropertyDescription(MemberNameAnnotations), false);
        }

        /// <summary>
        /// Edits the <see cref="NationalInstruments.UI.Common:NationalInstruments.UI.ComplexXAxis"/> collection of the Graph control
        /// </summary>
        public void EditXAxes()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameXAxes);
        }

        /// <summary>
        /// Edits the <see cref="NationalInstruments.UI.Common:NationalInstruments.UI.ComplexYAxis"/> collection of the Graph control
        /// </summary>
        public void EditYAxes()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameYAxes);
        }

        /// <summary>
        /// Edits the <see cref="NationalInstruments.UI.Common:NationalInstruments.UI.GeneralPurposeCursor"/> collection of the Graph control
        /// </summary>
        public void EditCursors()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameCursors);
        }

        /// <summary>
        /// Edits the <see cref="NationalInstruments.UI.Common:NationalInstruments.UI.GraphAnnotation"/> collection of the Graph control
        /// </summary>
        public void EditAnnotations()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameAnnotations);
        }
        #endregion

        #region Autoformat Helpers

        /// <summary>
        /// Retrieves the array of additional components that the designer for this control UI should present.
        /// </summary>
        public override object[] Context
        {
            get
            {
                // Appends the first plot and axes, any of which may be null, so that autoformat
                // previews can treat them as related components.
                List<object> context = new List<object>(base.Context);
                context.AddRange(
                    new object[]
                    {
                        GetDefaultPlot(), GetDefaultXAxis(), GetDefaultYAxis()
                    });
                return context.ToArray();
            }
        }
        #endregion
    }
}
