using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using NationalInstruments.UI.Internal.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Represents an extendable DigitalWaveformGraph DesignerActionList for use with WindowsForms and WebForms builds
    /// </summary>
    internal class DigitalWaveformGraphDesignerActionList<TControl, TService> : GraphDesignerActionList<TControl, TService>
        where TControl : class, IDigitalWaveformGraph
        where TService : IDesignerActionServiceProvider
    {
        protected const string CategoryWaveformPlot = "Waveform Plot";
        protected const string CategorySignalPlot = "Signal Plot";
        protected const string CategoryXAxis = "XAxis";
        
        // XAxis has MemberNames like "XAxisPosition".
        protected const string XAxisMemberNamePrefix = "XAxis";
        
        protected const string MemberNameWebDigitalInteractionMode = "WebDigitalInteractionMode";
        protected const string MemberNameWindowsDigitalInteractionMode = "WindowsDigitalInteractionMode";
        protected const string MemberNameDigitalGraphDisplayMode = "DisplayMode";
        protected const string DisplayNameDigitalGraphDisplayMode = "Display Mode";

        protected const string MemberNameShowGroupLines = "ShowGroupLines";
        protected const string DisplayNameShowGroupLines = "Show Group Lines";
        
        // Actual member names and display names for the Plot sections of this designer action panel.
        protected const string MemberNamePlots = "Plots";
        protected const string MemberNameEditPlots = "EditPlots";
        protected const string DisplayNameEditPlots = "Edit Plots ...";
        protected const string MemberNameDataStateManagement = "DataStateManagement";
        protected const string DisplayNameDataStateManagement = "Data State Management";
        protected const string MemberNamePlotHeight = "PlotHeight";
        protected const string DisplayNamePlotHeight = "Plot Height";

        protected const string MemberNameSignalPlotTemplate = "SignalPlotTemplate";
        protected const string MemberNameEditSignalPlotTemplate = "EditSignalPlotTemplate";
        protected const string DisplayNameEditSignalPlotTemplate = "Edit Template ...";
        protected const string MemberNameSignalPlotPadding = "SignalPlotPadding";
        protected const string DisplayNameSignalPlotPadding = "Padding";

        protected const string MemberNameWaveformPlotTemplate = "WaveformPlotTemplate";
        protected const string MemberNameEditWaveformPlotTemplate = "EditWaveformPlotTemplate";
        protected const string DisplayNameEditWaveformPlotTemplate = "Edit Template ...";
        protected const string MemberNameWaveformPlotPadding = "WaveformPlotPadding";
        protected const string DisplayNameWaveformPlotPadding = "Padding";

        #region HorizontalAxis
        /// <summary>
        /// Member name on the axis object; the action list exposes it as XAxisDisplayMode.
        /// </summary>
        protected const string MemberNameAxisDisplayMode = "DisplayMode"; // XAxisDisplayMode

        protected const string DisplayNameXAxisDisplayMode = "Display Mode";
        protected const string MemberNameAxisCaption = "Caption"; // XAxisCaption

        protected const string DisplayNameXAxisCaption = "Caption";
        protected const string MemberNameAxisPosition = "Position"; // XAxisPosition

        protected const string DisplayNameXAxisPosition = "Position";
        protected const string MemberNameAxisLabelFormat = "LabelFormat"; // XAxisLabelFormat

        protected const string DisplayNameXAxisLabelFormat = "Label Format";
        /// <summary>
        /// Name of the MajorDivisions member on XAxis, passed when setting LabelFormat so the
        /// change is recorded against the axis as well.
        /// </summary>
        protected const string MemberNameAxisMajorDivisions = "MajorDivisions"; // This is Axis child of XAxis.
        #endregion

        /// <summary>
        /// Initializes a new instance of DigitalWaveformGraphDesignerActionList
        /// </summary>
        public DigitalWaveformGraphDesignerActionList(TControl target, TService designerService)
            : base(target, designerService)
        {
        }

        // This function must be in all derived defined classes
        // to register their designer actions.
        protected override void AddActionItems()
        {
            // Order of the calls here sets the order of items and categories in the smart-tag
            // panel.
            base.AddPropertyItem("Caption", "Caption", CategoryGraph);
            base.AddPropertyItem(MemberNameDigitalGraphDisplayMode, DisplayNameDigitalGraphDisplayMode, CategoryGraph);
            // Windows Forms and Web Forms use different interaction mode enums, so each host gets
            // its own property, both writing the same InteractionMode member. Data state
            // management is offered only on Web Forms.
            if (Target is System.Windows.Forms.Control)
            {
                base.AddPropertyItem(MemberNameWindowsDigitalInteractionMode,
                                            DisplayNameInteractionMode, MemberNameInteractionMode, CategoryGraph);
            }
            else if(NationalInstruments.Restricted.ControlBroker.IsWebForms(Target))
            {
                AddPropertyItem(MemberNameWebDigitalInteractionMode,
                                DisplayNameInteractionMode, MemberNameInteractionMode, CategoryGraph);
                AddPropertyItem(MemberNameDataStateManagement,
                                    DisplayNameDataStateManagement, CategoryGraph);
            }
            base.AddPropertyItem(MemberNamePlotHeight, DisplayNamePlotHeight, CategoryGraph);

            base.AddHeaderItem(CategorySignalPlot, CategorySignalPlot);
            base.AddPropertyItem(MemberNameSignalPlotPadding, DisplayNameSignalPlotPadding,
                CategorySignalPlot);
            AddEditSignalPlotTemplateDesignerVerb();
            
            base.AddHeaderItem(CategoryWaveformPlot, CategoryWaveformPlot);
            base.AddPropertyItem(MemberNameWaveformPlotPadding, DisplayNameWaveformPlotPadding,
                CategoryWaveformPlot);
            AddEditWaveformPlotTemplateDesignerVerb();
            // Edit Plots is listed under the Waveform Plot category, after the waveform template
            // verb.
            AddEditPlotsDesignerVerb();
            base.AddHeaderItem(CategoryXAxis, CategoryXAxis);
            
            // Axis items target Target.XAxis or its MajorDivisions rather than the control; the
            // prefixed name must match a property of this class and the last argument names the
            // member on the axis object.
            base.AddPropertyItem(Target.XAxis, XAxisMemberNamePrefix + MemberNameAxisCaption,
                DisplayNameXAxisCaption, MemberNameAxisCaption, CategoryXAxis);

            base.AddPropertyItem(Target.XAxis, XAxisMemberNamePrefix + MemberNameAxisDisplayMode,
                DisplayNameXAxisDisplayMode, MemberNameAxisDisplayMode, CategoryXAxis);

            base.AddPropertyItem(Target.XAxis.MajorDivisions, XAxisMemberNamePrefix
                            + MemberNameAxisLabelFormat, DisplayNameXAxisLabelFormat,
                            MemberNameAxisLabelFormat, CategoryXAxis);

            AddPropertyItem(Target.XAxis, XAxisMemberNamePrefix + MemberNameAxisPosition,
                DisplayNameXAxisPosition, MemberNameAxisPosition, CategoryXAxis);

            // The tool strip verb is added only when the target is a Windows Forms control.
            if (Target is System.Windows.Forms.Control)
            {
                AddCreateToolStripDesignerVerb();
            }
        }

        /// <summary>
        /// Gets or sets the WindowsDigitalInteractionMode of the DigitalWaveformGraph to show in the designer property grid.
        /// </summary>
        public DigitalWaveformGraphInteractionModes WindowsDigitalInteractionMode
        {
            get { return GetPropertyValue<DigitalWaveformGraphInteractionModes>(MemberNameInteractionMode); }
            // Writes InteractionMode, not a member with this property's name; the Web variant
            // below writes the same member.
            set { SetPropertyValue(MemberNameInteractionMode, value); }
        }

        /// <summary>
        /// Gets or sets the WebDigitalInteractionMode of the DigitalWaveformGraph to show in the designer property grid.
        /// </summary>
        public DigitalWaveformGraphWebInteractionModes WebDigitalInteractionMode
        {
            get { return GetPropertyValue<DigitalWaveformGraphWebInteractionModes>(MemberNameInteractionMode); }
            set { SetPropertyValue(MemberNameInteractionMode, value); }
        }

        /// <summary>
        /// Gets or sets the DisplayMode of the DigitalWaveformGraph to show in the designer property grid.
        /// </summary>
        public DigitalWaveformGraphDisplayMode DisplayMode
        {
            get { return GetPropertyValue<DigitalWaveformGraphDisplayMode>(MemberNameDigitalGraphDisplayMode); }
            set { SetPropertyValue(MemberNameDigitalGraphDisplayMode, value); }
        }

        /// <summary>
        /// Gets or sets the ShowGroupLines of the DigitalWaveformGraph to show in the designer property grid.
        /// </summary>
        public bool ShowGroupLines
        {
            get { return GetPropertyValue<bool>(MemberNameShowGroupLines); }
            set { SetPropertyValue(MemberNameShowGroupLines, value); }
        }

        /// <summary>
        /// Gets or sets the PlotHeight of the DigitalWaveformGraph to show in the designer property grid.
        /// </summary>
        public int PlotHeight
        {
            get { return GetPropertyValue<int>(MemberNamePlotHeight); }
            set { SetPropertyValue(MemberNamePlotHeight, value); }
        }

        /// <summary>
        /// Gets or sets the SignalPlotPadding of the DigitalWaveformGraph to show in the designer property grid.
        /// </summary>
        public int SignalPlotPadding
        {
            get { return GetPropertyValue<int>(MemberNameSignalPlotPadding); }
            set { SetPropertyValue(MemberNameSignalPlotPadding, value); }
        }

        /// <summary>
        /// Gets or sets the WaveformPlotPadding of the DigitalWaveformGraph to show in the designer property grid.
        /// </summary>
        public int WaveformPlotPadding
        {
            get { return GetPropertyValue<int>(MemberNameWaveformPlotPadding); }
            set { SetPropertyValue(MemberNameWaveformPlotPadding, value); }
        }
        
        /// <summary>
        /// Gets or sets the DataStateManagement of the DigitalWaveformGraph to show in the designer property grid.
        /// </summary>
        public DigitalWaveformStateManagement DataStateManagement
        {
            get { return GetPropertyValue<DigitalWaveformStateManagement>(MemberNameDataStateManagement); }
            set { SetPropertyValue(MemberNameDataStateManagement, value); }
        }
        
        public void EditPlots()
        {
            // Items are cleared before the modal editor opens so the panel is rebuilt afterwards.
            Items.Clear();
            DesignUtility.LaunchEditor((System.ComponentModel.IComponent)Target, MemberNamePlots);
        }

        /// <summary>
        /// Adds an Edit Plots Designer Verb
        /// </summary>
        public void AddEditPlotsDesignerVerb()
        {
            AddMethodItem(MemberNameEditPlots, DisplayNameEditPlots, CategoryWaveformPlot,
                GetPropertyDescription(MemberNamePlots), false);
        }

        public void EditSignalPlotTemplate()
        {
            Items.Clear();
            DesignUtility.LaunchEditor((System.ComponentModel.IComponent)Target, MemberNameSignalPlotTemplate);
        }

        /// <summary>
        /// Adds an Edit Template Designer Verb
        /// </summary>
        public void AddEditSignalPlotTemplateDesignerVerb()
        {
            AddMethodItem(MemberNameEditSignalPlotTemplate, DisplayNameEditSignalPlotTemplate, CategorySignalPlot,
                GetPropertyDescription(MemberNameSignalPlotTemplate), false);
        }

        public void EditWaveformPlotTemplate()
        {
            Items.Clear();
            DesignUtility.LaunchEditor((System.ComponentModel.IComponent)Target, MemberNameWaveformPlotTemplate);
        }

        /// <summary>
        /// Adds an Edit Template Designer Verb
        /// </summary>
        public void AddEditWaveformPlotTemplateDesignerVerb()
        {
            AddMethodItem(MemberNameEditWaveformPlotTemplate, DisplayNameEditWaveformPlotTemplate,
                CategoryWaveformPlot, GetPropertyDescription(MemberNameWaveformPlotTemplate), false);
        }

        #region HorizontalAxis

        /// <summary>
        /// Gets or sets the HorizontalAxisDisplayMode of the DigitalWaveformGraph to show in the designer property grid.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor("NationalInstruments.UI.Internal.Design.DigitalAxisDisplayModeEditor", typeof(UITypeEditor))]
        public DigitalAxisDisplayMode XAxisDisplayMode
        {
            get { return GetPropertyValue<DigitalAxisDisplayMode>(Target.XAxis, MemberNameAxisDisplayMode); }
            set { SetPropertyValue(Target.XAxis, MemberNameAxisDisplayMode, value); }
        }


        /// <summary>
        /// Gets or sets the HorizontalAxisCaption of the DigitalWaveformGraph to show in the designer property grid.
        /// </summary>
        public string XAxisCaption
        {
            get { return GetPropertyValue<string>(Target.XAxis, MemberNameAxisCaption); }
            set { SetPropertyValue(Target.XAxis, MemberNameAxisCaption, value); }
        }

        /// <summary>
        /// Gets or sets the HorizontalAxisPosition of the DigitalWaveformGraph to show in the designer property grid.
        /// </summary>
        [Editor(typeof(DigitalXAxisPositionEditor), typeof(UITypeEditor))]
        public XAxisPosition XAxisPosition
        {
            get { return GetPropertyValue<XAxisPosition>(Target.XAxis, MemberNameAxisPosition); }
            set { SetPropertyValue(Target.XAxis, MemberNameAxisPosition, value); }
        }


        /// <summary>
        /// Gets or sets the HorizontalAxisLabelFormat of the DigitalWaveformGraph to show in the designer 
        /// property grid.
        /// </summary>
        public FormatString XAxisLabelFormat
        {
            get
            {
                return GetPropertyValue<FormatString>(Target.XAxis.MajorDivisions,
                    MemberNameAxisLabelFormat);
            }
            set
            {
                // LabelFormat lives on MajorDivisions, so the parent axis and its MajorDivisions
                // member are passed along with the change.
                SetPropertyValue(Target.XAxis.MajorDivisions, MemberNameAxisLabelFormat, value,
                    Target.XAxis, MemberNameAxisMajorDivisions);
            }
        }
        #endregion HorizontalAxis

        /// <summary>
        /// Gets the components in context for designer serialization.
        /// </summary>
        public override object[] Context
        {
            get
            {
                // Adds XAxis to the base components so edits made through the axis items are
                // serialized with the control.
                System.Collections.Generic.List<object> context = 
                    new System.Collections.Generic.List<object>(base.Context);
                context.Add(Target.XAxis);
                return context.ToArray();
            }
        }
    }
} // NationalInstruments.UI.Internal.Design
