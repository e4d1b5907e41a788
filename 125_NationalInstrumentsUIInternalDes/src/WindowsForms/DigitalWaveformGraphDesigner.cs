using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms.Design;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI.WebForms;
using DigitalWaveformGraph = NationalInstruments.UI.WindowsForms.DigitalWaveformGraph;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>   Designer for digital waveform graphs. </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Code form original framework")]
    internal class DigitalWaveformGraphDesigner : GraphDesigner
    {
        #region Fields

        private const string PropertyNameInteractionMode = "InteractionMode";
        private const string PropertyNameXAxis = "XAxis";
        private const string PropertyNameXAxisDisplayMode = "DisplayMode";
        private const string PropertyNamePlots = "Plots";
        private const string PropertyNameSignalPlotTemplate = "SignalPlotTemplate";
        private const string PropertyNameWaveformPlotTemplate = "WaveformPlotTemplate";

        private bool _modeChanging;
        private Range _oldRange;
        private DesignerActionList[] _actionList;
        #endregion

        #region Constructor

        /// <summary>   Default constructor. </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors",
                                                Justification = "Setting fields to virtual properties. OK in this case.")]
        public DigitalWaveformGraphDesigner()
        {
            // Each verb is inserted at index 0, so the last one inserted comes first in the menu.
            // The order shown is Signal Plot Template, Waveform Plot Template, Edit Plots, then
            // the verbs from the base designer.
            Verbs.Insert(
                0,
                new DesignerVerb("Edit Plots ...", OnEditPlotsClicked));
            Verbs.Insert(
                0,
                new DesignerVerb("Edit Waveform Plot Template ...", OnEditWaveformPlotTemplateClicked));
            Verbs.Insert(
                0,
                new DesignerVerb("Edit Signal Plot Template ...", OnEditSignalPlotTemplateClicked));
        }

        #endregion

        #region Public Methods

        /// <summary>   Tests if Graph should be hit tested. </summary>
        ///
        /// <param name="point">    The point. </param>
        ///
        /// <returns>   True if we should hit test Graph, false if not. </returns>
        protected override bool GetHitTest(System.Drawing.Point point)
        {
            // The point arrives in screen coordinates and is converted to client coordinates
            // before hit testing. A control of any other type makes the cast null, and the next
            // line then throws.
            DigitalWaveformGraph dwg = this.Control as DigitalWaveformGraph;
            point = dwg.PointToClient(point);
            DigitalWaveformGraphHitTestInfo hitInfo =
                dwg.HitTest(point.X, point.Y);
            // Only the plot area takes design-time mouse input. Clicks anywhere else are left to
            // the designer for selecting and moving the control.
            return hitInfo == DigitalWaveformGraphHitTestInfo.PlotArea;
        }

        /// <summary>   Initializes the designer with the specified component. </summary>
        ///
        /// <param name="component">    The component. </param>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // The base must run first, because GetService relies on the site and services it sets
            // up.
            base.Initialize(component);
            // listen to change events in order to update the Mode and Range as required.
            IComponentChangeService svc =
                GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            // Without a change service, Mode changes are not watched and the axis range is not
            // restored.
            if (svc != null)
            {
                svc.ComponentChanging += new ComponentChangingEventHandler(OnComponentChanging);
                svc.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
            }

            // This starts with no Mode change pending, so OnComponentChanged does nothing until a
            // matching ComponentChanging has recorded a range.
            ResetModeAndRange();
        }

        /// <summary>   Releases the resources used by the designer. </summary>
        ///
        /// <param name="disposing">    Disposing parameter. </param>
        protected override void Dispose(bool disposing)
        {
            // The handlers are removed only on explicit disposal. Each removal uses a new delegate
            // for the same method, which removes the delegate added in Initialize.
            if (disposing)
            {
                IComponentChangeService svc =
                    GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (svc != null)
                {
                    svc.ComponentChanging -= new ComponentChangingEventHandler(OnComponentChanging);
                    svc.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Private

        /// <summary>   Resets the mode and range. </summary>
        private void ResetModeAndRange()
        {
            // Range.Empty is the "nothing saved" marker that OnComponentChanged tests for.
            _modeChanging = false;
            _oldRange = Range.Empty;
        }

        #endregion

        #region Internal Properties

        /// <summary>   Gets a collection of associated components. </summary>
        /// <value> The associated components. </value>
        public override ICollection AssociatedComponents
        {
            get
            {
                // Each plot is reported so that copy, delete and undo in the designer also handle
                // the plots along with the graph.
                DigitalWaveformGraph dwg = this.Component as DigitalWaveformGraph;
                ArrayList list = new ArrayList();
                if (dwg != null)
                {
                    // Every item in Plots is cast to DigitalWaveformPlot. An item of another type
                    // would throw during enumeration.
                    foreach (DigitalWaveformPlot signalPlot in dwg.Plots)
                    {
                        list.Add(signalPlot);
                    }
                }
                return list;
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>   Event handler. Called by component for its changing event. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Component changing event information. </param>
        private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
        {
            // This reacts only to a change of the x axis "Mode" member, and ignores changes to any
            // other member or component.
            if (e.Component is DigitalXAxis && e.Member != null && e.Member.Name == "Mode")
            {
                DigitalXAxis xAxis = e.Component as DigitalXAxis;
                if (!xAxis.IsDisposed)
                {
                    _modeChanging = true;
                    // The range is cloned so that a later change to the live range cannot alter
                    // the saved copy.
                    _oldRange = xAxis.Range.Clone() as Range;

                    ISupportUpdate iSupportUpdate = null;
                    // Updates on the owner are suspended before the Mode change and resumed in
                    // OnComponentChanged. If there is no owner, or it offers no ISupportUpdate,
                    // nothing is suspended.
                    IServiceProvider serviceProvider = xAxis.Owner;
                    if (serviceProvider != null)
                    {
                        iSupportUpdate =
                            serviceProvider.GetService(typeof(ISupportUpdate)) as ISupportUpdate;
                    }

                    if (iSupportUpdate != null)
                    {
                        iSupportUpdate.BeginUpdate();
                    }
                }
            }
        }

        /// <summary>   Event handler. Called by component for its changed event. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Component changed event information. </param>
        private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            // The range is restored only when a matching ComponentChanging saved one. A Changed
            // event with no Changing before it is ignored.
            if (e.Component is DigitalXAxis && e.Member != null && e.Member.Name == "Mode" &&
                _modeChanging && _oldRange != Range.Empty)
            {
                DigitalXAxis xAxis = e.Component as DigitalXAxis;
                if (!xAxis.IsDisposed)
                {
                    // The range saved before the Mode change is put back, so switching Mode keeps
                    // the range the user set. The pending state is then cleared for the next
                    // change.
                    xAxis.Range = _oldRange;
                    ResetModeAndRange();

                    // This matches the BeginUpdate in OnComponentChanging. If the axis was
                    // disposed in between, EndUpdate is skipped.
                    ISupportUpdate iSupportUpdate = null;
                    IServiceProvider serviceProvider = xAxis.Owner;
                    if (serviceProvider != null)
                    {
                        iSupportUpdate =
                            serviceProvider.GetService(typeof(ISupportUpdate)) as ISupportUpdate;
                    }

                    if (iSupportUpdate != null)
                    {
                        iSupportUpdate.EndUpdate();
                    }
                }
            }
        }

        /// <summary>   Event handler. Called when the edit plots verb is clicked. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void OnEditPlotsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNamePlots);
        }

        /// <summary>   Event handler. Called when the edit signal plot template verb is clicked. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void OnEditSignalPlotTemplateClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameSignalPlotTemplate);
        }

        /// <summary>   Event handler. Called when the edit waveform plot template verb is clicked. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void OnEditWaveformPlotTemplateClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameWaveformPlotTemplate);
        }
        #endregion

        #region DesignerActionList

        protected override void InitializeDesignerActionList()
        {
            var graph = this.Control as DigitalWaveformGraph;
            var actionListUntyped =
                new DigitalWaveformGraphDesignerActionList<DigitalWaveformGraph, DigitalWaveformGraphDesigner>(graph, this);
            // The array is built once here and handed out unchanged by GetDesignerActionList.
            _actionList = new DesignerActionList[] { actionListUntyped };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            // This returns null until InitializeDesignerActionList has run.
            return _actionList;
        }
        #endregion

        #region ToolStrip

        public override bool SupportsToolStrip
        {
            get { return true; }
        }

        public override void AddToolStripItems(System.ComponentModel.Design.IDesignerHost host, ToolStrip toolStrip)
        {
            var graph = this.Control as DigitalWaveformGraph;
            var interactionModeLabel =
                new ToolStripLabel(FormatPropertyName(PropertyNameInteractionMode));
            var interactionMode =
                new ToolStripPropertyEditor(graph, PropertyNameInteractionMode);
            var signalPlotTemplateLabel =
                new ToolStripLabel(FormatPropertyName(PropertyNameSignalPlotTemplate));
            var signalPlotTemplateEditor =
                new ToolStripPropertyEditor(graph, PropertyNameSignalPlotTemplate);
            var waveformPlotTemplateLabel =
                new ToolStripLabel(FormatPropertyName(PropertyNameWaveformPlotTemplate));
            var waveformPlotTemplateEditor =
                new ToolStripPropertyEditor(graph, PropertyNameWaveformPlotTemplate);

            // Items are added in label/editor pairs, and this order sets their left-to-right order
            // on the strip.
            toolStrip.Items.Add(interactionModeLabel);
            toolStrip.Items.Add(interactionMode);
            toolStrip.Items.Add(signalPlotTemplateLabel);
            toolStrip.Items.Add(signalPlotTemplateEditor);
            toolStrip.Items.Add(waveformPlotTemplateLabel);
            toolStrip.Items.Add(waveformPlotTemplateEditor);
        }
        #endregion
    }
}
