/*
 * Builds the smart-tag panel for digital waveform graphs. AddActionItems registers grouped
 * property and method items for the graph, the signal plot, the waveform plot and the X axis. The
 * properties below back those items by reading and writing the control through GetPropertyValue
 * and SetPropertyValue. Axis items are routed to Target.XAxis, or to its MajorDivisions for the
 * label format. Which interaction-mode item is shown depends on whether the target is a Windows
 * Forms control or a web forms control. The Edit methods clear the panel's items and then open the
 * designer editor for the named control member.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Design;

using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

using WinForms = System.Windows.Forms;

namespace NationalInstruments.Design.UI
{
	internal class DigitalWaveformGraphDesignerActionList<TControl, TService> : GraphDesignerActionList<TControl, TService>
		where TControl : class, IDigitalWaveformGraph
		where TService : IDesignerActionServiceProvider
	{
		#region Member Name Constants

		/// <summary>
		/// Category strings also serve as header text, because AddHeaderItem is given the same
		/// value for both arguments.
		/// </summary>
		protected const string CategoryWaveformPlot = "Waveform Plot";
		protected const string CategorySignalPlot = "Signal Plot";
		protected const string CategoryXAxis = "XAxis";
		/// <summary>
		/// These name properties on this list, not on the control. The extra argument passed to
		/// AddPropertyItem maps both of them onto the control's MemberNameInteractionMode member.
		/// </summary>
		protected const string MemberNameWindowsDigitalInteractionMode = "WindowsDigitalInteractionMode";
		protected const string MemberNameWebDigitalInteractionMode = "WebDigitalInteractionMode";

		protected const string MemberNameDigitalGraphDisplayMode = "DisplayMode";
        protected const string DisplayNameDigitalGraphDisplayMode = "Display Mode";

        protected const string MemberNameShowGroupLines = "ShowGroupLines";
        protected const string DisplayNameShowGroupLines = "Show Group Lines";
        
        protected const string MemberNamePlots = "Plots";
        /// <summary>
        /// Each Alias names the method on this class that a method item invokes. The matching
        /// non-alias name is the control property whose description is shown and whose editor is
        /// launched.
        /// </summary>
        protected const string MemberNamePlotsAlias = "EditPlots";
        protected const string DisplayNamePlots = "Edit Plots ...";

        protected const string MemberNameDataStateManagement = "DataStateManagement";
        protected const string DisplayNameDataStateManagement = "Data State Management";

		protected const string MemberNamePlotHeight = "PlotHeight";
		protected const string DisplayNamePlotHeight = "Plot Height";

		protected const string MemberNameSignalPlotTemplate = "SignalPlotTemplate";
        protected const string MemberNameSignalPlotTemplateAlias = "EditSignalPlotTemplate";
		protected const string DisplayNameSignalPlotTemplate = "Edit Template ...";

		protected const string MemberNameSignalPlotPadding = "SignalPlotPadding";
        protected const string DisplayNameSignalPlotPadding = "Padding";

		protected const string MemberNameWaveformPlotTemplate = "WaveformPlotTemplate";
        protected const string MemberNameWaveformPlotTemplateAlias = "EditWaveformPlotTemplate";
		protected const string DisplayNameWaveformPlotTemplate = "Edit Template ...";

		protected const string MemberNameWaveformPlotPadding = "WaveformPlotPadding";
        protected const string DisplayNameWaveformPlotPadding = "Padding";

        /// <summary>
        /// XAxis* names are properties on this list. The Axis* names are the matching members on
        /// the axis object these properties forward to.
        /// </summary>
        protected const string MemberNameXAxisDisplayMode = "XAxisDisplayMode";
        protected const string MemberNameAxisDisplayMode = "DisplayMode";
        protected const string DisplayNameXAxisDisplayMode = "Display Mode";

        protected const string MemberNameXAxisCaption = "XAxisCaption";
        protected const string MemberNameAxisCaption = "Caption";
        protected const string DisplayNameXAxisCaption = "Caption";

        protected const string MemberNameXAxisPosition = "XAxisPosition";
        protected const string MemberNameAxisPosition = "Position";
        protected const string DisplayNameXAxisPosition = "Position";

        protected const string MemberNameXAxisLabelFormat = "XAxisLabelFormat";
        protected const string MemberNameAxisLabelFormat = "LabelFormat";
        protected const string DisplayNameXAxisLabelFormat = "Label Format";
        #endregion

		public DigitalWaveformGraphDesignerActionList(TControl target, TService designerService)
			: base(target, designerService)
		{ }

		protected override void AddActionItems()
		{
            AddPropertyItem(MemberNameCaption, DisplayNameCaption, CategoryGraph);
            AddPropertyItem(MemberNameDigitalGraphDisplayMode, DisplayNameDigitalGraphDisplayMode, CategoryGraph);
			// Windows Forms is checked first. A target that is neither a Windows Forms control nor
			// a web forms control gets no interaction-mode item, and only web forms targets get
			// Data State Management.
			if (Target is WinForms.Control)
			{
				AddPropertyItem(MemberNameWindowsDigitalInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryGraph);
			}
			else if (NationalInstruments.Restricted.ControlBroker.IsWebForms(Target))
			{
				AddPropertyItem(MemberNameWebDigitalInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryGraph);
                AddPropertyItem(MemberNameDataStateManagement, DisplayNameDataStateManagement, CategoryGraph);
			}

			// Still placed in the Graph category, after the branch above.
			AddPropertyItem(MemberNamePlotHeight, DisplayNamePlotHeight, CategoryGraph);
			
			// Each header is added just before the items of its category.
			AddHeaderItem(CategorySignalPlot, CategorySignalPlot);
			AddPropertyItem(MemberNameSignalPlotPadding, DisplayNameSignalPlotPadding, CategorySignalPlot);
			AddEditSignalPlotTemplateDesignerVerb();

			AddHeaderItem(CategoryWaveformPlot, CategoryWaveformPlot);
			AddPropertyItem(MemberNameWaveformPlotPadding, DisplayNameWaveformPlotPadding, CategoryWaveformPlot);
			AddEditWaveformPlotTemplateDesignerVerb();
			// The Edit Plots item goes into the Waveform Plot category, because that is the
			// category argument AddEditPlotsDesignerVerb passes.
			AddEditPlotsDesignerVerb();

			AddHeaderItem(CategoryXAxis, CategoryXAxis);
			// These overloads take the object that owns the member. Caption, display mode and
			// position live on the axis, but label format lives on its MajorDivisions.
			AddPropertyItem(Target.XAxis, MemberNameXAxisCaption, DisplayNameXAxisCaption, MemberNameAxisCaption, CategoryXAxis);
			AddPropertyItem(Target.XAxis, MemberNameXAxisDisplayMode, DisplayNameXAxisDisplayMode, MemberNameAxisDisplayMode, CategoryXAxis);
			AddPropertyItem(Target.XAxis.MajorDivisions, MemberNameXAxisLabelFormat, DisplayNameXAxisLabelFormat, MemberNameAxisLabelFormat, CategoryXAxis);
			AddPropertyItem(Target.XAxis, MemberNameXAxisPosition, DisplayNameXAxisPosition, MemberNameAxisPosition, CategoryXAxis);

			// The tool strip verb is added only for Windows Forms targets.
			if (Target is WinForms.Control)
			{
				AddCreateToolStripDesignerVerb();
			}
		}
			
		#region Properties

		/// <summary>
		/// Both interaction-mode properties read and write the same control member with different
		/// enum types. Only one of them is registered for a given target.
		/// </summary>
		public DigitalWaveformGraphInteractionModes WindowsDigitalInteractionMode
		{
			get { return GetPropertyValue<DigitalWaveformGraphInteractionModes>(MemberNameInteractionMode); }
			set { SetPropertyValue(MemberNameInteractionMode, value); }
		}

		public DigitalWaveformGraphWebInteractionModes WebDigitalInteractionMode
		{
			get { return GetPropertyValue<DigitalWaveformGraphWebInteractionModes>(MemberNameInteractionMode); }
			set { SetPropertyValue(MemberNameInteractionMode, value); }
		}

		public DigitalWaveformGraphDisplayMode DisplayMode
		{
			get { return GetPropertyValue<DigitalWaveformGraphDisplayMode>(MemberNameDigitalGraphDisplayMode); }
			set { SetPropertyValue(MemberNameDigitalGraphDisplayMode, value); }
		}

        public bool ShowGroupLines
        {
            get { return GetPropertyValue<bool>(MemberNameShowGroupLines); }
            set { SetPropertyValue(MemberNameShowGroupLines, value); }
        }

		public int PlotHeight
		{
			get { return GetPropertyValue<int>(MemberNamePlotHeight); }
			set { SetPropertyValue(MemberNamePlotHeight, value); }
		}

		public int SignalPlotPadding
		{
			get { return GetPropertyValue<int>(MemberNameSignalPlotPadding); }
			set { SetPropertyValue(MemberNameSignalPlotPadding, value); }
		}

		public int WaveformPlotPadding
		{
			get { return GetPropertyValue<int>(MemberNameWaveformPlotPadding); }
			set { SetPropertyValue(MemberNameWaveformPlotPadding, value); }
		}

		/// <summary>
		/// Invoked by the method item registered under MemberNamePlotsAlias. The target is cast to
		/// IComponent for DesignUtility.LaunchEditor.
		/// </summary>
		public void EditPlots()
		{
			Items.Clear();
			DesignUtility.LaunchEditor((IComponent)Target, MemberNamePlots);
		}

		public void AddEditPlotsDesignerVerb()
		{
            // The item's description is taken from the control's Plots property, not written here.
            AddMethodItem(MemberNamePlotsAlias, DisplayNamePlots, CategoryWaveformPlot, GetPropertyDescription(MemberNamePlots), false);
		}

		public void EditSignalPlotTemplate()
		{
			Items.Clear();
			DesignUtility.LaunchEditor((IComponent)Target, MemberNameSignalPlotTemplate);
		}

		public void AddEditSignalPlotTemplateDesignerVerb()
		{
            AddMethodItem(MemberNameSignalPlotTemplateAlias, DisplayNameSignalPlotTemplate, CategorySignalPlot, GetPropertyDescription(MemberNameSignalPlotTemplate), false);
		}

		public void EditWaveformPlotTemplate()
		{
			Items.Clear();
			DesignUtility.LaunchEditor((IComponent)Target, MemberNameWaveformPlotTemplate);
		}

		public void AddEditWaveformPlotTemplateDesignerVerb()
		{
            AddMethodItem(MemberNameWaveformPlotTemplateAlias, DisplayNameWaveformPlotTemplate, CategoryWaveformPlot, GetPropertyDescription(MemberNameWaveformPlotTemplate), false);
		}

        public DigitalWaveformStateManagement DataStateManagement
        {
            get { return GetPropertyValue<DigitalWaveformStateManagement>(MemberNameDataStateManagement); }
            set { SetPropertyValue(MemberNameDataStateManagement, value); }
        }

        /// <summary>
        /// The editor type is given by name. RefreshProperties.Repaint makes the property grid
        /// repaint after this value changes.
        /// </summary>
        [Editor("NationalInstruments.Design.UI.DigitalAxisDisplayModeEditor", typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.Repaint)]
		public DigitalAxisDisplayMode XAxisDisplayMode
		{
			get { return GetPropertyValue<DigitalAxisDisplayMode>(Target.XAxis, MemberNameAxisDisplayMode); }
			set { SetPropertyValue(Target.XAxis, MemberNameAxisDisplayMode, value); }
		}

		public string XAxisCaption
		{
			get { return GetPropertyValue<string>(Target.XAxis, MemberNameAxisCaption); }
			set { SetPropertyValue(Target.XAxis, MemberNameAxisCaption, value); }
		}

        [Editor(typeof(DigitalXAxisPositionEditor), typeof(UITypeEditor))]
        public XAxisPosition XAxisPosition
        {
            get { return GetPropertyValue<XAxisPosition>(Target.XAxis, MemberNameAxisPosition); }
            set { SetPropertyValue(Target.XAxis, MemberNameAxisPosition, value); }
        }

        /// <summary>
        /// Reads and writes MajorDivisions, not the axis itself.
        /// </summary>
        public FormatString XAxisLabelFormat
		{
			get { return GetPropertyValue<FormatString>(Target.XAxis.MajorDivisions, MemberNameAxisLabelFormat); }
			set { SetPropertyValue(Target.XAxis.MajorDivisions, MemberNameAxisLabelFormat, value); }
		}

		/// <summary>
		/// Appends the X axis after the base class's context objects, since three of the items here
		/// edit the axis rather than the control.
		/// </summary>
		public override object[] Context
		{
			get
			{
				List<object> list = new List<object>(base.Context);
				list.Add(Target.XAxis);
				return list.ToArray();
			}
		}

		#endregion
    }
}
