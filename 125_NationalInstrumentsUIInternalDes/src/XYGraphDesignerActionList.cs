/*
 * Builds the designer smart-tag panel for an XY graph and exposes the settings of the graph's
 * first plot, first X axis and first Y axis as properties of this list. AddActionItems adds a
 * header and property items for each of these sections only when its collection is non-empty, then
 * adds verbs that open collection editors. Each property reads or writes the same-named member on
 * the current first element through GetPropertyValue and SetPropertyValue, so it always follows
 * whatever element is at index 0 at call time. Context adds those three elements to the base
 * context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
	internal class XYGraphDesignerActionList<TControl, TService> : GraphDesignerActionList<TControl, TService>
		where TControl : class, IXYGraph
		where TService : IDesignerActionServiceProvider
	{
		/// <summary>
		/// Section captions used both as header text and as the category of the items placed under
		/// them.
		/// </summary>
		protected const string CategoryPlot = "Plot";
		protected const string CategoryXAxis = "XAxis";
		protected const string CategoryYAxis = "YAxis";

		protected const string XAxisMemberNamePrefix = "XAxis";
		protected const string YAxisMemberNamePrefix = "YAxis";
		protected const string PlotMemberNamePrefix = "Plot";

		/// <summary>
		/// MemberName constants name the property on the plot, axis or divisions object that is
		/// read or written; the paired DisplayName constants are the text shown in the panel.
		/// </summary>
		protected const string MemberNameAxisCaption = "Caption";
		protected const string DisplayNameAxisCaption = "Caption";
		protected const string MemberNameAxisLabelFormat = "LabelFormat";
		protected const string DisplayNameAxisLabelFormat = "Label Format";
		protected const string MemberNameAxisRange = "Range";
		protected const string DisplayNameAxisRange = "Range";
		protected const string MemberNameAxisMode = "Mode";
		protected const string DisplayNameAxisMode = "Mode";
		protected const string MemberNameAxisInteractionMode = "InteractionMode";
		protected const string DisplayNameAxisInteractionMode = "Interaction Mode";

		protected const string MemberNamePlotAntiAliased = "AntiAliased";
		protected const string DisplayNamePlotAntiAliased = "Anti Aliased";
		protected const string MemberNamePlotLineColor = "LineColor";
		protected const string DisplayNamePlotLineColor = "Line Color";
		protected const string MemberNamePlotLineStyle = "LineStyle";
		protected const string DisplayNamePlotLineStyle = "Line Style";
		protected const string MemberNamePlotPointColor = "PointColor";
		protected const string DisplayNamePlotPointColor = "Point Color";
		protected const string MemberNamePlotPointStyle = "PointStyle";
		protected const string DisplayNamePlotPointStyle = "Point Style";
		protected const string MemberNamePlotHistoryCapacity = "HistoryCapacity";
		protected const string DisplayNamePlotHistoryCapacity = "History Capacity";
		protected const string MemberNamePlotToolTipsEnabled = "ToolTipsEnabled";
		protected const string DisplayNamePlotToolTipsEnabled = "Show Tooltips";
		protected const string MemberNamePlotDataStateManagement = "DataStateManagement";
		protected const string DisplayNamePlotDataStateManagement = "Data State Management";

		/// <summary>
		/// Collection property names passed to the collection editor and used to look up verb
		/// descriptions, paired with the verb method names on this class.
		/// </summary>
		protected const string MemberNamePlots = "Plots";
		protected const string MemberNameEditPlots = "EditPlots";
		protected const string DisplayNameEditPlots = "Edit Plots ...";
		protected const string MemberNameXAxes = "XAxes";
		protected const string MemberNameEditXAxes = "EditXAxes";
		protected const string DisplayNameEditXAxes = "Edit XAxes ...";
		protected const string MemberNameYAxes = "YAxes";
		protected const string MemberNameEditYAxes = "EditYAxes";
		protected const string DisplayNameEditYAxes = "Edit YAxes ...";
		protected const string MemberNameCursors = "Cursors";
		protected const string MemberNameEditCursors = "EditCursors";
		protected const string DisplayNameEditCursors = "Edit Cursors ...";
		protected const string MemberNameAnnotations = "Annotations";
		protected const string MemberNameEditAnnotations = "EditAnnotations";
		protected const string DisplayNameEditAnnotations = "Edit Annotations ...";

		public XYGraphDesignerActionList(TControl target, TService designerService)
			: base(target, designerService)
		{ }

		protected override void AddActionItems()
		{
			AddPropertyItem("Caption", "Caption", CategoryGraph);
			// Windows Forms and Web Forms graphs bind the interaction mode item to different
			// members; a target that is neither gets no interaction mode item.
			if (Target is System.Windows.Forms.Control)
			{
				AddPropertyItem(MemberNameWindowsInteractionMode, "Interaction Mode", "InteractionMode", CategoryGraph);
			}
			else if (ControlBroker.IsWebForms(Target))
			{
				AddPropertyItem(MemberNameWebInteractionMode, "Interaction Mode", "InteractionMode", CategoryGraph);
			}

			// Each section is built only when its collection has an element, because the
			// properties behind its items act on element 0.
			if (HasDefaultPlot())
			{
				AddHeaderItem(CategoryPlot, CategoryPlot);
				XYPlot defaultPlot = GetDefaultPlot();

				// Tooltips are offered only for Windows Forms graphs and data state management
				// only for Web Forms graphs; the remaining plot items apply to both.
				if (Target is System.Windows.Forms.Control)
				{
					// The second argument is the name of this list's own property, which relays to
					// the member named by the fourth argument on the plot.
					AddPropertyItem(defaultPlot, "PlotToolTipsEnabled", DisplayNamePlotToolTipsEnabled, MemberNamePlotToolTipsEnabled, CategoryPlot);
				}
                if (ControlBroker.IsWebForms(Target))
                {
                    AddPropertyItem(defaultPlot, "PlotDataStateManagement", DisplayNamePlotDataStateManagement, MemberNamePlotDataStateManagement, CategoryPlot);
                }
				AddPropertyItem(defaultPlot, "PlotHistoryCapacity", DisplayNamePlotHistoryCapacity, MemberNamePlotHistoryCapacity, CategoryPlot);
				AddPropertyItem(defaultPlot, "PlotLineColor", DisplayNamePlotLineColor, MemberNamePlotLineColor, CategoryPlot);
				AddPropertyItem(defaultPlot, "PlotLineStyle", DisplayNamePlotLineStyle, MemberNamePlotLineStyle, CategoryPlot);
				AddPropertyItem(defaultPlot, "PlotPointColor", DisplayNamePlotPointColor, MemberNamePlotPointColor, CategoryPlot);
				AddPropertyItem(defaultPlot, "PlotPointStyle", DisplayNamePlotPointStyle, MemberNamePlotPointStyle, CategoryPlot);
				AddEditPlotsDesignerVerb();
			}

			if (HasDefaultXAxis())
			{
				AddHeaderItem(CategoryXAxis, CategoryXAxis);
				XAxis defaultXAxis = GetDefaultXAxis();
				AddPropertyItem(defaultXAxis, "XAxisCaption", DisplayNameAxisCaption, MemberNameAxisCaption, CategoryXAxis);
				AddPropertyItem(defaultXAxis, "XAxisInteractionMode", DisplayNameAxisInteractionMode, MemberNameAxisInteractionMode, CategoryXAxis);
				// The label format is held by the axis's MajorDivisions object rather than the
				// axis itself, so that object is the item's target.
				AddPropertyItem(defaultXAxis.MajorDivisions, "XAxisLabelFormat", DisplayNameAxisLabelFormat, MemberNameAxisLabelFormat, CategoryXAxis);
				AddPropertyItem(defaultXAxis, "XAxisMode", DisplayNameAxisMode, MemberNameAxisMode, CategoryXAxis);
				AddPropertyItem(defaultXAxis, "XAxisRange", DisplayNameAxisRange, MemberNameAxisRange, CategoryXAxis);
				AddEditXAxesDesignerVerb();
			}

			// The Y section mirrors the X section but has no Mode item.
			if (HasDefaultYAxis())
			{
				AddHeaderItem(CategoryYAxis, CategoryYAxis);
				YAxis defaultYAxis = GetDefaultYAxis();
				AddPropertyItem(defaultYAxis, "YAxisCaption", DisplayNameAxisCaption, MemberNameAxisCaption, CategoryYAxis);
				AddPropertyItem(defaultYAxis, "YAxisInteractionMode", DisplayNameAxisInteractionMode, MemberNameAxisInteractionMode, CategoryYAxis);
				AddPropertyItem(defaultYAxis.MajorDivisions, "YAxisLabelFormat", DisplayNameAxisLabelFormat, MemberNameAxisLabelFormat, CategoryYAxis);
				AddPropertyItem(defaultYAxis, "YAxisRange", DisplayNameAxisRange, MemberNameAxisRange, CategoryYAxis);
				AddEditYAxesDesignerVerb();
			}

			// The cursor and annotation verbs go under the default category and are added even
			// when the graph has no plots or axes.
			AddEditCursorsDesignerVerb();
			AddEditAnnotationsDesignerVerb();
			AddAutoFormatDesignerVerb();
			// Creating a tool strip is offered only when the graph is a Windows Forms control.
			if (Target is System.Windows.Forms.Control)
			{
				AddCreateToolStripDesignerVerb();
			}
		}

		#region XY Axis Properties

		/// <summary>
		/// The X axis properties index XAxes[0] directly, so they need at least one X axis;
		/// AddActionItems adds their items only when HasDefaultXAxis is true.
		/// </summary>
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

		public Range XAxisRange
		{
			get { return GetPropertyValue<Range>(Target.XAxes[0], MemberNameAxisRange); }
			set { SetPropertyValue(Target.XAxes[0], MemberNameAxisRange, value); }
		}

		public AxisMode XAxisMode
		{
			get { return GetPropertyValue<AxisMode>(Target.XAxes[0], MemberNameAxisMode); }
			set { SetPropertyValue(Target.XAxes[0], MemberNameAxisMode, value); }
		}

		public ScaleInteractionMode XAxisInteractionMode
		{
			get { return GetPropertyValue<ScaleInteractionMode>(Target.XAxes[0], MemberNameAxisInteractionMode); }
			set { SetPropertyValue(Target.XAxes[0], MemberNameAxisInteractionMode, value); }
		}

		/// <summary>
		/// The Y axis properties go through GetDefaultYAxis, which gives null when YAxes is empty;
		/// their items are added only when an axis exists.
		/// </summary>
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

		public Range YAxisRange
		{
			get { return GetPropertyValue<Range>(GetDefaultYAxis(), MemberNameAxisRange); }
			set { SetPropertyValue(GetDefaultYAxis(), MemberNameAxisRange, value); }
		}

		public ScaleInteractionMode YAxisInteractionMode
		{
			get { return GetPropertyValue<ScaleInteractionMode>(GetDefaultYAxis(), MemberNameAxisInteractionMode); }
			set { SetPropertyValue(GetDefaultYAxis(), MemberNameAxisInteractionMode, value); }
		}

		private bool HasDefaultPlot()
		{
			return Target.GetPlotCollection().Count > 0;
		}

		/// <summary>
		/// Gives null when there are no plots, and also when the first plot is not an XYPlot
		/// because of the as cast.
		/// </summary>
		private XYPlot GetDefaultPlot()
		{
			if (HasDefaultPlot())
			{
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

		#endregion XY Axis Properties

		#region XY Plot Properties

		public bool PlotAntiAliased
		{
			get { return GetPropertyValue<bool>(GetDefaultPlot(), MemberNamePlotAntiAliased); }
			set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotAntiAliased, value); }
		}

		/// <summary>
		/// Repaint makes the property grid redraw after a color change so the color swatch shown is
		/// current.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color PlotLineColor
		{
			get { return GetPropertyValue<System.Drawing.Color>(GetDefaultPlot(), MemberNamePlotLineColor); }
			set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotLineColor, value); }
		}

		/// <summary>
		/// Uses PlotLineStyleEditor as the drop-down editor for this value in the property grid.
		/// </summary>
		[System.ComponentModel.Editor(typeof(PlotLineStyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public LineStyle PlotLineStyle
		{
			get { return GetPropertyValue<LineStyle>(GetDefaultPlot(), MemberNamePlotLineStyle); }
			set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotLineStyle, value); }
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color PlotPointColor
		{
			get { return GetPropertyValue<System.Drawing.Color>(GetDefaultPlot(), MemberNamePlotPointColor); }
			set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotPointColor, value); }
		}

		[System.ComponentModel.Editor(typeof(PlotPointStyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public PointStyle PlotPointStyle
		{
			get { return GetPropertyValue<PointStyle>(GetDefaultPlot(), MemberNamePlotPointStyle); }
			set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotPointStyle, value); }
		}

		public int PlotHistoryCapacity
		{
			get { return GetPropertyValue<int>(GetDefaultPlot(), MemberNamePlotHistoryCapacity); }
			set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotHistoryCapacity, value); }
		}

		public bool PlotToolTipsEnabled
		{
			get { return GetPropertyValue<bool>(GetDefaultPlot(), MemberNamePlotToolTipsEnabled); }
			set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotToolTipsEnabled, value); }
		}

        public XYDataStateManagement PlotDataStateManagement
        {
            get { return GetPropertyValue<XYDataStateManagement>(GetDefaultPlot(), MemberNamePlotDataStateManagement); }
            set { SetPropertyValue(GetDefaultPlot(), MemberNamePlotDataStateManagement, value); }
        }

        #endregion XY Plot Properties

		#region Verbs

		/// <summary>
		/// The verb's description is taken from the description of the Plots collection property.
		/// </summary>
		public void AddEditPlotsDesignerVerb()
		{
			AddMethodItem(MemberNameEditPlots, DisplayNameEditPlots, CategoryPlot, GetPropertyDescription(MemberNamePlots), false);
		}

		/// <summary>
		/// Clears the panel's items before opening the editor; they were built around the plot at
		/// index 0, which the collection editor can remove or replace.
		/// </summary>
		public void EditPlots()
		{
			Items.Clear();
			DesignUtility.LaunchEditor((IComponent)Target, MemberNamePlots);
		}

		public void AddEditXAxesDesignerVerb()
		{
			AddMethodItem(MemberNameEditXAxes, DisplayNameEditXAxes, CategoryXAxis, GetPropertyDescription(MemberNameXAxes), false);
		}

		public void AddEditYAxesDesignerVerb()
		{
			AddMethodItem(MemberNameEditYAxes, DisplayNameEditYAxes, CategoryYAxis, GetPropertyDescription(MemberNameYAxes), false);
		}

		public void AddEditCursorsDesignerVerb()
		{
			AddMethodItem(MemberNameEditCursors, DisplayNameEditCursors, CategoryDefault, GetPropertyDescription(MemberNameCursors), false);
		}

		public void AddEditAnnotationsDesignerVerb()
		{
			AddMethodItem(MemberNameEditAnnotations, DisplayNameEditAnnotations, CategoryDefault, GetPropertyDescription(MemberNameAnnotations), false);
		}

		public void EditXAxes()
		{
			Items.Clear();
			DesignUtility.LaunchEditor((IComponent)Target, MemberNameXAxes);
		}

		public void EditYAxes()
		{
			Items.Clear();
			DesignUtility.LaunchEditor((IComponent)Target, MemberNameYAxes);
		}

		public void EditCursors()
		{
			Items.Clear();
			DesignUtility.LaunchEditor((IComponent)Target, MemberNameCursors);
		}

		public void EditAnnotations()
		{
			Items.Clear();
			DesignUtility.LaunchEditor((IComponent)Target, MemberNameAnnotations);
		}

		#endregion Verbs

		/// <summary>
		/// The appended entries may be null when the graph has no plots or no axes, or when the
		/// first plot is not an XYPlot; they are always added in the order plot, X axis, Y axis
		/// after the base entries.
		/// </summary>
		public override object[] Context
		{
			get
			{
				List<object> result = new List<object>(base.Context);
				result.AddRange(new object[]
				{
					GetDefaultPlot(),
					GetDefaultXAxis(),
					GetDefaultYAxis()
				});
				return result.ToArray();
			}
		}
	}
}
