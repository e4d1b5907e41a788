using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides the XYGraph designer with smart tags.
    /// </summary>
    /// <typeparam name="TControl">UI Control</typeparam>
    /// <typeparam name="TService">Designer Service</typeparam>
    internal class XYGraphDesignerActionList<TControl, TService> : GraphDesignerActionList<TControl, TService>
        where TControl : class, IXYGraph
        where TService : IDesignerActionServiceProvider
    {
        /// <summary>
        /// Plot category name that appears in the Common property grid.
        /// </summary>
        protected const string CategoryPlot = "Plot";
        /// <summary>
        /// XAxis category name that appears in the Common property grid.
        /// </summary>
        protected const string CategoryXAxis = "XAxis";
        /// <summary>
        /// YAxis category name that appears in the Common property grid.
        /// </summary>
        protected const string CategoryYAxis = "YAxis";

        /// <summary>
        /// Member name for the XAxisCaption property of the XYGraph.
        /// </summary>
        protected const string MemberNameXAxisCaption = "XAxisCaption";
        /// <summary>
        /// Member name for the YAxisCaption property of the XYGraph.
        /// </summary>
        protected const string MemberNameYAxisCaption = "YAxisCaption";
        /// <summary>
        /// Member name for the Caption property of the XAxis and YAxis classes.
        /// </summary>
        protected const string MemberNameAxisCaption = "Caption";
        /// <summary>
        /// Display name for the Caption property of the XAxis and YAxis classes.
        /// </summary>
        protected const string DisplayNameAxisCaption = "Caption";

        /// <summary>
        /// Member name for the XAxisLabelFormat property of the XYGraph.
        /// </summary>
        protected const string MemberNameXAxisLabelFormat = "XAxisLabelFormat";
        /// <summary>
        /// Member name for the YAxisLabelFormat property of the XYGraph.
        /// </summary>
        protected const string MemberNameYAxisLabelFormat = "YAxisLabelFormat";
        /// <summary>
        /// Member name for the LabelFormat property of the XAxis and YAxis classes.
        /// </summary>
        protected const string MemberNameAxisLabelFormat = "LabelFormat";
        /// <summary>
        /// Display name for the LabelFormat property of the XAxis and YAxis classes.
        /// </summary>
        protected const string DisplayNameAxisLabelFormat = "Label Format";

        /// <summary>
        /// Member name for the XAxisRange property of the XYGraph.
        /// </summary>
        protected const string MemberNameXAxisRange = "XAxisRange";
        /// <summary>
        /// Member name for the YAxisRange property of the XYGraph.
        /// </summary>
        protected const string MemberNameYAxisRange = "YAxisRange";
        /// <summary>
        /// Member name for the Range property of the XAxis and YAxis classes.
        /// </summary>
        protected const string MemberNameAxisRange = "Range";
        /// <summary>
        /// Display name for the Range property of the XAxis and YAxis classes.
        /// </summary>
        protected const string DisplayNameAxisRange = "Range";

        /// <summary>
        /// Member name for the XAxisMode property of the XYGraph.
        /// </summary>
        protected const string MemberNameXAxisMode = "XAxisMode";
        /// <summary>
        /// Member name for the Mode property of the XAxis and YAxis classes.
        /// </summary>
        protected const string MemberNameAxisMode = "Mode";
        /// <summary>
        /// Display name for the Mode property of the XAxis and YAxis classes.
        /// </summary>
        protected const string DisplayNameAxisMode = "Mode";

        /// <summary>
        /// Member name for the XAxisInteractionMode property of the XYGraph.
        /// </summary>
        protected const string MemberNameXAxisInteractionMode = "XAxisInteractionMode";
        /// <summary>
        /// Member name for the YAxisInteractionMode property of the XYGraph.
        /// </summary>
        protected const string MemberNameYAxisInteractionMode = "YAxisInteractionMode";
        /// <summary>
        /// Member name for the InteractionMode property of the XAxis and YAxis classes.
        /// </summary>
        protected const string MemberNameAxisInteractionMode = "InteractionMode";
        /// <summary>
        /// Display name for the InteractionMode property of the XAxis and YAxis classes.
        /// </summary>
        protected const string DisplayNameAxisInteractionMode = "Interaction Mode";

        /// <summary>
        /// Member name for the PlotAntiAliased property of the XYGraph.
        /// </summary>
        protected const string MemberNameXYPlotAntiAliased = "PlotAntiAliased";
        /// <summary>
        /// Member name for the AntiAliased property of the DataPlot class.
        /// </summary>
        protected const string MemberNamePlotAntiAliased = "AntiAliased";
        /// <summary>
        /// Display name for the AntiAliased property of the DataPlot class.
        /// </summary>
        protected const string DisplayNamePlotAntiAliased = "Anti Aliased";

        /// <summary>
        /// Member name for the PlotLineColor property of the XYGraph.
        /// </summary>
        protected const string MemberNameXYPlotLineColor = "PlotLineColor";
        /// <summary>
        /// Member name for the LineColor property of the DataPlot class.
        /// </summary>
        protected const string MemberNamePlotLineColor = "LineColor";
        /// <summary>
        /// Display name for the PlotLineColor property of the DataPlot class.
        /// </summary>
        protected const string DisplayNamePlotLineColor = "Line Color";

        /// <summary>
        /// Member name for the PlotLineStyle property of the XYGraph.
        /// </summary>
        protected const string MemberNameXYPlotLineStyle = "PlotLineStyle";
        /// <summary>
        /// Member name for the LineStyle property of the DataPlot class.
        /// </summary>
        protected const string MemberNamePlotLineStyle = "LineStyle";
        /// <summary>
        /// Display name for the PlotLineStyle property of the DataPlot class.
        /// </summary>
        protected const string DisplayNamePlotLineStyle = "Line Style";

        /// <summary>
        /// Member name for the PlotPointColor property of the XYGraph.
        /// </summary>
        protected const string MemberNameXYPlotPointColor = "PlotPointColor";
        /// <summary>
        /// Member name for the PointColor property of the DataPlot class.
        /// </summary>
        protected const string MemberNamePlotPointColor = "PointColor";
        /// <summary>
        /// Display name for the PlotPointColor property of the DataPlot class.
        /// </summary>
        protected const string DisplayNamePlotPointColor = "Point Color";

        /// <summary>
        /// Member name for the PlotPointStyle property of the XYGraph.
        /// </summary>
        protected const string MemberNameXYPlotPointStyle = "PlotPointStyle";
        /// <summary>
        /// Member name for the PointStyle property of the DataPlot class.
        /// </summary>
        protected const string MemberNamePlotPointStyle = "PointStyle";
        /// <summary>
        /// Display name for the PlotPointStyle property of the DataPlot class.
        /// </summary>
        protected const string DisplayNamePlotPointStyle = "Point Style";

        /// <summary>
        /// Member name for the PlotHistoryCapacity property of the XYGraph.
        /// </summary>
        protected const string MemberNameXYPlotHistoryCapacity = "PlotHistoryCapacity";
        /// <summary>
        /// Member name for the HistoryCapacity property of the DataPlot class.
        /// </summary>
        protected const string MemberNamePlotHistoryCapacity = "HistoryCapacity";
        /// <summary>
        /// Display name for the PlotHistoryCapacity property of the DataPlot class.
        /// </summary>
        protected const string DisplayNamePlotHistoryCapacity = "History Capacity";

        /// <summary>
        /// Member name for the PlotToolTipsEnabled property of the XYGraph.
        /// </summary>
        protected const string MemberNameXYPlotToolTipsEnabled = "PlotToolTipsEnabled";
        /// <summary>
        /// Member name for the ToolTipsEnabled property of the DataPlot class.
        /// </summary>
        protected const string MemberNamePlotToolTipsEnabled = "ToolTipsEnabled";
        /// <summary>
        /// Display name for the ToolTipsEnabled property of the DataPlot class.
        /// </summary>
        protected const string DisplayNamePlotToolTipsEnabled = "Show Tooltips";
        
        /// <summary>
        /// Member name for the PlotDataStateManagement property of the XYGraph.
        /// </summary>
        protected const string MemberNameXYPlotDataStateManagement = "PlotDataStateManagement";
        /// <summary>
        /// Member name for the DataStateManagement property of the DataPlot class.
        /// </summary>
        protected const string MemberNamePlotDataStateManagement = "DataStateManagement";
        /// <summary>
        /// Display name for the DataStateManagement property of the DataPlot class.
        /// </summary>
        protected const string DisplayNamePlotDataStateManagement = "Data State Management";

        /// <summary>
        /// Member name for the Plots property on the XYGraph.
        /// </summary>
        protected const string MemberNamePlots = "Plots";
        /// <summary>
        /// Member name for the EditPlots task alias.
        /// </summary>
        protected const string MemberNamePlotsAlias = "EditPlots";
        /// <summary>
        /// Display name for the EditPlots action item.
        /// </summary>
        protected const string DisplayNamePlots = "Edit Plots ...";

        /// <summary>
        /// Member name for the XAxes property on the XYGraph.
        /// </summary>
        protected const string MemberNameXAxes = "XAxes";
        /// <summary>
        /// Member name for the EditXAxes task alias.
        /// </summary>
        protected const string MemberNameXAxesAlias = "EditXAxes";
        /// <summary>
        /// Display name for the EditXAxes action item.
        /// </summary>
        protected const string DisplayNameXAxes = "Edit XAxes ...";

        /// <summary>
        /// Member name for the YAxes property on the XYGraph.
        /// </summary>
        protected const string MemberNameYAxes = "YAxes";
        /// <summary>
        /// Member name for the EditYAxes task alias.
        /// </summary>
        protected const string MemberNameYAxesAlias = "EditYAxes";
        /// <summary>
        /// Display name for the EditYAxes action item.
        /// </summary>
        protected const string DisplayNameYAxes = "Edit YAxes ...";
        
        /// <summary>
        /// Member name for the Cursors property on the XYGraph.
        /// </summary>
        protected const string MemberNameCursors = "Cursors";
        /// <summary>
        /// Member name for the EditCursors task alias.
        /// </summary>
        protected const string MemberNameCursorsAlias = "EditCursors";
        /// <summary>
        /// Display name for the EditCursors action item.
        /// </summary>
        protected const string DisplayNameCursors= "Edit Cursors ...";

        /// <summary>
        /// Member name for the Annotations property on the XYGraph.
        /// </summary>
        protected const string MemberNameAnnotations = "Annotations";
        /// <summary>
        /// Member name for the EditAnnotations task alias.
        /// </summary>
        protected const string MemberNameAnnotationsAlias = "EditAnnotations";
        /// <summary>
        /// Display name for the EditAnnotations action item.
        /// </summary>
        protected const string DisplayNameAnnotations = "Edit Annotations ...";

        /// <summary>
        /// Initializes a new instance of the XYGraphDesignerActionList class.
        /// </summary>
        /// <param name="target">
        /// Specifies the component the DesignerActionList targets.
        /// </param>
        /// <param name="designerService">
        /// Specifies the service used to apply DesignerActionItems to the target.
        /// </param>
        public XYGraphDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        /// <summary>
        /// Creates a collection of DesignerActionItems based on the type of the target.
        /// </summary>
        protected override void AddActionItems()
        {
            // The graph caption is listed first, ahead of any category header, so it appears at
            // the top of the Graph section regardless of which plot or axis sections follow.
            AddPropertyItem("Caption", "Caption", CategoryGraph);

            // Windows Forms and Web Forms expose interaction mode through different member names,
            // so the branch picks the one that matches the host; a target that is neither gets no
            // interaction mode item at all.
            if (Target is System.Windows.Forms.Control)
            {
                AddPropertyItem(
                    MemberNameWindowsInteractionMode, 
                    "Interaction Mode", 
                    "InteractionMode", 
                    CategoryGraph);
            }
            else if (ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(
                    MemberNameWebInteractionMode, 
                    "Interaction Mode", 
                    "InteractionMode", 
                    CategoryGraph);
            }

            // The Plot section is added only when the plot collection is non-empty, because every
            // plot property below reads and writes the plot at index zero.
            bool hasDefaultPlot = HasDefaultPlot();
            if (hasDefaultPlot)
            {
                AddHeaderItem(CategoryPlot, CategoryPlot);
                // GetDefaultPlot uses an "as" cast, so a first plot that is not an XYPlot yields
                // null here even though the collection has items.
                XYPlot defaultPlot = GetDefaultPlot();

                // Tooltips are offered only for a Windows Forms host and data state management
                // only for a Web Forms host; the other plot items are shared by both.
                if (Target is System.Windows.Forms.Control)
                {
                    AddPropertyItem(
                        defaultPlot, 
                        MemberNameXYPlotToolTipsEnabled, 
                        DisplayNamePlotToolTipsEnabled,
                        MemberNamePlotToolTipsEnabled, 
                        CategoryPlot);
                }
                // This is a separate test rather than an else branch, so a target that matched
                // both checks would get both items.
                if (ControlBroker.IsWebForms(Target))
                {
                    AddPropertyItem(
                        defaultPlot, 
                        MemberNameXYPlotDataStateManagement, 
                        DisplayNamePlotDataStateManagement,
                        MemberNamePlotDataStateManagement, 
                        CategoryPlot);
                }

                // The order of these calls sets the order in which the plot items appear in the
                // smart tag panel.
                AddPropertyItem(
                    defaultPlot, 
                    MemberNameXYPlotHistoryCapacity, 
                    DisplayNamePlotHistoryCapacity,
                    MemberNamePlotHistoryCapacity, 
                    CategoryPlot);
                AddPropertyItem(
                    defaultPlot, 
                    MemberNameXYPlotLineColor, 
                    DisplayNamePlotLineColor,
                    MemberNamePlotLineColor, 
                    CategoryPlot);
                AddPropertyItem(
                    defaultPlot, 
                    MemberNameXYPlotLineStyle, 
                    DisplayNamePlotLineStyle,
                    MemberNamePlotLineStyle, 
                    CategoryPlot);
                AddPropertyItem(
                    defaultPlot, 
                    MemberNameXYPlotPointColor, 
                    DisplayNamePlotPointColor,
                    MemberNamePlotPointColor, 
                    CategoryPlot);
                AddPropertyItem(
                    defaultPlot, 
                    MemberNameXYPlotPointStyle, 
                    DisplayNamePlotPointStyle,
                    MemberNamePlotPointStyle, 
                    CategoryPlot);

                // The Edit Plots verb sits inside this block, so a graph with no plots shows no
                // Plot header and no shortcut to the plot collection editor.
                AddEditPlotsDesignerVerb();
            }

            // Like the plot section, the X axis section depends on there being at least one X
            // axis, since every item below targets index zero.
            bool hasDefaultXAxis = HasDefaultXAxis();
            if (hasDefaultXAxis)
            {
                AddHeaderItem(CategoryXAxis, CategoryXAxis);
                XAxis defaultXAxis = GetDefaultXAxis();

                AddPropertyItem(defaultXAxis,
                    MemberNameXAxisCaption, 
                    DisplayNameAxisCaption, 
                    MemberNameAxisCaption,
                    CategoryXAxis);
                AddPropertyItem(defaultXAxis,
                    MemberNameXAxisInteractionMode, 
                    DisplayNameAxisInteractionMode, 
                    MemberNameAxisInteractionMode,
                    CategoryXAxis);
                // Label format lives on the axis's MajorDivisions object rather than on the axis
                // itself, so that object is the target passed here.
                AddPropertyItem(defaultXAxis.MajorDivisions,
                    MemberNameXAxisLabelFormat,
                    DisplayNameAxisLabelFormat,
                    MemberNameAxisLabelFormat,
                    CategoryXAxis);
                // Mode is offered for the X axis only; the Y axis section below has no Mode item
                // and this class declares no YAxisMode property.
                AddPropertyItem(defaultXAxis,
                    MemberNameXAxisMode,
                    DisplayNameAxisMode,
                    MemberNameAxisMode,
                    CategoryXAxis);
                AddPropertyItem(defaultXAxis,
                    MemberNameXAxisRange,
                    DisplayNameAxisRange,
                    MemberNameAxisRange,
                    CategoryXAxis);

                AddEditXAxesDesignerVerb();
            }
      
            // The Y axis section is guarded the same way, requiring at least one Y axis.
            bool hasDefaultYAxis = HasDefaultYAxis();
            if (hasDefaultYAxis)
            {
                AddHeaderItem(CategoryYAxis, CategoryYAxis);
                YAxis defaultYAxis = GetDefaultYAxis();

                AddPropertyItem(defaultYAxis,
                    MemberNameYAxisCaption, 
                    DisplayNameAxisCaption,
                    MemberNameAxisCaption,
                    CategoryYAxis);
                AddPropertyItem(defaultYAxis,
                    MemberNameYAxisInteractionMode, 
                    DisplayNameAxisInteractionMode,
                    MemberNameAxisInteractionMode,
                    CategoryYAxis);
                AddPropertyItem(defaultYAxis.MajorDivisions,
                    MemberNameYAxisLabelFormat, 
                    DisplayNameAxisLabelFormat, 
                    MemberNameAxisLabelFormat,
                    CategoryYAxis);
                AddPropertyItem(defaultYAxis, 
                    MemberNameYAxisRange, 
                    DisplayNameAxisRange,
                    MemberNameAxisRange, 
                    CategoryYAxis);

                AddEditYAxesDesignerVerb();
            }

            // The cursor, annotation and auto format verbs are added unconditionally, even when
            // the collections they open are empty.
            AddEditCursorsDesignerVerb();        

            AddEditAnnotationsDesignerVerb();

            AddAutoFormatDesignerVerb();

            // Creating a tool strip applies only to a Windows Forms host.
            if (Target is System.Windows.Forms.Control)
            {
                AddCreateToolStripDesignerVerb();
            }
        }

        #region XAxis Properties

        /// <summary>
        /// Gets and sets the Caption of the first X Axis. Intended only for use
        /// in the designer.
        /// </summary>
        public string XAxisCaption
        {
            get
            {
                // The X axis properties index XAxes[0] directly, so they throw on an empty
                // collection; the smart tag only binds to them after HasDefaultXAxis returns true.
                return GetPropertyValue<string>(Target.XAxes[0], MemberNameAxisCaption);
            }
            set
            {
                SetPropertyValue(Target.XAxes[0], MemberNameAxisCaption, value);
            }
        }
        
        /// <summary>
        /// Gets the LabelFormat of the first X Axis. Intended only for use
        /// in the designer.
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
        /// Gets the Range of the first X Axis. Intended only for use
        /// in the designer.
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
        /// Gets the Mode of the first X Axis. Intended only for use
        /// in the designer.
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
        /// Gets the InteractionMode of the first X Axis. Intended only for use
        /// in the designer.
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
        #endregion
 
        #region YAxis Properties

        /// <summary>
        /// Gets and sets the Caption of the first Y Axis. Intended only for use
        /// in the designer.
        /// </summary>
        public string YAxisCaption
        {
            get
            {
                // The Y axis properties go through GetDefaultYAxis, which returns null when there
                // are no Y axes, so a null target is passed on in that case.
                return GetPropertyValue<string>(GetDefaultYAxis(), MemberNameAxisCaption);
            }
            set
            {
                SetPropertyValue(GetDefaultYAxis(), MemberNameAxisCaption, value);
            }
        }
        
        /// <summary>
        /// Gets the LabelFormat of the first Y Axis. Intended only for use
        /// in the designer.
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
        /// Gets the Range of the first Y Axis. Intended only for use
        /// in the designer.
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
        /// Gets the InteractionMode of the first Y Axis. Intended only for use
        /// in the designer.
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

        #endregion

        #region Plot / Axis Helpers

        private bool HasDefaultPlot()
        {
            // A plot counts as present whenever the collection has any items, whether or not the
            // first one is an XYPlot.
            return Target.GetPlotCollection().Count > 0;
        }
        
        private XYPlot GetDefaultPlot()
        {
            if (HasDefaultPlot())
            {
                // The "as" cast returns null for a first plot of another type, so callers may
                // receive null even after HasDefaultPlot returned true.
                return Target.GetPlotCollection()[0] as XYPlot;
            }
            return null;
        }

        private bool HasDefaultXAxis()
        {
            return Target.XAxes.Count > 0;
        }

        private XAxis GetDefaultXAxis()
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

        private YAxis GetDefaultYAxis()
        {
            if (HasDefaultYAxis())
            {
                return Target.YAxes[0];
            }
            return null;
        }

        #endregion

        #region DataPlot Properties

        /// <summary>
        /// Gets and sets the AntiAliased property of the first XYPlot. Intended only for use
        /// in the designer.
        /// </summary>        
        public bool PlotAntiAliased
        {
            get
            {
                // The plot properties pass GetDefaultPlot() through unchecked, so with no plot, or
                // a first plot that is not an XYPlot, the target they pass is null.
                return GetPropertyValue<bool>(GetDefaultPlot(), MemberNamePlotAntiAliased);
            }
            set
            {
                SetPropertyValue(GetDefaultPlot(), MemberNamePlotAntiAliased, value);
            }
        }

        /// <summary>
        /// Gets and sets the LineColor property of the first XYPlot. Intended only for use
        /// in the designer.
        /// </summary>        
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color PlotLineColor
        {
            // The RefreshProperties attribute on this property makes the panel repaint after a
            // change, so the color swatch shows the new value.
            get
            {
                return GetPropertyValue<Color>(GetDefaultPlot(), MemberNamePlotLineColor);
            }
            set
            {
                SetPropertyValue(GetDefaultPlot(), MemberNamePlotLineColor, value);
            }
        }

        /// <summary>
        /// Gets and sets the LineStyle property of the first XYPlot. Intended only for use
        /// in the designer.
        /// </summary>        
        [Editor(typeof(PlotLineStyleEditor),
            typeof(System.Drawing.Design.UITypeEditor))]
        public LineStyle PlotLineStyle
        {
            // The Editor attribute swaps in a preview drop-down for line styles in place of the
            // default enum list.
            get
            {
                return GetPropertyValue<LineStyle>(GetDefaultPlot(), MemberNamePlotLineStyle);
            }
            set
            {
                SetPropertyValue(GetDefaultPlot(), MemberNamePlotLineStyle, value);
            }
        }

        /// <summary>
        /// Gets and sets the PointColor property of the first XYPlot. Intended only for use
        /// in the designer.
        /// </summary>        
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color PlotPointColor
        {
            get
            {
                return GetPropertyValue<Color>(GetDefaultPlot(), MemberNamePlotPointColor);
            }
            set
            {
                SetPropertyValue(GetDefaultPlot(), MemberNamePlotPointColor, value);
            }
        }

        /// <summary>
        /// Gets and sets the PointStyle property of the first XYPlot. Intended only for use
        /// in the designer.
        /// </summary>        
        [Editor(typeof(PlotPointStyleEditor),
            typeof(System.Drawing.Design.UITypeEditor))]
        public PointStyle PlotPointStyle
        {
            get
            {
                return GetPropertyValue<PointStyle>(GetDefaultPlot(), MemberNamePlotPointStyle);
            }
            set
            {
                SetPropertyValue(GetDefaultPlot(), MemberNamePlotPointStyle, value);
            }
        }

        /// <summary>
        /// Gets and sets the HistoryCapacity property of the first XYPlot. Intended only for use
        /// in the designer.
        /// </summary>        
        public int PlotHistoryCapacity
        {
            get
            {
                return GetPropertyValue<int>(GetDefaultPlot(), MemberNamePlotHistoryCapacity);
            }
            set
            {
                SetPropertyValue(GetDefaultPlot(), MemberNamePlotHistoryCapacity, value);
            }
        }
        
        /// <summary>
        /// Gets and sets the ToolTipsEnabled property of the first XYPlot. Intended only for use
        /// in the designer.
        /// </summary>        
        public bool PlotToolTipsEnabled
        {
            get
            {
                return GetPropertyValue<bool>(GetDefaultPlot(), MemberNamePlotToolTipsEnabled);
            }
            set
            {
                SetPropertyValue(GetDefaultPlot(), MemberNamePlotToolTipsEnabled, value);
            }
        }

        
        /// <summary>
        /// Gets and sets the DataStateManagement property of the first XYPlot. Intended only for use
        /// in the designer.
        /// </summary>        
        public XYDataStateManagement PlotDataStateManagement
        {
            get
            {
                return GetPropertyValue<XYDataStateManagement>(GetDefaultPlot(), MemberNamePlotDataStateManagement);
            }
            set
            {
                SetPropertyValue(GetDefaultPlot(), MemberNamePlotDataStateManagement, value);
            }
        }

        #endregion

        #region Designer Verbs

        /// <summary>
        /// Adds a designer verb for editing the plots on the XYGraph.
        /// </summary>
        public void AddEditPlotsDesignerVerb()
        {
            // The alias names the EditPlots method, which the action item calls by reflection, so
            // renaming either one breaks the verb.
            AddMethodItem(
                MemberNamePlotsAlias, 
                DisplayNamePlots, 
                CategoryPlot as string, 
                GetPropertyDescription(MemberNamePlots) as string,
                false);
        }

        /// <summary>
        /// Launches the property grid to allow editing of the plots.
        /// </summary>
        public void EditPlots()
        {
            // The panel's items are cleared before the collection editor opens; AddActionItems
            // builds them again afterwards, so plot or axis changes made in the editor are
            // reflected.
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNamePlots);
        }

        /// <summary>
        /// Adds a designer verb for editing the x-axes on the XYGraph.
        /// </summary>
        public void AddEditXAxesDesignerVerb()
        {
            AddMethodItem(
                MemberNameXAxesAlias, 
                DisplayNameXAxes, 
                CategoryXAxis as string, 
                GetPropertyDescription(MemberNameXAxes) as string,
                false);
        }
        /// <summary>
        /// Adds a designer verb for editing the y-axes on the XYGraph.
        /// </summary>
        public void AddEditYAxesDesignerVerb()
        {
            AddMethodItem(
                MemberNameYAxesAlias, 
                DisplayNameYAxes, 
                CategoryYAxis as string, 
                GetPropertyDescription(MemberNameYAxes) as string,
                false);
        }

        /// <summary>
        /// Adds a designer verb for editing the cursors on the XYGraph.
        /// </summary>
        public void AddEditCursorsDesignerVerb()
        {
            AddMethodItem(
                MemberNameCursorsAlias,
                DisplayNameCursors,
                CategoryDefault as string,
                GetPropertyDescription(MemberNameCursors) as string,
                false);
        }
        
        /// <summary>
        /// Adds a designer verb for editing the annotations on the XYGraph.
        /// </summary>
        public void AddEditAnnotationsDesignerVerb()
        {
            AddMethodItem(
                MemberNameAnnotationsAlias,
                DisplayNameAnnotations,
                CategoryDefault as string,
                GetPropertyDescription(MemberNameAnnotations) as string,
                false);
        }

        /// <summary>
        /// Launches the property grid to allow editing of the x-axes.
        /// </summary>
        public void EditXAxes()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameXAxes);
        }
        /// <summary>
        /// Launches the property grid to allow editing of the y-axes.
        /// </summary>
        public void EditYAxes()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameYAxes);
        }
        
        /// <summary>
        /// Launches the property grid to allow editing of the cursors.
        /// </summary>
        public void EditCursors()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameCursors);
        }

        /// <summary>
        /// Launches the property grid to allow editing of the annotations.
        /// </summary>
        public void EditAnnotations()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameAnnotations);
        }

        #endregion

        /// <summary>
        /// Gets the components to which Utility interfaces should be attached. 
        /// </summary>
        public override object[] Context
        {
            get
            {
                // The base context is copied so the default plot and axes can be appended without
                // altering the base array.
                List<object> contextComponents = new List<object>(base.Context);

				// Any of these three entries may be null when the graph has no plot or axis of
				// that kind, and they are added regardless.
				contextComponents.AddRange(new object[] { GetDefaultPlot(), GetDefaultXAxis(), GetDefaultYAxis() });

                return contextComponents.ToArray();
            }
        }
    }
}
