/*
 * Hosts a Web Forms graph control that shows digital waveforms, and forwards nearly all of its
 * settings and data to a DigitalWaveformGraphManager reached through the base class's Manager.
 * Waveforms enter through PlotWaveform, PlotWaveforms or BindingData. EnsurePlotsForWaveforms
 * first clones plot and signal-plot templates until the collections are large enough, and only
 * then does the manager receive the data. Across requests, plots, axis settings and waveforms are
 * written to view state and to the pluggable DataStateManagement store, and are read back in a
 * fixed order. Postbacks, refresh callbacks and XML remote calls become zoom, click and range
 * actions on the manager. Manager expand and collapse notifications are rewrapped and raised as
 * this control's own events.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;
using NationalInstruments.UI.WebForms.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WebForms
{
	#region DigitalWaveformGraph
	/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/*' />
	[Description("The class for Measurement Studio Web Forms graphs that accept digital waveform data.")]
	[ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [LicenseProvider(typeof(NationalInstruments.UI.WebForms.Internal.WebFormsLicenseProvider))]
    [DefaultProperty("Plots")]
	[DefaultEvent("DataChanged")]
	[Designer("NationalInstruments.UI.Internal.Design.WebForms.DigitalWaveformGraphDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
	public class DigitalWaveformGraph : Graph, IDigitalWaveformGraph
	{
		#region Constructor
		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/constructor[@name="()"]/*' />
        public DigitalWaveformGraph() : base()
		{
			// Validates the component licence before any state is built, so an unlicensed use
			// throws here and no manager events get subscribed. The License object returned by
			// Validate is disposed at once because only the check is needed.
			LicenseManager.Validate(typeof(DigitalWaveformGraph), this).Dispose();

            // The state store is assigned before anything else so that DataStateManagement never
            // returns null, even while the remaining setup runs.
            state = DefaultStateManagement;
            // Plots is a typed view over the manager's own waveform plot collection, so adding to
            // Plots adds to what the manager draws.
            plots = new DigitalWaveformPlotCollection(DigitalWaveformGraphManager.WaveformPlots);
            // The digital cursor set is built on top of the base graph's cursor set instead of
            // replacing it.
            mouseCursors = new DigitalWaveformGraphWebInteractionMouseCursors(base.InteractionMouseCursors);

            // These defaults are set through the public setters so the manager receives them.
            // ShouldSerializeGroupLineColor and ShouldSerializeGroupNodeColor compare against the
            // same constants, so these colours are not persisted unless a user changes them.
            GroupLineColor = GroupLineColorDefault;
            GroupNodeColor = GroupNodeColorDefault;

            // Setting the mode through the property, not the field, also pushes the
            // expand/collapse bit down to the manager.
            InteractionMode = DefaultInteractionMode;

			ScrollBarStyle = DefaultScrollBarStyle;

            // The four expand/collapse handlers and the DataChanged handler are the only route by
            // which manager notifications reach subscribers of this control. Dispose removes each
            // of them with an equal delegate.
            DigitalWaveformGraphManager.BeforeCollapseWaveform += new ControlElementActionCancelEventHandler(OnManagerBeforeCollapseWaveform);
            DigitalWaveformGraphManager.BeforeExpandWaveform += new ControlElementActionCancelEventHandler(OnManagerBeforeExpandWaveform);
            DigitalWaveformGraphManager.AfterCollapseWaveform += new ControlElementActionCancelEventHandler(OnManagerAfterCollapseWaveform);
            DigitalWaveformGraphManager.AfterExpandWaveform += new ControlElementActionCancelEventHandler(OnManagerAfterExpandWaveform);

            DigitalWaveformGraphManager.DataChanged += new EventHandler(OnManagerDataChanged);
		}
		#endregion

		#region Dispose
		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="DigitalWaveformGraph"]/method[@name="Dispose"]/*' />
		protected override void Dispose(bool disposing)
		{
			// The IsDisposed check keeps a second Dispose(true) from unsubscribing handlers and
			// disposing plots twice.
			if (disposing && IsDisposed == false)
			{
                // A new delegate over the same instance method compares equal to the one added in
                // the constructor, so these removals detach the original handlers.
                DigitalWaveformGraphManager.DataChanged -= new EventHandler(OnManagerDataChanged);

                DigitalWaveformGraphManager.AfterExpandWaveform -= new ControlElementActionCancelEventHandler(OnManagerAfterExpandWaveform);
                DigitalWaveformGraphManager.AfterCollapseWaveform -= new ControlElementActionCancelEventHandler(OnManagerAfterCollapseWaveform);
                DigitalWaveformGraphManager.BeforeExpandWaveform -= new ControlElementActionCancelEventHandler(OnManagerBeforeExpandWaveform);
                DigitalWaveformGraphManager.BeforeCollapseWaveform -= new ControlElementActionCancelEventHandler(OnManagerBeforeCollapseWaveform);

                // The event lock brackets the loop so that disposing many plots does not fire a
                // manager notification for each one.
                DigitalWaveformGraphManager.BeginEventLock();
                // The loop walks from the last index down to the first. If disposing a plot takes
                // it out of the collection, the indices still to be visited stay valid.
                for (int i = this.plots.Count - 1; i >= 0; i--)
                    this.plots[i].Dispose();
                DigitalWaveformGraphManager.EndEventLock();
			}
			base.Dispose (disposing);
		}
		#endregion

		#region GetService
		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/method[@name="GetService(System.Type)"]/*' />
		protected override object GetService(Type serviceType)
		{
			// Two service types are answered here, and every other request falls through to the
			// base control.
			object result = null;

            if (serviceType == typeof(NationalInstruments.Restricted.ILegendItemSourceProvider))
            {
                // A fresh provider is created on each request. It holds only a reference to this
                // graph, so it always reads the current Plots collection.
                result = new LegendItemSourceProvider(this);
            }
            else if (serviceType == typeof(NationalInstruments.Restricted.DigitalWaveformGraphManager))
            {
                // This hands out the typed manager itself, so services can work on the same
                // manager this control writes to.
                result = DigitalWaveformGraphManager;
            }
            else
            {
                result = base.GetService(serviceType);
            }

			return result;
		}
		#endregion

		#region Public Properties
		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="Plots"]/*' />
		[Description("The collection of digital waveform plots.")]
		[Themeable(false), Category("Graph"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public DigitalWaveformPlotCollection Plots
		{
			get
			{
				// Every public member begins with this check, so touching a disposed graph fails
				// at once instead of reaching a released manager.
				ThrowExceptionIfDisposed();
                return plots;
            }
		}

		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="WaveformPlotTemplate"]/*' />
		[TypeConverter("NationalInstruments.UI.Converters.UnsitedObjectConverter, NationalInstruments.UI, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
		[Editor("NationalInstruments.Restricted.ExpandableObjectEditor, NationalInstruments.UI, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298", typeof(System.Drawing.Design.UITypeEditor))]
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true), Category("Graph"), Description("The waveform plot template.")]
		public DigitalWaveformPlot WaveformPlotTemplate
		{
			get
			{
				ThrowExceptionIfDisposed();
				// The template is owned by the manager. EnsurePlotsForWaveforms clones it, so
				// changes to it affect only plots created later.
				return DigitalWaveformGraphManager.WaveformPlotTemplate;
			}
		}

		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="SignalPlotTemplate"]/*' />
		[TypeConverter("NationalInstruments.UI.Converters.UnsitedObjectConverter, NationalInstruments.UI, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
		[Editor("NationalInstruments.Restricted.ExpandableObjectEditor, NationalInstruments.UI, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298", typeof(System.Drawing.Design.UITypeEditor))]
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true), Category("Graph"), Description("The signal plot template.")]
		public DigitalSignalPlot SignalPlotTemplate
		{
			get
			{
				ThrowExceptionIfDisposed();
				// The signal template is cloned once for each missing signal plot in
				// EnsurePlotsForWaveforms.
				return DigitalWaveformGraphManager.SignalPlotTemplate;
			}
		}

		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="InteractionMode"]/*' />
		[Category("Behavior"),Description("The user interactions that are supported by the graph.")]
        public DigitalWaveformGraphWebInteractionModes InteractionMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return interactionMode;
			}
			set
			{
				ThrowExceptionIfDisposed();

                // Zoom-around-point and plot-area click both act on a click in the plot area, so
                // asking for both at once is rejected. RaisePostBackEvent would otherwise have to
                // choose one of them, and it always picks zoom.
                if ((value & DigitalWaveformGraphWebInteractionModes.ZoomAroundPointOnXAxisAndMoveCursorOnPlot) != 0 &&
                    (value & DigitalWaveformGraphWebInteractionModes.PlotAreaClick) != 0)
                    throw Internal.ExceptionBuilder.InteractionModeCannotBeZoomAroundPointAndPlotAreaClick("value");

				// The field keeps every web-level flag. The manager receives only the
				// expand/collapse bit, because the other flags are handled by this control during
				// postbacks and rendering.
				interactionMode = value;
                // The mask leaves at most the ExpandCollapseWaveform flag, and the cast depends on
                // that flag having the same numeric value in both enums. For example,
                // ExpandCollapseWaveform plus XYEdit reaches the manager as ExpandCollapseWaveform
                // alone, and XYEdit alone reaches it as zero.
                DigitalWaveformGraphManager.InteractionMode = (DigitalWaveformGraphInteractionModes)(value & DigitalWaveformGraphWebInteractionModes.ExpandCollapseWaveform);
			}
		}
		/// <summary>
		/// The designer finds ShouldSerialize and Reset pairs by name through reflection. In this
		/// pair the value is compared with the local default, not asked of the manager.
		/// </summary>
		private bool ShouldSerializeInteractionMode()
		{
            // Compares the full web flag set, so any difference from ExpandCollapseWaveform alone,
            // including extra flags, causes the mode to be persisted.
            return (InteractionMode != DefaultInteractionMode);
		}
		private void ResetInteractionMode()
		{
			InteractionMode = DefaultInteractionMode;
		}

		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="InteractionMouseCursors"]/*' />
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance"), Description("The mouse cursors used for different interactions with the digital waveform graph control.")]
		public DigitalWaveformGraphWebInteractionMouseCursors InteractionMouseCursors
		{
			get
			{
				ThrowExceptionIfDisposed();
				return mouseCursors;
			}
		}

		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="DataStateManagement"]/*' />
		[Themeable(false), Category("Behavior")]
		[Description("The data state management strategy for the digital waveform data of the digital waveform graph.")]
		public DigitalWaveformStateManagement DataStateManagement
		{
			get
			{
				ThrowExceptionIfDisposed();
				// Never null. The constructor assigns the default and the setter refuses null.
				return state;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// A null store is refused because SaveDataState and LoadWaveformData call Save and
				// Load on it with no null check.
				if (value == null)
					throw Restricted.ExceptionBuilderBase.ArgumentNull("value");
				state = value;
			}
		}
		private bool ShouldSerializeDataStateManagement()
		{
			// The value is persisted only when it differs from the session-state default.
			return (DataStateManagement != DefaultStateManagement);
		}
		private void ResetDataStateManagement()
		{
			DataStateManagement = DefaultStateManagement;
		}

		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="DisplayMode"]/*' />
		[Category("Appearance"), Description("Determines whether the graph displays only signals or waveforms and signals.")]
		public DigitalWaveformGraphDisplayMode DisplayMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				// The display mode is held only by the manager. This property keeps no copy of its
				// own.
				return DigitalWaveformGraphManager.DisplayMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Enum.IsDefined accepts only named members, so a cast integer such as
				// (DigitalWaveformGraphDisplayMode)99 is rejected before it reaches the manager.
				if (!Enum.IsDefined(typeof(DigitalWaveformGraphDisplayMode), value))
					throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(DigitalWaveformGraphDisplayMode));

				DigitalWaveformGraphManager.DisplayMode = value;
			}
		}
		private bool ShouldSerializeDisplayMode()
		{
			// For properties stored in the manager, the manager decides by property key whether a
			// value differs from its default.
			return DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyDisplayMode);
		}
		private void ResetDisplayMode()
		{
			// Resetting asks the manager to restore its own default for this key. No value is
			// hard-coded on this side.
			DigitalWaveformGraphManager.ResetValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyDisplayMode);
		}

		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="XAxis"]/*' />
        [Themeable(false), NotifyParentProperty(true), Category("Graph"), Description("The x-axis for the digital waveform graph.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public DigitalXAxis XAxis
		{
			get
			{
				ThrowExceptionIfDisposed();
				// The axis objects belong to the manager and there is no setter, so callers change
				// axis settings on the object returned here.
				return DigitalWaveformGraphManager.DigitalXAxis;
			}
		}

		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="YAxis"]/*' />
        [Themeable(false), NotifyParentProperty(true), Category("Graph"), Description("The y-axis for the digital waveform graph.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public DigitalYAxis YAxis
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalWaveformGraphManager.DigitalYAxis;
			}
		}
		#endregion

		#region ScrollBar Properties
		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="ScrollBarBackColor"]/*' />
		[AmbientValue(typeof(Color), ""), Category("ScrollBars"), Description("The background color of the scroll bar.")]
        public Color ScrollBarBackColor
		{
			get
			{
				ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.ScrollBarBackColor;
			}
			set
			{
				ThrowExceptionIfDisposed();

                // Colours are passed straight through with no check. Whether one is persisted
                // depends on the manager's ShouldSerializeValue.
                DigitalWaveformGraphManager.ScrollBarBackColor = value;
			}
		}
		private bool ShouldSerializeScrollBarBackColor()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyScrollBarBackColor);
		}
		private void ResetScrollBarBackColor()
		{
			DigitalWaveformGraphManager.ResetValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyScrollBarBackColor);
		}

		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="ScrollBarForeColor"]/*' />
		[AmbientValue(typeof(Color), ""), Category("ScrollBars"), Description("The foreground color of the scroll bar.")]
        public Color ScrollBarForeColor
		{
			get
			{
				ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.ScrollBarForeColor;
			}
			set
			{
				ThrowExceptionIfDisposed();

                DigitalWaveformGraphManager.ScrollBarForeColor = value;
			}
		}
		private bool ShouldSerializeScrollBarForeColor()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyScrollBarForeColor);
		}
		private void ResetScrollBarForeColor()
		{
			DigitalWaveformGraphManager.ResetValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyScrollBarForeColor);
		}

		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="ScrollBarStyle"]/*' />
		[Category("ScrollBars"), Description("The scroll bar style.")]
		public ScrollBarStyle ScrollBarStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.ScrollBarStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
                // Style values are not checked against the enum, unlike the scroll position and
                // scroll mode setters below.
                DigitalWaveformGraphManager.ScrollBarStyle = value;
			}
		}
		private bool ShouldSerializeScrollBarStyle()
		{
			// The style is compared with the local Flat default, which the constructor also
			// assigns, so a new graph does not persist a style.
			return (ScrollBarStyle != DefaultScrollBarStyle);
		}
		private void ResetScrollBarStyle()
		{
			this.ScrollBarStyle = DefaultScrollBarStyle;
		}

		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="VerticalScrollPosition"]/*' />
		[Editor("NationalInstruments.UI.Internal.Design.DigitalWaveformGraphVerticalScrollPositionEditor, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298", typeof(System.Drawing.Design.UITypeEditor))]
		[Category("ScrollBars"), Description("The scroll position of the vertical scroll bar.")]
		public VerticalScrollPosition VerticalScrollPosition
		{
			get
			{
				ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.VerticalScrollPosition;
			}
			set
			{
				ThrowExceptionIfDisposed();

				// Only named positions are accepted, so an undefined value never reaches the
				// manager.
				if (!Enum.IsDefined(typeof(VerticalScrollPosition), value))
					throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(VerticalScrollPosition));

                DigitalWaveformGraphManager.VerticalScrollPosition = value;
			}
		}
		private bool ShouldSerializeVerticalScrollPosition()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyVerticalScrollPosition);
		}
		private void ResetVerticalScrollPosition()
		{
			DigitalWaveformGraphManager.ResetValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyVerticalScrollPosition);
		}
		
		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="VerticalScrollMode"]/*' />
		[Category("ScrollBars"), Description("The scroll mode of the vertical scroll bar.")]
		public ScrollMode VerticalScrollMode
		{
			get 
			{
				ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.VerticalScrollMode;
			}
			set 
			{
				ThrowExceptionIfDisposed();
				// The same ScrollMode check is applied to both scroll bars. IsInteractive reads
				// both modes, and any mode other than Hidden makes the graph interactive.
				if(!Enum.IsDefined(typeof(ScrollMode), value))
					throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ScrollMode));

                DigitalWaveformGraphManager.VerticalScrollMode = value;
			}
		}
		private bool ShouldSerializeVerticalScrollMode()
		{
            return DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyVerticalScrollMode);
		}
		private void ResetVerticalScrollMode()
		{
			DigitalWaveformGraphManager.ResetValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyVerticalScrollMode);
		}

		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="HorizontalScrollPosition"]/*' />
		[Editor("NationalInstruments.UI.Internal.Design.DigitalWaveformGraphHorizontalScrollPositionEditor, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298", typeof(System.Drawing.Design.UITypeEditor))]
		[Category("ScrollBars"), Description("The scroll position of the horizontal scroll bar.")]
		public HorizontalScrollPosition HorizontalScrollPosition
		{
			get
			{
				ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.HorizontalScrollPosition;
			}
			set
			{
				ThrowExceptionIfDisposed();

				if (!Enum.IsDefined(typeof(HorizontalScrollPosition), value))
					throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(HorizontalScrollPosition));

                DigitalWaveformGraphManager.HorizontalScrollPosition = value;
			}
		}
		private bool ShouldSerializeHorizontalScrollPosition()
		{
			return DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyHorizontalScrollPosition);
		}
		private void ResetHorizontalScrollPosition()
		{
			DigitalWaveformGraphManager.ResetValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyHorizontalScrollPosition);
		}
		
		/// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="HorizontalScrollMode"]/*' />
        [Category("ScrollBars"), Description("The scroll mode of the horizontal scroll bar.")]
		public ScrollMode HorizontalScrollMode
		{
			get 
			{
				ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.HorizontalScrollMode;
			}
			set 
			{
				ThrowExceptionIfDisposed();
				if(!Enum.IsDefined(typeof(ScrollMode), value))
					throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ScrollMode));

                DigitalWaveformGraphManager.HorizontalScrollMode = value;
			}
		}
		private bool ShouldSerializeHorizontalScrollMode()
		{
            return DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyHorizontalScrollMode);
		}
		private void ResetHorizontalScrollMode()
		{
			DigitalWaveformGraphManager.ResetValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyHorizontalScrollMode);
		}
		#endregion

        #region Digital Waveform Graph Properties

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="SignalPlotPadding"]/*' />
        [Category("Appearance")]
        [Description("The amount of space in pixels between the signal plots.")]
        public int SignalPlotPadding
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.SignalPlotPadding;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Zero is allowed and means no gap between signal plots. Only negative values are
                // refused.
                if (value < 0)
                    throw NationalInstruments.UI.WebForms.Internal.ExceptionBuilder.ArgumentOutOfRangeNegative("value");
                DigitalWaveformGraphManager.SignalPlotPadding = value;
            }
        }
        private bool ShouldSerializeSignalPlotPadding()
        {
            return DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertySignalPlotPadding);
        }
        private void ResetSignalPlotPadding()
        {
            DigitalWaveformGraphManager.ResetValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertySignalPlotPadding);
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="WaveformPlotPadding"]/*' />
        [Category("Appearance")]
        [Description("The amount of space in pixels between the waveform plots.")]
        public int WaveformPlotPadding
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.WaveformPlotPadding;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The rule matches SignalPlotPadding: zero is accepted and negative values throw.
                if (value < 0)
                    throw NationalInstruments.UI.WebForms.Internal.ExceptionBuilder.ArgumentOutOfRangeNegative("value");
                DigitalWaveformGraphManager.WaveformPlotPadding = value;
            }
        }
        private bool ShouldSerializeWaveformPlotPadding()
        {
            return DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyWaveformPlotPadding);
        }
        private void ResetWaveformPlotPadding()
        {
            DigitalWaveformGraphManager.ResetValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyWaveformPlotPadding);
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="PlotHeight"]/*' />
        [Category("Appearance")]
        [Description("The height of the digital plots in pixels.")]
        public int PlotHeight
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.PlotHeight;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // A height of zero passes this check. Only negative heights are refused.
                if (value < 0)
                    throw NationalInstruments.UI.WebForms.Internal.ExceptionBuilder.ArgumentOutOfRangeNegative("value");
                DigitalWaveformGraphManager.PlotHeight = value;
            }
        }
        private bool ShouldSerializePlotHeight()
        {
            return DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyPlotHeight);
        }
        private void ResetPlotHeight()
        {
            DigitalWaveformGraphManager.ResetValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyPlotHeight);
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="GroupLineColor"]/*' />
        [Category("Appearance")]
        [Description("The color of the lines that group the signals of the waveform.")]
        public Color GroupLineColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.GroupLineColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                DigitalWaveformGraphManager.GroupLineColor = value;
            }
        }
        private bool ShouldSerializeGroupLineColor()
        {
            // The group colours are compared with the local Silver and Black defaults, which the
            // constructor assigns.
            return GroupLineColor != GroupLineColorDefault;
        }
        private void ResetGroupLineColor()
        {
            GroupLineColor = GroupLineColorDefault;
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="GroupNodeColor"]/*' />
        [Category("Appearance")]
        [Description("The color of the node next to the waveform plot that expands or collapses the signals of the waveform. ")]
        public Color GroupNodeColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.GroupNodeColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                DigitalWaveformGraphManager.GroupNodeColor = value;
            }
        }
        private bool ShouldSerializeGroupNodeColor()
        {
            // This follows the same local-default comparison as GroupLineColor.
            return GroupNodeColor != GroupNodeColorDefault;
        }
        private void ResetGroupNodeColor()
        {
            GroupNodeColor = GroupNodeColorDefault;
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="ShowGroupLines"]/*' />
        [Category("Appearance")]
        [Description("Determines whether the lines that group the signals of the waveform are displayed.")]
        public bool ShowGroupLines
        {
            get
            {
                ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.ShowGroupLines;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Whether the flag is persisted is decided by the manager through
                // PropertyShowGroupLines.
                DigitalWaveformGraphManager.ShowGroupLines = value;
            }
        }
        private bool ShouldSerializeShowGroupLines()
        {
            return DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyShowGroupLines);
        }
        private void ResetShowGroupLines()
        {
            DigitalWaveformGraphManager.ResetValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyShowGroupLines);
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="PlotLabelMode"]/*' />
        [Category("Appearance")]
        [Description("The plot label mode.")]
        public DigitalPlotLabelMode PlotLabelMode
        {
            get 
            {
                ThrowExceptionIfDisposed();
                return DigitalWaveformGraphManager.PlotLabelMode;
            }
            set 
            {
                ThrowExceptionIfDisposed();

                // The label mode is an object reference, and null is refused before it reaches the
                // manager.
                if (value == null)
                    throw Restricted.ExceptionBuilderBase.ArgumentNull("value");

                DigitalWaveformGraphManager.PlotLabelMode = value;
            }
        }

        private bool ShouldSerializePlotLabelMode()
        {
            return DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyPlotLabelMode);
        }

        private void ResetPlotLabelMode()
        {
            DigitalWaveformGraphManager.ResetValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyPlotLabelMode);
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/methods[@name="GetWaveforms()"]/*' />
        public DigitalWaveform[] GetWaveforms()
        {
            ThrowExceptionIfDisposed();
            // SaveDataState treats a null result as nothing to save, so this array is the source
            // of the waveforms that get persisted.
            return DigitalWaveformGraphManager.GetWaveforms();
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/methods[@name="ExpandSignals()"]/*' />
        public void ExpandSignals()
        {
            ThrowExceptionIfDisposed();
            // ExpandSignals and CollapseSignals both go straight to the manager. Whether they
            // raise the Before and After events depends on the manager firing its own events.
            DigitalWaveformGraphManager.ExpandSignals();
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/methods[@name="CollapseSignals()"]/*' />
        public void CollapseSignals()
        {
            ThrowExceptionIfDisposed();
            DigitalWaveformGraphManager.CollapseSignals();
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/methods[@name="PlotWaveform(DigitalWaveform)"]/*' />
        public void PlotWaveform(DigitalWaveform waveform)
        {
            // Defaults to not copying the waveform.
            PlotWaveform(waveform, false);
        }
        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/methods[@name="PlotWaveform(DigitalWaveform,Boolean)"]/*' />
        public void PlotWaveform(DigitalWaveform waveform, bool copyWaveform)
        {
            ThrowExceptionIfDisposed();
            if (waveform == null)
                throw Restricted.ExceptionBuilderBase.ArgumentNull("waveform");
            
            // A single waveform is wrapped in a one-element array, so it follows the same
            // plot-creation path as a batch.
            PlotWaveforms(new DigitalWaveform[] { waveform }, copyWaveform);
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/methods[@name="PlotWaveforms(DigitalWaveform[])"]/*' />
        public void PlotWaveforms(DigitalWaveform[] waveforms)
        {
            // Defaults to not copying the waveforms.
            PlotWaveforms(waveforms, false);
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/methods[@name="PlotWaveforms(DigitalWaveform[],Boolean)"]/*' />
        public void PlotWaveforms(DigitalWaveform[] waveforms, bool copyWaveforms)
        {
            ThrowExceptionIfDisposed();
            if (waveforms == null)
                throw Restricted.ExceptionBuilderBase.ArgumentNull("waveforms");

            // Plots and signal plots are created before the manager receives the data. An empty
            // array adds nothing and still reaches the manager.
            EnsurePlotsForWaveforms(waveforms);
            // The copy flag is passed through to the manager without change.
            DigitalWaveformGraphManager.PlotWaveform(waveforms, copyWaveforms);
        }
        #endregion

        #region IDigitalWaveformGraph implementation

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/properties[@name="BindingData"]/*' />
		[Bindable(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object BindingData
		{
			get
			{
				ThrowExceptionIfDisposed();
				// The getter always returns null. This property accepts data from binding and
				// never exposes it.
				return null;
			}

			set
			{
				ThrowExceptionIfDisposed();
				// Null binding values are ignored instead of clearing the graph.
				if (value == null)
					return;

                // A single waveform is tried before an array. A value convertible to both is
                // plotted as one waveform, and a value convertible to neither is ignored without
                // error.
                if (DataConverter.CanConvert(value, typeof(NationalInstruments.DigitalWaveform)))
                {
                    NationalInstruments.DigitalWaveform waveform = (NationalInstruments.DigitalWaveform)DataConverter.Convert(value, typeof(NationalInstruments.DigitalWaveform));
                    PlotWaveform(waveform);
                }
                else if (DataConverter.CanConvert(value, typeof(NationalInstruments.DigitalWaveform[])))
                {
                    NationalInstruments.DigitalWaveform[] waveforms = (NationalInstruments.DigitalWaveform[])DataConverter.Convert(value, typeof(NationalInstruments.DigitalWaveform[]));
                    this.PlotWaveforms(waveforms);
                }
			}
		}

        #region Event Delegates

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/events[@name="DataChanged"]/*' />
		[Category("Data"), Description("Occurs when a new set of data is plotted.")]
        public event EventHandler DataChanged
		{
            // Handlers are kept under the manager's event key, and OnDataChanged reads them back
            // from Events using that same key.
            add { AddEventHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventDataChanged, value); }
            remove { RemoveEventHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventDataChanged, value); }
		}
        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/methods[@name="OnDataChanged(EventArgs)"]/*' />
        protected virtual void OnDataChanged(EventArgs e)
        {
            // A missing entry comes back as null from Events and is skipped, so raising the event
            // with no subscribers does nothing.
            EventHandler handler = Events[NationalInstruments.Restricted.DigitalWaveformGraphManager.EventDataChanged] as EventHandler;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises this control's DataChanged for each manager DataChanged. Because the event comes
        /// from OnDataChanged, sender is the graph and not the manager.
        /// </summary>
        private void OnManagerDataChanged(object sender, EventArgs e)
        {
            OnDataChanged(e);
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/events[@name="BeforeCollapseWaveform"]/*' />
        [Category("Action"), Description("Occurs before a digital signal is collapsed on a digital waveform plot.")]
        public event BeforeDigitalWaveformPlotEventHandler BeforeCollapseWaveform
        {
            add { AddEventHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventBeforeCollapseWaveform, value); }
            remove { RemoveEventHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventBeforeCollapseWaveform, value); }
        }
        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/methods[@name="OnBeforeCollapseWaveform(BeforeDigitalWaveformPlotEventArgs)"]/*' />
        protected virtual void OnBeforeCollapseWaveform(BeforeDigitalWaveformPlotEventArgs e)
        {
            // Raising the event on a disposed graph throws before any subscriber runs.
            ThrowExceptionIfDisposed();
            InvokeHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventBeforeCollapseWaveform, e);
        }

        /// <summary>
        /// Overloaded by argument type so that each Before and After event can pass its own args
        /// type while looking the handler up by key.
        /// </summary>
        private void InvokeHandler(object key, BeforeDigitalWaveformPlotEventArgs e)
        {
            BeforeDigitalWaveformPlotEventHandler handler = Events[key] as BeforeDigitalWaveformPlotEventHandler;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// The plot is taken with an as cast, so it is null when the element's object is not a
        /// DigitalWaveformPlot. The manager's current Cancel value is carried over as the starting
        /// value.
        /// </summary>
        private static BeforeDigitalWaveformPlotEventArgs CreateBeforeEventArgs(ControlElementActionCancelEventArgs e)
        {
            DigitalWaveformPlot plot = e.Element.Object as DigitalWaveformPlot;
            BeforeDigitalWaveformPlotEventArgs args = new BeforeDigitalWaveformPlotEventArgs(plot, e.Action, e.Cancel);
            return args;
        }

        private void OnManagerBeforeCollapseWaveform(object sender, ControlElementActionCancelEventArgs e)
        {
            // The Cancel value is copied back after subscribers have run, so any handler that sets
            // Cancel makes the manager see the action as cancelled.
            BeforeDigitalWaveformPlotEventArgs args = CreateBeforeEventArgs(e);
            OnBeforeCollapseWaveform(args);
            e.Cancel = args.Cancel;
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/events[@name="BeforeExpandWaveform"]/*' />
        [Category("Action"), Description("Occurs before a digital signal is expanded on a digital waveform plot.")]
        public event BeforeDigitalWaveformPlotEventHandler BeforeExpandWaveform
        {
            add { AddEventHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventBeforeExpandWaveform, value); }
            remove { RemoveEventHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventBeforeExpandWaveform, value); }
        }
        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/methods[@name="OnBeforeExpandWaveform(BeforeDigitalWaveformPlotEventArgs)"]/*' />
        protected virtual void OnBeforeExpandWaveform(BeforeDigitalWaveformPlotEventArgs e)
        {
            ThrowExceptionIfDisposed();
            InvokeHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventBeforeExpandWaveform, e);
        }

        private void OnManagerBeforeExpandWaveform(object sender, ControlElementActionCancelEventArgs e)
        {
            // This follows the same round trip as the collapse case: args are built, the event is
            // raised, and Cancel is written back to the manager's args.
            BeforeDigitalWaveformPlotEventArgs args = CreateBeforeEventArgs(e);
            OnBeforeExpandWaveform(args);
            e.Cancel = args.Cancel;
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/events[@name="AfterCollapseWaveform"]/*' />
        [Category("Action"), Description("Occurs after a digital signal is collapsed on a digital waveform plot.")]
        public event AfterDigitalWaveformPlotEventHandler AfterCollapseWaveform
        {
            add { AddEventHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventAfterCollapseWaveform, value); }
            remove { RemoveEventHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventAfterCollapseWaveform, value); }
        }
        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/methods[@name="OnAfterCollapseWaveform(AfterDigitalWaveformPlotEventArgs)"]/*' />
        protected virtual void OnAfterCollapseWaveform(AfterDigitalWaveformPlotEventArgs e)
        {
            ThrowExceptionIfDisposed();
            InvokeHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventAfterCollapseWaveform, e);
        }

        private void InvokeHandler(object key, AfterDigitalWaveformPlotEventArgs e)
        {
            AfterDigitalWaveformPlotEventHandler handler = Events[key] as AfterDigitalWaveformPlotEventHandler;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// After-event args hold no Cancel value, because the action has already taken place.
        /// </summary>
        private static AfterDigitalWaveformPlotEventArgs CreateAfterEventArgs(ControlElementActionCancelEventArgs e)
        {
            DigitalWaveformPlot plot = e.Element.Object as DigitalWaveformPlot;
            AfterDigitalWaveformPlotEventArgs args = new AfterDigitalWaveformPlotEventArgs(plot, e.Action);
            return args;
        }

        private void OnManagerAfterCollapseWaveform(object sender, ControlElementActionCancelEventArgs e)
        {
            // Nothing is copied back here. Unlike the Before handlers, the After handlers cannot
            // affect the manager.
            AfterDigitalWaveformPlotEventArgs args = CreateAfterEventArgs(e);
            OnAfterCollapseWaveform(args);
        }

        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/events[@name="AfterExpandWaveform"]/*' />
        [Category("Action"), Description("Occurs after a digital signal is expanded on a digital waveform plot.")]
        public event AfterDigitalWaveformPlotEventHandler AfterExpandWaveform
        {
            add { AddEventHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventAfterExpandWaveform, value); }
            remove { RemoveEventHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventAfterExpandWaveform, value); }
        }
        /// <include file='NationalInstruments.UI.WebForms.doc.xml' path='/doc/type[@name="NationalInstruments.UI.WebForms.DigitalWaveformGraph"]/methods[@name="OnAfterExpandWaveform(AfterDigitalWaveformPlotEventArgs)"]/*' />
        protected virtual void OnAfterExpandWaveform(AfterDigitalWaveformPlotEventArgs e)
        {
            ThrowExceptionIfDisposed();
            InvokeHandler(NationalInstruments.Restricted.DigitalWaveformGraphManager.EventAfterExpandWaveform, e);
        }

        private void OnManagerAfterExpandWaveform(object sender, ControlElementActionCancelEventArgs e)
        {
            AfterDigitalWaveformPlotEventArgs args = CreateAfterEventArgs(e);
            OnAfterExpandWaveform(args);
        }

        #endregion

        #endregion

        #region Event delegation

        /// <summary>
        /// Processes a postback event.
        /// </summary>
        protected override void RaisePostBackEvent(string eventArgument)
        {
            // Only an image-input click that falls inside the plot area is handled here. Clicks
            // outside it, and every other postback, go to the base control.
            if (ImageInputClick && PlotAreaBounds.Contains(ImageInputClickX, ImageInputClickY))
            {
                // Zoom is tested first and excludes the click path. The InteractionMode setter
                // forbids zoom together with PlotAreaClick, so no click event is ever lost because
                // of that check order.
                if ((InteractionMode & DigitalWaveformGraphWebInteractionModes.ZoomAroundPointOnXAxisAndMoveCursorOnPlot) != 0)
                {
                    ZoomAroundClientPoint(ImageInputClickX, ImageInputClickY);
                }
                else
                {
                    // The manager gets the click even when PlotAreaClick is off, so it can still
                    // act on the click itself, for example through expand and collapse.
                    this.DigitalWaveformGraphManager.PerformClick(ImageInputClickX, ImageInputClickY);

                    if ((InteractionMode & DigitalWaveformGraphWebInteractionModes.PlotAreaClick) != 0)
                    {
                        ClickEventArgs ce = new ClickEventArgs(ImageInputClickX, ImageInputClickY);
                        // The click is raised as PlotAreaClick with the same image coordinates
                        // that were given to the manager.
                        OnPlotAreaClick(ce);
                    }
                }
            }
            else
            {
                base.RaisePostBackEvent(eventArgument);
            }
        }

        /// <inheritdoc/>
        protected override RefreshCallbackResult RaiseRefreshCallbackEvent()
        {
            // The base callback runs first, and only then is the data state saved.
            RefreshCallbackResult result = base.RaiseRefreshCallbackEvent();
            // The data state is saved only when view state is enabled, so that waveforms from this
            // callback are there for the next load.
            if ( this.EnableViewState )
            {
                SaveDataState();
            }
            return result; 
        }

        #endregion

        internal override bool RenderAsImageInput
        {
            // The graph renders as an image input only when it is enabled, has no rich client
            // interaction, and has something to interact with.
            get { return (Enabled && SupportsRichClientInteraction == false && IsInteractive); }
        }

        internal override bool IsInteractive
        {
            get
            {
                bool result = false;

                // Any interaction flag, or any scroll bar that is not hidden, is enough. For
                // example, InteractionMode None with a vertical scroll mode other than Hidden
                // still counts as interactive.
                if (InteractionMode != DigitalWaveformGraphWebInteractionModes.None)
                {
                    result = true;
                }
                else if (HorizontalScrollMode != ScrollMode.Hidden || VerticalScrollMode != ScrollMode.Hidden)
                {
                    result = true;
                }

                return result;
            }
        }

        #region ViewState Loading/Saving

        internal override void SaveNonPropertyViewState(ViewStateData data)
        {
            base.SaveNonPropertyViewState(data);

            // The Y range is stored only when the manager reports it as changed, so a default
            // range adds nothing to view state.
            if (this.DigitalWaveformGraphManager.ShouldSerializeValue(NationalInstruments.Restricted.DigitalWaveformGraphManager.PropertyYAxisRange))
            {
                // An invariant-culture string keeps the range readable even if the page culture
                // differs between the request that saves it and the one that loads it.
                string axisRangeString = WebControlHelper.ConvertToInvariantString<Range>(this.DigitalWaveformGraphManager.YAxisRange);
                data.NonPropertyData.Add(ViewStateCustomAxisKey, axisRangeString);
            }

            GraphWebHelper.SaveViewState(this.DigitalWaveformGraphManager, data);

            // The waveforms go to the pluggable state store instead of view state. It is called
            // last, after all axis and manager data has been written.
            SaveDataState();
        }

        private void SaveDataState()
        {
            DigitalWaveform[] waveforms = GetWaveforms();

            // A null waveform array means nothing is saved, and the state store is not called.
            if (waveforms != null)
            {
                // The HTTP context and StateId are passed to the store, which uses them to choose
                // where this graph's data is kept.
                DigitalWaveformStateManagementArgs args = new DigitalWaveformStateManagementArgs(Context, StateId, waveforms);
                DataStateManagement.Save(this, args);
            }
        }

        /// <summary>
        /// The range key is removed after it is read so later loading steps that walk data.NonPropertyData
        /// do not see it.
        /// </summary>
        internal override void LoadNonPropertyViewState(ViewStateData data)
        {
            base.LoadNonPropertyViewState(data);

            if (data.NonPropertyData.ContainsKey(ViewStateCustomAxisKey))
            {
                // An entry that is not a string leaves the range unchanged, but the key is still
                // removed below.
                string axisRangeString = data.NonPropertyData[ViewStateCustomAxisKey] as string;
                if (axisRangeString != null)
                {
                    this.DigitalWaveformGraphManager.YAxisRange = WebControlHelper.ConvertFromInvariantString<Range>(axisRangeString);
                }
                data.NonPropertyData.Remove(ViewStateCustomAxisKey);
            }

            // The shared helper reads the manager's view state after the custom Y range has been
            // applied.
            GraphWebHelper.LoadViewState(this.DigitalWaveformGraphManager, data);
        }

        internal override void LoadCollectionPropertiesViewState(ViewStateData data)
        {
            base.LoadCollectionPropertiesViewState(data);

            // The X axis divisions and the plots are restored before the waveforms.
            // LoadWaveformData then adds only the plots and signal plots that the restored
            // collections lack.
            LoadXAxisDivisionsCollectionViewState(data);
            LoadPlotsViewState(data);
            LoadWaveformData();
        }

        private void LoadXAxisDivisionsCollectionViewState(ViewStateData data)
        {
            if (data != null)
            {
                // The divisions are stored two levels deep: a Hashtable under XAxis holds a
                // CustomDivisions entry. If either level is absent, or is not a Hashtable, the
                // loaded divisions stay as they are.
                if (data.NonPropertyData.ContainsKey(ViewStateXAxisKey))
                {
                    Hashtable xAxisData = data.NonPropertyData[ViewStateXAxisKey] as Hashtable;
                    if (xAxisData != null)
                    {
                        if (xAxisData.ContainsKey(ViewStateCustomDivisionsKey))
                        {
                            ViewStateData.LoadViewStateData<AxisCustomDivision>(
                                xAxisData, ViewStateCustomDivisionsKey, this.XAxis.CustomDivisions);
                        }
                    }
                }

            }
        }

        private void LoadPlotsViewState(ViewStateData data)
        {
            // Each plot in the Plots entry is restored, and the callback then restores that plot's
            // signal plots from its own hashtable.
            if (data != null)
                ViewStateData.LoadViewStateData<DigitalWaveformPlot>(
                    data.NonPropertyData, CollectionPropertyName, this.Plots, new ViewStateDeserializationCallback<DigitalWaveformPlot>(LoadPlotViewDataCallback));
        }

        private void LoadPlotViewDataCallback(DigitalWaveformPlot plot, Hashtable data)
        {
            // Signal plots are read from each plot's own hashtable under the SignalPlots key.
            ViewStateData.LoadViewStateData<DigitalSignalPlot>(data, ViewStateCollectionSignalPlotsKey, plot.SignalPlots);
        }

        private void LoadWaveformData()
        {
            // The args start with a shared, read-only empty array, and the store's Load replaces
            // it with whatever it restores for this context and StateId.
            DigitalWaveformStateManagementArgs args = new DigitalWaveformStateManagementArgs(Context, StateId, EmptyWaveformArray);
            DataStateManagement.Load(this, args);

            // Plots must exist before SetWaveforms hands the waveforms to the manager, which is why
            // EnsurePlotsForWaveforms comes first.
            NationalInstruments.DigitalWaveform[] waveforms = args.GetWaveforms();
            this.EnsurePlotsForWaveforms(waveforms);
            // SetWaveforms is used for restored data, in contrast to PlotWaveform on the public
            // path.
            DigitalWaveformGraphManager.SetWaveforms(waveforms);
        }

        #endregion

        internal override bool DispatchRemoteMethod(XmlElement element)
        {
            bool retVal = true;
            if (element != null)
            {
                // Remote calls are dispatched by element name. Only Click and UpdateRange are
                // known.
                switch (element.Name)
                {
                    case "Click":
                        HandleClickInteractionEntry(element);
                        break;
                    case "UpdateRange":
                        GraphWebHelper.HandleUpdateRangeInteractionEntry(this.DigitalWaveformGraphManager, element);
                        break;
                    default:
                        // An unknown element name returns false, which tells the caller the call
                        // was not handled.
                        retVal = false;
                        break;
                }
            }

            return retVal;
        }

        private void HandleClickInteractionEntry(XmlElement element)
        {
            // A click missing either coordinate is ignored. XmlConvert.ToInt32 throws if a value
            // is not an integer or does not fit in Int32. For example, X="12" Y="40" becomes
            // PerformClick(12, 40).
            if (element.HasAttribute("X") && element.HasAttribute("Y"))
            {
                int x = XmlConvert.ToInt32(element.Attributes["X"].Value);
                int y = XmlConvert.ToInt32(element.Attributes["Y"].Value);
                // Unlike the postback path, there is no plot-area bounds check here, no zoom, and
                // no PlotAreaClick event. The manager receives the raw point.
                this.DigitalWaveformGraphManager.PerformClick(x, y);
            }
        }

        private void EnsurePlotsForWaveforms(NationalInstruments.DigitalWaveform[] waveforms)
        {
            // The lock suppresses manager notifications while many plots are added. The finally
            // block releases it even if cloning or adding throws.
            DigitalWaveformGraphManager.BeginEventLock();
            try
            {

            // Ensure that there are enough plots
            if (Plots.Count < waveforms.Length)
            {
                // The shortfall is worked out once before the loop, because each Add raises
                // Plots.Count. For example, 1 existing plot and 3 waveforms gives count 2, so two
                // template clones are added. Extra plots beyond the waveform count are never
                // removed.
                for (int count = waveforms.Length - Plots.Count, i = 0; i < count; i++)
                {
                    DigitalWaveformPlot plot = WaveformPlotTemplate.Clone() as DigitalWaveformPlot;
                    Plots.Add(plot);
                }
            }

            // Ensure that there are enough signal plots
            for (int i = 0; i < waveforms.Length; i++)
            {
                // Waveform i is paired with plot i, which the step above guarantees exists. Signal
                // plots are only added, never removed, so plot i ends with at least as many signal
                // plots as waveform i has signals.
                if (Plots[i].SignalPlots.Count < waveforms[i].Signals.Count)
                {
                    // The shortfall is again fixed before adding. For example, a waveform with 4
                    // signals on a plot that has 1 signal plot gets 3 clones of
                    // SignalPlotTemplate.
                    for (int count = waveforms[i].Signals.Count - Plots[i].SignalPlots.Count, j = 0; j < count; j++)
                    {
                        DigitalSignalPlot signalPlot = SignalPlotTemplate.Clone() as DigitalSignalPlot;
                        Plots[i].SignalPlots.Add(signalPlot);
                    }
                }
            }

            }
            finally
            {
                DigitalWaveformGraphManager.EndEventLock();
            }
        }

        internal override string GetInteractionModeAttribute()
        {
            // The client-side mode string is built from the full web flag set, not from the subset
            // sent to the manager.
            return GraphScripts.DigitalInteractionModeToString(this.InteractionMode);
        }

        internal override int GetInteractionEntryCount()
        {
            return GraphWebHelper.GetInteractionEntryCount(this.DigitalWaveformGraphManager);
        }

        internal override bool HasEditRanges
        {
            // Edit ranges exist only when the graph is enabled and XYEdit is set.
            get { return Enabled && ((InteractionMode & DigitalWaveformGraphWebInteractionModes.XYEdit) != 0); }
        }

        internal override void RenderEditRangesBehaviorData(XmlWriter xml)
        {
            GraphWebHelper.RenderEditRangesBehaviorData(this.DigitalWaveformGraphManager, xml);
        }

        internal override ControlBaseManager CreateManager()
        {
            ThrowExceptionIfDisposed();
            // The broker is cast to ControlBroker, so a broker of any other type fails here with
            // an invalid cast.
            return new DigitalWaveformGraphManager((ControlBroker)this.Broker);
        }

        private NationalInstruments.Restricted.DigitalWaveformGraphManager DigitalWaveformGraphManager
        {
            get
            {
                // The as cast returns null whenever the base Manager is not a
                // DigitalWaveformGraphManager.
                NationalInstruments.Restricted.DigitalWaveformGraphManager typedManager = Manager as NationalInstruments.Restricted.DigitalWaveformGraphManager;
                return typedManager;
            }
        }

        #region Internal Definition

        /// <summary>
        /// Holds the full web interaction flags. The manager keeps only the ExpandCollapseWaveform
        /// bit, so this field is the source that InteractionMode returns.
        /// </summary>
        private DigitalWaveformGraphWebInteractionModes interactionMode;
        private DigitalWaveformStateManagement state;
        private DigitalWaveformGraphWebInteractionMouseCursors mouseCursors;
        /// <summary>
        /// Created once in the constructor over the manager's waveform plot collection, and read
        /// through Plots.
        /// </summary>
        private DigitalWaveformPlotCollection plots;

        private static readonly Color GroupLineColorDefault = System.Drawing.Color.Silver;

        private static readonly Color GroupNodeColorDefault = System.Drawing.Color.Black;

        // Defaults
        private const DigitalWaveformGraphWebInteractionModes DefaultInteractionMode = DigitalWaveformGraphWebInteractionModes.ExpandCollapseWaveform;
        /// <summary>
        /// Session state is the default store. ShouldSerializeDataStateManagement compares against
        /// this instance.
        /// </summary>
        private static readonly DigitalWaveformStateManagement DefaultStateManagement = DigitalWaveformStateManagement.SessionState;
        private static readonly ScrollBarStyle DefaultScrollBarStyle = ScrollBarStyle.Flat;
        /// <summary>
        /// Shared as the starting waveform array in LoadWaveformData, so each load avoids
        /// allocating a new empty array.
        /// </summary>
        private static readonly NationalInstruments.DigitalWaveform[] EmptyWaveformArray = new NationalInstruments.DigitalWaveform[0];

        // ViewStateKeys
        private const string CollectionPropertyName = "Plots";
        private const string ViewStateCollectionSignalPlotsKey = "SignalPlots";
        private const string ViewStateXAxisKey = "XAxis";
        private const string ViewStateCustomDivisionsKey = "CustomDivisions";
        /// <summary>
        /// Key for the Y range string in non-property view state. LoadNonPropertyViewState removes
        /// this entry after reading it.
        /// </summary>
        private const string ViewStateCustomAxisKey = "YAxisRange";

        /// <summary>
        /// Lets legends list the graph's plots and convert between a plot and a descriptor made of
        /// collection name and index.
        /// </summary>
        private class LegendItemSourceProvider : NationalInstruments.Restricted.ILegendItemSourceProvider
        {
            private DigitalWaveformGraph owner = null;

            public LegendItemSourceProvider(DigitalWaveformGraph owner)
            {
                this.owner = owner;
            }

            public ILegendItemSource[] GetLegendItemSources()
            {
                // Builds a new array on each call, holding the plots in collection order at that
                // moment.
                List<ILegendItemSource> items = new List<ILegendItemSource>();
                foreach (DigitalWaveformPlot plot in this.owner.Plots)
                {
                    items.Add(plot);
                }
                return items.ToArray();
            }

            public ILegendItemSource GetLegendItemSource(NationalInstruments.Restricted.VirtualProxyDescriptor proxyDescriptor)
            {
                ILegendItemSource result = null;
                if (proxyDescriptor != null)
                {
                    // The collection name is matched without regard to case, using the current
                    // culture. A descriptor for any other collection gives null.
                    if (String.Compare(proxyDescriptor.CollectionName, CollectionPropertyName, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                    {
                        // An index outside 0 to Count minus 1 gives null instead of throwing.
                        if (0 <= proxyDescriptor.Index && proxyDescriptor.Index < this.owner.Plots.Count)
                        {
                            result = this.owner.Plots[proxyDescriptor.Index];
                        }
                    }
                }

                return result;
            }

            public NationalInstruments.Restricted.VirtualProxyDescriptor GetVirtualProxyDescriptor(ILegendItemSource item)
            {
                NationalInstruments.Restricted.VirtualProxyDescriptor result = null;
                // Items that are not DigitalWaveformPlot objects, and plots not in this graph's
                // collection, give null.
                DigitalWaveformPlot typedItem = item as DigitalWaveformPlot;
                if (typedItem != null)
                {
                    int index = this.owner.Plots.IndexOf(typedItem);
                    if (index >= 0)
                    {
                        // The descriptor holds the owner's control ID, the Plots name and the
                        // index. GetLegendItemSource reverses it while the plot keeps that index.
                        result = new NationalInstruments.Restricted.VirtualProxyDescriptor(this.owner.ID, CollectionPropertyName, index);
                    }
                }

                return result;
            }
        }

        #endregion
	}
	#endregion
}
