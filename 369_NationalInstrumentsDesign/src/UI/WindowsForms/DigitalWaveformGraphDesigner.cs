/*
 * Provides design-time support for a DigitalWaveformGraph. It adds verbs and toolstrip editors for
 * the plots, the plot templates and the interaction mode, hit testing that passes plot-area mouse
 * input to the graph, and a designer action list. Initialize subscribes to the component change
 * service, and Dispose unsubscribes. A change to a DigitalXAxis member named Mode is bracketed by
 * these handlers. The changing event snapshots the axis range and begins a batch update on the
 * axis owner. The changed event restores that range, clears the snapshot and ends the update, so
 * switching the mode keeps the range the axis had before.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;


namespace NationalInstruments.Design.UI.WindowsForms
{
    internal class DigitalWaveformGraphDesigner : GraphDesigner
    {
        const string PropertyNameInteractionMode = "InteractionMode"; //$NON-NLS-1$
        const string PropertyNameXAxis = "XAxis"; //$NON-NLS-1$
        const string PropertyNameXAxisDisplayMode = "DisplayMode"; //$NON-NLS-1$
        const string PropertyNamePlots = "Plots"; //$NON-NLS-1$
        const string PropertyNameSignalPlotTemplate = "SignalPlotTemplate"; //$NON-NLS-1$
        const string PropertyNameWaveformPlotTemplate = "WaveformPlotTemplate"; //$NON-NLS-1$
        /// <summary>
        /// _modeChanging and _oldRange carry axis state from OnComponentChanging to
        /// OnComponentChanged; Range.Empty in _oldRange means no snapshot is pending.
        /// </summary>
        private bool _modeChanging;
        /// <summary>
        /// Built by InitializeDesignerActionList and returned as-is by GetDesignerActionList; it
        /// stays null until the former runs.
        /// </summary>
        private DesignerActionList[] _actionList;
        private Range _oldRange;

        public DigitalWaveformGraphDesigner()
        {
            DesignerVerb EditPlotsDesignerVerb = new DesignerVerb("Edit Plots ...",
                 new EventHandler(OnEditPlotsClicked));
            DesignerVerb EditWaveformPlotTemplateDesignerAction = new DesignerVerb("Edit Waveform Plot Template ...",
                new EventHandler(OnEditWaveformPlotTemplateClicked));
            DesignerVerb EditSignalPlotTemplateDesignerAction = new DesignerVerb("Edit Signal Plot Template ...",
                new EventHandler(OnEditSignalPlotTemplateClicked));

            // Each insert goes to index 0, so the verbs end up in reverse order: the signal
            // template verb, then the waveform template verb, then Edit Plots, all ahead of verbs
            // already in the collection.
            Verbs.Insert(0, EditPlotsDesignerVerb);
            Verbs.Insert(0, EditWaveformPlotTemplateDesignerAction);
            Verbs.Insert(0, EditSignalPlotTemplateDesignerAction);
        }

        /// <summary>
        /// The incoming point is in screen coordinates, so it is converted to client coordinates
        /// first. Returning true only over the plot area lets mouse input there reach the graph at
        /// design time, while clicks elsewhere go to the designer.
        /// </summary>
        protected override bool GetHitTest(Point point)
        {
            DigitalWaveformGraph dwg = this.Control as DigitalWaveformGraph;
            point = dwg.PointToClient(point);
            DigitalWaveformGraphHitTestInfo hitTestInfo = dwg.HitTest(point.X, point.Y);
            return hitTestInfo == DigitalWaveformGraphHitTestInfo.PlotArea;
        }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // Without this service the designer never tracks Mode changes, and the axis range is
            // not preserved.
            IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (changeService != null)
            {
                changeService.ComponentChanging += new ComponentChangingEventHandler(OnComponentChanging);
                changeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
            }
            // Starts with no snapshot, so a changed event that arrives without a preceding
            // changing event does nothing.
            ResetModeAndRange();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (changeService != null)
                {
                    // A new delegate still removes the earlier subscription because delegate
                    // equality compares target and method.
                    changeService.ComponentChanging -= new ComponentChangingEventHandler(OnComponentChanging);
                    changeService.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
                }
            }
            base.Dispose(disposing);
        }

        private void ResetModeAndRange()
        {
            _modeChanging = false;
            _oldRange = Range.Empty;
        }

        /// <summary>
        /// Lists every plot of the graph so the designer handles them together with the component,
        /// for example when it is copied. If the component is not a DigitalWaveformGraph, the list
        /// is empty.
        /// </summary>
        public override ICollection AssociatedComponents
        {
            get
            {
                DigitalWaveformGraph waveformGraph = this.Component as DigitalWaveformGraph;
                ArrayList arrays = new ArrayList();
                if (waveformGraph != null)
                {
                    foreach (DigitalWaveformPlot plot in waveformGraph.Plots)
                    {
                        arrays.Add(plot);
                    }
                }
                return arrays;
            }
        }

        private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
        {
            // Only the member named Mode on a DigitalXAxis starts the bracket; e.Member is null
            // for whole-component notifications, which are skipped.
            if (e.Component is DigitalXAxis &&
                e.Member != null &&
                e.Member.Name == "Mode")
            {
                DigitalXAxis xAxis = e.Component as DigitalXAxis;
                if (!xAxis.IsDisposed)
                {
                    _modeChanging = true;
                    // The range is saved before the mode switch alters the axis, and _modeChanging
                    // marks that a restore is due.
                    _oldRange = xAxis.Range.Clone() as Range;
                    ISupportUpdate updater = null;
                    // The update service is looked up on the axis owner; without one the range is
                    // still saved, but no batching happens.
                    IServiceProvider serviceProvider = xAxis.Owner as IServiceProvider;
                    if (serviceProvider != null)
                    {
                        updater = serviceProvider.GetService(typeof(ISupportUpdate)) as ISupportUpdate;
                    }
                    if (updater != null)
                    {
                        // The matching EndUpdate is issued in OnComponentChanged after the range
                        // is restored.
                        updater.BeginUpdate();
                    }
                }
            }
        }

        private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            // Requires a pending snapshot from OnComponentChanging, so a changed event for Mode
            // without one is ignored.
            if (e.Component is DigitalXAxis &&
                e.Member != null &&
                e.Member.Name == "Mode" &&
                _modeChanging &&
                _oldRange != Range.Empty)
            {
                DigitalXAxis xAxis = e.Component as DigitalXAxis;
                if (!xAxis.IsDisposed)
                {
                    // Writes the saved range back over whatever the mode switch left. For example,
                    // an axis at 0 to 100 before the switch is 0 to 100 again after it.
                    xAxis.Range = _oldRange;
                    // Clears the snapshot before ending the update, so the restore happens once
                    // for each Mode change.
                    ResetModeAndRange();
                    ISupportUpdate updater = null;
                    IServiceProvider serviceProvider = xAxis.Owner as IServiceProvider;
                    if (serviceProvider != null)
                    {
                        updater = serviceProvider.GetService(typeof(ISupportUpdate)) as ISupportUpdate;
                    }
                    if (updater != null)
                    {
                        updater.EndUpdate();
                    }
                }
            }
        }

        private void OnEditPlotsClicked(object sender, EventArgs e)
        {
            // Each of these verb handlers opens the modal editor for one named graph property.
            LaunchModalPropertyEditor(PropertyNamePlots);
        }

        private void OnEditSignalPlotTemplateClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameSignalPlotTemplate);
        }

        private void OnEditWaveformPlotTemplateClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameWaveformPlotTemplate);
        }

        protected override void InitializeDesignerActionList()
        {
            DigitalWaveformGraph graph = this.Control as DigitalWaveformGraph;
            // The action list is built around the graph and this designer, which serves as its
            // service provider.
            DigitalWaveformGraphDesignerActionList<DigitalWaveformGraph, DigitalWaveformGraphDesigner> actionList = new DigitalWaveformGraphDesignerActionList<DigitalWaveformGraph, DigitalWaveformGraphDesigner>(graph, this);
            _actionList = new DesignerActionList[] { actionList };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }

        /// <summary>
        /// DigitalWaveformGraph supports a toolstrip.
        /// </summary>
        public override bool SupportsToolStrip
        {
            get 
            {
                return true;
            }
        }

        /// <summary>
        /// Creates toolstrip items that correspond to the most popular/common properties of waveform graph.
        /// </summary>
        /// <param name="host">
        /// A <seealso cref="System.ComponentModel.Design.IDesignerHost"/> object used to interact with the design infastructure.
        /// </param>
        /// <param name="toolStrip">
        /// The control's <seealso cref="System.Windows.Forms.ToolStrip"/> on which the items should be created.
        /// </param>
        public override void AddToolStripItems(IDesignerHost host, ToolStrip toolStrip)
        {
            // Items are created as label and editor pairs, and each editor is bound to its object
            // by property name.
            DigitalWaveformGraph graph = this.Control as DigitalWaveformGraph;

            ToolStripLabel interactionModeLabel = new ToolStripLabel(FormatPropertyName(PropertyNameInteractionMode));
            ToolStripPropertyEditor interactionModeEditor = new ToolStripPropertyEditor(graph, PropertyNameInteractionMode);

            ToolStripLabel signalPlotTemplateLabel = new ToolStripLabel(FormatPropertyName(PropertyNameSignalPlotTemplate));
            ToolStripPropertyEditor signalPlotTemplateEditor = new ToolStripPropertyEditor(graph, PropertyNameSignalPlotTemplate);

            ToolStripLabel waveformPlotTemplateLabel = new ToolStripLabel(FormatPropertyName(PropertyNameWaveformPlotTemplate));
            ToolStripPropertyEditor waveformPlotTemplateEditor = new ToolStripPropertyEditor(graph, PropertyNameWaveformPlotTemplate);

            ToolStripLabel xAxisLabel = new ToolStripLabel(FormatPropertyName(PropertyNameXAxis, PropertyNameXAxisDisplayMode));
            ToolStripPropertyEditor xAxisDisplayModeEditor = new ToolStripPropertyEditor(graph.XAxis, PropertyNameXAxisDisplayMode);
            
            // Items appear in the order they are added: interaction mode, signal plot template,
            // then waveform plot template, each label before its editor.
            toolStrip.Items.Add(interactionModeLabel);
            toolStrip.Items.Add(interactionModeEditor);
            toolStrip.Items.Add(signalPlotTemplateLabel);
            toolStrip.Items.Add(signalPlotTemplateEditor);
            toolStrip.Items.Add(waveformPlotTemplateLabel);
            toolStrip.Items.Add(waveformPlotTemplateEditor);
        }
    }
}
