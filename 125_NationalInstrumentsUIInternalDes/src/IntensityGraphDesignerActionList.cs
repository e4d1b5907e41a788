using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

using NationalInstruments.Design;
using NationalInstruments.Internal.Design;
#if !MOBILE_UI_PROJECT
using NationalInstruments.UI.WindowsForms;
#endif

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Represents a DesignerActionList for an intensity graph or chart.
    /// </summary>
    /// <typeparam name="TControl">The run-time intensity graph type</typeparam>
    /// <typeparam name="TService">The service type</typeparam>
    internal class IntensityGraphDesignerActionList<TControl, TService> : GraphDesignerActionList<TControl,TService>
         where TControl:class,IIntensityGraph where TService : IDesignerActionServiceProvider
    {
        #region Constants

        // Property-related Constants

        /// <summary>
        /// The category for the plot members.
        /// </summary>
        protected const string CategoryPlot = "Plot";
        /// <summary>
        /// The category for the member.
        /// </summary>
        protected const string CategoryXAxis = "XAxis";
        /// <summary>
        /// The category for the member.
        /// </summary>
        protected const string CategoryYAxis = "YAxis";
        /// <summary>
        /// The category for the member.
        /// </summary>
        protected const string CategoryColorScale = "ColorScale";

        // Common XAxis Constants

        /// <summary>
        /// The name of the member prefix to all XAxis related members.
        /// </summary>
        protected const string XAxisMemberNamePrefix = "XAxis";

        // Common YAxis Constants

        /// <summary>
        /// The name of the member prefix to all YAxis related members.
        /// </summary>
        protected const string YAxisMemberNamePrefix = "YAxis";

        // Common Plot Constants

        /// <summary>
        /// The name of the member prefix to all plot related members.
        /// </summary>
        protected const string PlotMemberNamePrefix = "Plot";

        // Common ColorScale Constants

        /// <summary>
        /// The name of the member prefix to all ColorScale related members.
        /// </summary>
        protected const string ColorScaleMemberNamePrefix = "ColorScale";


        // Common XAxis/YAxis Constants

        /// <summary>
        /// The member name suffix for the caption property.
        /// </summary>
        protected const string MemberNameAxisCaption = "Caption";
        /// <summary>
        /// The display name for the caption property.
        /// </summary>
        protected const string DisplayNameAxisCaption = "Caption";
        /// <summary>
        /// The member name suffix for the label format property.
        /// </summary>
        protected const string MemberNameAxisLabelFormat = "LabelFormat";
        /// <summary>
        /// The display name for the label format property.
        /// </summary>
        protected const string DisplayNameAxisLabelFormat = "Label Format";
        /// <summary>
        /// The member name suffix for the range property.
        /// </summary>
        protected const string MemberNameAxisRange = "Range";
        /// <summary>
        /// The display name for the range property.
        /// </summary>
        protected const string DisplayNameAxisRange = "Range";
        /// <summary>
        /// The member name suffix for the mode property.
        /// </summary>
        protected const string MemberNameAxisMode = "Mode";
        /// <summary>
        /// The display name for the mode property.
        /// </summary>
        protected const string DisplayNameAxisMode = "Mode";


        // Plot-related constants

        /// <summary>
        /// The member name suffix for the HistoryCapacityX property.
        /// </summary>
        protected const string MemberNamePlotHistoryCapacityX = "HistoryCapacityX";
        /// <summary>
        /// The display name for the HistoryCapacityX property.
        /// </summary>
        protected const string DisplayNamePlotHistoryCapacityX = "History Capacity X";
        /// <summary>
        /// The member name suffix for the HistoryCapacityY property.
        /// </summary>
        protected const string MemberNamePlotHistoryCapacityY = "HistoryCapacityY";
        /// <summary>
        /// The display name for the HistoryCapacityY property.
        /// </summary>
        protected const string DisplayNamePlotHistoryCapacityY = "History Capacity Y";
        /// <summary>
        /// The member name suffix for the ToolTipsEnabled property.
        /// </summary>
        protected const string MemberNamePlotToolTipsEnabled = "ToolTipsEnabled";
        /// <summary>
        /// The display name for the ToolTipsEnabled property.
        /// </summary>
        protected const string DisplayNamePlotToolTipsEnabled = "Show Tooltips";

        // Plots Constants

        /// <summary>
        /// The member name for the Plots collection property.
        /// </summary>
        protected const string MemberNamePlots = "Plots";
        /// <summary>
        /// The member name for the EditPlots design verb.
        /// </summary>
        protected const string MemberNameEditPlots = "EditPlots";
        /// <summary>
        /// The display name for the EditPlots design verb.
        /// </summary>
        protected const string DisplayNameEditPlots = "Edit Plots ...";

        // XAxes Constants

        /// <summary>
        /// The member name for the Axes collection property.
        /// </summary>
        protected const string MemberNameXAxes = "XAxes";
        /// <summary>
        /// The member name for the XAxes design verb.
        /// </summary>
        protected const string MemberNameEditXAxes = "EditXAxes";
        /// <summary>
        /// The display name for the EditXAxes designer verb.
        /// </summary>
        protected const string DisplayNameEditXAxes = "Edit XAxes ...";

        // YAxes Constants

        /// <summary>
        /// The member name for the YAxes collection property.
        /// </summary>
        protected const string MemberNameYAxes = "YAxes";
        /// <summary>
        /// The member name for the EditYAxes design verb.
        /// </summary>
        protected const string MemberNameEditYAxes = "EditYAxes";
        /// <summary>
        /// The display name for the EditYAxes designer verb.
        /// </summary>
        protected const string DisplayNameEditYAxes = "Edit YAxes ...";

        // ColorScales Constants

        /// <summary>
        /// The member name for the ColorScales collection property.
        /// </summary>
        protected const string MemberNameColorScales = "ColorScales";
        /// <summary>
        /// The member name for the EditColorScales designer verb.
        /// </summary>
        protected const string MemberNameEditColorScales = "EditColorScales";
        /// <summary>
        /// The display name for the EditColorScales designer verb.
        /// </summary>
        protected const string DisplayNameEditColorScales = "Edit ColorScales ...";

        // ColorMap Constants

        /// <summary>
        /// The member name for the ColorMap collection property.
        /// </summary>
        protected const string MemberNameColorMap = "ColorMap";
        /// <summary>
        /// The member name for the EditColorMap designer verb.
        /// </summary>
        protected const string MemberNameEditColorMap = "EditColorMap";
        /// <summary>
        /// The display name for the EditColorMap designer verb.
        /// </summary>
        protected const string DisplayNameEditColorMap = "Edit ColorMap ...";

        // Cursors Constants

        /// <summary>
        /// The member name for the Cursors collection property.
        /// </summary>
        protected const string MemberNameCursors = "Cursors";
        /// <summary>
        /// The member name for the EditCursors designer verb.
        /// </summary>
        protected const string MemberNameEditCursors = "EditCursors";
        /// <summary>
        /// The display name for the EditCursors designer verb.
        /// </summary>
        protected const string DisplayNameEditCursors = "Edit Cursors ...";

        // Annotations Constants

        /// <summary>
        /// The member name for the Annotations collection property.
        /// </summary>
        protected const string MemberNameAnnotations = "Annotations";
        /// <summary>
        /// The member name for the EditAnnotations designer verb.
        /// </summary>
        protected const string MemberNameEditAnnotations = "EditAnnotations";
        /// <summary>
        /// The display name for the EditAnnotations designer verb.
        /// </summary>
        protected const string DisplayNameEditAnnotations = "Edit Annotations ...";


        #endregion //Constants

        /// <summary>
        /// Initializes a new instance of the IntensityGraphDesignerActionList class.
        /// </summary>
        public IntensityGraphDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        /// <summary>
        /// Overridden. Populates the ActionItems collection with the items defined in this class.
        /// </summary>
        protected override void AddActionItems()
        {
            AddPropertyItem("Caption", "Caption", CategoryGraph);
#if !MOBILE_UI_PROJECT
            if (Target is System.Windows.Forms.Control)
            {
                AddPropertyItem(MemberNameInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryGraph);
            }
#endif
            // Plot

            if (HasDefaultPlot())
            {
                AddHeaderItem(CategoryPlot, CategoryPlot);                              
                IntensityPlot plot = GetDefaultPlot();


#if !MOBILE_UI_PROJECT
                if (Target is System.Windows.Forms.Control)
                {
                    AddPropertyItem(plot, "PlotToolTipsEnabled", DisplayNamePlotToolTipsEnabled, MemberNamePlotToolTipsEnabled, CategoryPlot);
                }
#endif				
			AddPropertyItem(plot, "PlotHistoryCapacityX", DisplayNamePlotHistoryCapacityX, MemberNamePlotHistoryCapacityX, CategoryPlot);
			AddPropertyItem(plot, "PlotHistoryCapacityY", DisplayNamePlotHistoryCapacityY, MemberNamePlotHistoryCapacityY, CategoryPlot);

                AddEditPlotsDesignerVerb();
            }

            // XAxis

            if (HasDefaultXAxis())
            {
                AddHeaderItem(CategoryXAxis, CategoryXAxis);              
                IntensityXAxis xC = GetDefaultXAxis();

                AddPropertyItem(xC, "XAxisCaption", MemberNameAxisCaption, MemberNameAxisCaption, CategoryXAxis);             
                AddPropertyItem(xC.MajorDivisions, "XAxisLabelFormat", DisplayNameAxisLabelFormat, MemberNameAxisLabelFormat, CategoryXAxis);
                AddPropertyItem(xC, "XAxisMode", MemberNameAxisMode, MemberNameAxisMode, CategoryXAxis);             
                AddPropertyItem(xC, "XAxisRange", MemberNameAxisRange, MemberNameAxisRange, CategoryXAxis);
                
                AddEditXAxesDesignerVerb();
            }

            // YAxis

            if (HasDefaultYAxis())
            {
                AddHeaderItem(CategoryYAxis, CategoryYAxis);
                IntensityYAxis yC = GetDefaultYAxis();

                AddPropertyItem(yC, "YAxisCaption", MemberNameAxisCaption, MemberNameAxisCaption, CategoryYAxis);
                AddPropertyItem(yC.MajorDivisions, "YAxisLabelFormat", DisplayNameAxisLabelFormat, MemberNameAxisLabelFormat, CategoryYAxis);
                AddPropertyItem(yC, "YAxisMode", MemberNameAxisMode, MemberNameAxisMode, CategoryYAxis);
                AddPropertyItem(yC, "YAxisRange", MemberNameAxisRange, MemberNameAxisRange, CategoryYAxis);
                
                AddEditYAxesDesignerVerb();
            }

            // ColorScale

            if (HasDefaultColorScale())
            {
                AddHeaderItem(CategoryColorScale, CategoryColorScale);  
                AddEditColorMapDesignerVerb();
                AddEditColorScalesDesignerVerb();
            }

            // Cursors and Annotations (no simple properties to show here)
            AddEditCursorsDesignerVerb();
            AddEditAnnotationsDesignerVerb();
#if !MOBILE_UI_PROJECT
            // ToolStrip Designer, only available on Windows Forms graphs
            if (Target is System.Windows.Forms.Control)
            {
                AddCreateToolStripDesignerVerb();
            }
#endif
        }

        #region GraphDesignerActionList Members
        /// <summary>
        /// Gets or sets the graph's interaction mode.
        /// </summary>
        public IntensityGraphInteractionModes InteractionMode
        {
            get { return GetPropertyValue<IntensityGraphInteractionModes>(MemberNameInteractionMode); }
            set { SetPropertyValue(MemberNameInteractionMode, value); }
        }
        #endregion

        #region IntensityPlot-related Methods

        /// <summary>
        /// Gets or sets the number of X samples the plot uses to construct its bitmap.
        /// </summary>
        public int PlotHistoryCapacityX
        {
            get { return GetPropertyValue<int>(GetDefaultPlot(), MemberNamePlotHistoryCapacityX); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotHistoryCapacityX, value); }
        }


        /// <summary>
        /// Gets or sets the number of Y samples the plot uses to construct its bitmap.
        /// </summary>
        public int PlotHistoryCapacityY
        {
            get { return GetPropertyValue<int>(GetDefaultPlot(), MemberNamePlotHistoryCapacityY); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotHistoryCapacityY, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether tooltips are displayed for this plot.
        /// </summary>
        public bool PlotToolTipsEnabled
        {
            get { return GetPropertyValue<bool>(GetDefaultPlot(), MemberNamePlotToolTipsEnabled); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotToolTipsEnabled, value); }
        }       
  
        /// <summary>
        /// Adds a designer verb which invokes a collection editor for the Plots collection.
        /// </summary>
        public void AddEditPlotsDesignerVerb()
        {
            AddMethodItem(MemberNameEditPlots, DisplayNameEditPlots, CategoryPlot,  GetPropertyDescription(MemberNamePlots), false);
        }

        /// <summary>
        /// Shows a collection editor for the Plots collection.
        /// </summary>
        public void EditPlots()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNamePlots);
        }

        private bool HasDefaultPlot()
        {
            return ((IGraph)Target).GetPlotCollection().Count > 0;
        }

        private IntensityPlot GetDefaultPlot()
        {
            if (HasDefaultPlot())
            {
                System.Collections.IList plotCollection = ((IGraph)Target).GetPlotCollection();
                return plotCollection[0] as IntensityPlot;
            }
   
            return null;
        }

        #endregion


        #region XAxis-related Methods and Properties
        public string XAxisCaption
        {
            get { return GetPropertyValue<string>(Target.XAxes[0], MemberNameAxisCaption); }
            set { SetPropertyValue(Target.XAxes[0], MemberNameAxisCaption, value); }
        }

        public FormatString XAxisLabelFormat
        {
            get { return GetPropertyValue<FormatString>(Target.XAxes[0].MajorDivisions, MemberNameAxisLabelFormat); }
            set { SetPropertyValue(Target.XAxes[0].MajorDivisions, MemberNameAxisLabelFormat, value); }
        }


        /// <summary>
        /// Gets or sets the range of the axis.
        /// </summary>
        public Range XAxisRange
        {
            get { return GetPropertyValue<Range>(Target.XAxes[0], MemberNameAxisRange); }
            set { SetPropertyValue(Target.XAxes[0], MemberNameAxisRange, value); }
        }

        /// <summary>
        /// Gets or sets the mode of the axis.
        /// </summary>
        public IntensityAxisMode XAxisMode
        {
            get { return GetPropertyValue<IntensityAxisMode>(Target.XAxes[0], MemberNameAxisMode); }
            set { SetPropertyValue(Target.XAxes[0], MemberNameAxisMode, value); }
        }

        /// <summary>
        /// Adds a designer verb which invokes a collection editor for the Axes collection.
        /// </summary>
        public void AddEditXAxesDesignerVerb()
        {
            AddMethodItem(MemberNameEditXAxes, DisplayNameEditXAxes, CategoryXAxis, GetPropertyDescription(MemberNameXAxes), false);
        }

        /// <summary>
        /// Shows a collection editor for the Axes collection.
        /// </summary>
        public void EditXAxes()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameXAxes);
        }

        private bool HasDefaultXAxis()
        {
            return Target.XAxes.Count > 0;
        }

        private IntensityXAxis GetDefaultXAxis()
        {
            if (HasDefaultXAxis())
            {
                return Target.XAxes[0] as IntensityXAxis;
            }
            else
            {
                return null;
            }
        }

        #endregion  // XAxis-related Methods and Properties


        #region YAxis-related Methods and Properties
        public string YAxisCaption
        {
            get { return GetPropertyValue<string>(GetDefaultYAxis(), MemberNameAxisCaption); }
            set { SetPropertyValue(GetDefaultYAxis(), MemberNameAxisCaption, value); }
        }

        public FormatString YAxisLabelFormat
        {
            get { return GetPropertyValue<FormatString>(GetDefaultYAxis().MajorDivisions, MemberNameAxisLabelFormat); }
            set { SetPropertyValue(GetDefaultYAxis().MajorDivisions, MemberNameAxisLabelFormat, value); }
        }


        /// <summary>
        /// Gets or sets the mode of the axis.
        /// </summary>
        public IntensityAxisMode YAxisMode
        {
            get { return GetPropertyValue<IntensityAxisMode>(Target.YAxes[0], MemberNameAxisMode); }
            set { SetPropertyValue(Target.YAxes[0], MemberNameAxisMode, value); }
        }

        /// <summary>
        /// Gets or sets the range of the axis.
        /// </summary>
        public Range YAxisRange
        {
            get { return GetPropertyValue<Range>(GetDefaultYAxis(), MemberNameAxisRange); }
            set { SetPropertyValue(GetDefaultYAxis(), MemberNameAxisRange, value); }
        }

        public void AddEditYAxesDesignerVerb()
        {
            AddMethodItem(MemberNameEditYAxes, DisplayNameEditYAxes, CategoryYAxis, GetPropertyDescription(MemberNameYAxes), false);
        }
        
        /// <summary>
        /// Shows a collection editor for the Axes collection.
        /// </summary>
        public void EditYAxes()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameYAxes);
        }

        private bool HasDefaultYAxis()
        {
            return Target.YAxes.Count > 0;
        }

        private IntensityYAxis GetDefaultYAxis()
        {
            if (HasDefaultYAxis())
            {
                return Target.YAxes[0] as IntensityYAxis;
            }
            else
            {
                return null;
            }
        }

        #endregion  // YAxis-related Methods and Properties


        #region ColorScale-related Methods and Properties

        /// <summary>
        /// Gets or sets the caption of the color scale.
        /// </summary>
        public string ColorScaleCaption
        {
            get { return GetPropertyValue<string>(GetDefaultColorScale(), MemberNameAxisCaption); }
            set { SetPropertyValue(GetDefaultColorScale(), MemberNameAxisCaption, value); }
        }

        /// <summary>
        /// Gets or sets the label format of the color scale.
        /// </summary>
        public FormatString ColorScaleLabelFormat
        {
            get { return GetPropertyValue<FormatString>(GetDefaultColorScale().MajorDivisions, MemberNameAxisLabelFormat); }
            set { SetPropertyValue(GetDefaultColorScale().MajorDivisions, MemberNameAxisLabelFormat, value); }
        }

        /// <summary>
        /// Gets or sets the mode of the color scale.
        /// </summary>
        public ColorScaleMode ColorScaleMode
        {
            get { return GetPropertyValue<ColorScaleMode>(Target.ColorScales[0], MemberNameAxisMode); }
            set { SetPropertyValue(Target.ColorScales[0], MemberNameAxisMode, value); }
        }

        /// <summary>
        /// Gets or sets the range of the color scale.
        /// </summary>
        public Range ColorScaleRange
        {
            get { return GetPropertyValue<Range>(GetDefaultColorScale(), MemberNameAxisRange); }
            set { SetPropertyValue(GetDefaultColorScale(), MemberNameAxisRange, value); }
        }

        /// <summary>
        /// Adds a designer verb which invokes a collection editor for the ColorScales collection.
        /// </summary>
        public void AddEditColorScalesDesignerVerb()
        {
            AddMethodItem(MemberNameEditColorScales, DisplayNameEditColorScales, CategoryColorScale, GetPropertyDescription(MemberNameColorScales), false);
        }

        /// <summary>
        /// Shows a collection editor for the ColorScales collection.
        /// </summary>
        public void EditColorScales()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameColorScales);
        }

        /// <summary>
        /// Adds a designer verb which invokes a collection editor for the ColorMap collection.
        /// </summary>
        public void AddEditColorMapDesignerVerb()
        {
            AddMethodItem(MemberNameEditColorMap, DisplayNameEditColorMap, CategoryColorScale,
                GetPropertyDescription(Target.ColorScales[0], MemberNameColorMap), false);
        }

        /// <summary>
        /// Shows a collection editor for the ColorMap collection.
        /// </summary>
        public void EditColorMap()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target.ColorScales[0], MemberNameColorMap);
        }

        private bool HasDefaultColorScale()
        {
            return Target.ColorScales.Count > 0;
        }

        private ColorScale GetDefaultColorScale()
        {
            if (HasDefaultColorScale())
            {
                return Target.ColorScales[0];
            }
            else
            {
                return null;
            }
        }
        #endregion // ColorScale-related Methods and Properties


        #region Cursors-related Methods
        /// <summary>
        /// Adds a designer verb which invokes a collection editor for the Cursors collection.
        /// </summary>
        public void AddEditCursorsDesignerVerb()
        {
            AddMethodItem(MemberNameEditCursors, DisplayNameEditCursors, CategoryDefault, GetPropertyDescription(MemberNameCursors), false);
        }

        /// <summary>
        /// Shows a collection editor for the Cursors collection.
        /// </summary>
        public void EditCursors()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameCursors);
        }
        #endregion // Cursors-related Methods

        #region Annotations-related Methods
        /// <summary>
        /// Adds a designer verb which invokes a collection editor for the Annotations collection.
        /// </summary>
        public void AddEditAnnotationsDesignerVerb()
        {
            AddMethodItem(MemberNameEditAnnotations, DisplayNameEditAnnotations, CategoryDefault, GetPropertyDescription(MemberNameAnnotations), false);
        }

        /// <summary>
        /// Shows a collection editor for the Annotations collection.
        /// </summary>
        public void EditAnnotations()
        {
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameAnnotations);
        }
        #endregion // Annotations-related Methods

    }
}
