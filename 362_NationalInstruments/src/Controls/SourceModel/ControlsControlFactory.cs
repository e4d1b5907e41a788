/*
 * Supplies the concrete source-model element for each creation hook that
 * ControlsControlFactoryBase declares, and is exported through MEF so it can be found as the
 * control factory for "Panel" at version 1.0. Every override builds a brand-new element by calling
 * that model type's static Create with ElementCreateInfo.ForNew, so no element is reused between
 * calls. Several hooks return a subtype of their declared return type, and that subtype is where
 * the concrete choice of control is made.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// CreationPolicy.Shared makes the MEF container hand one instance of this factory to every
    /// importer; this works because the class holds no fields and every method returns a new
    /// element.
    /// </summary>
    [ExportControlFactory("Panel", 1.0)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ControlsControlFactory : ControlsControlFactoryBase
    {
        protected override BooleanButtonModel CreateBooleanButton()
        {
            // Every hook in this class passes the same ElementCreateInfo.ForNew argument, so
            // changing it here alone would make button creation differ from all the other
            // controls.
            return BooleanButtonModel.Create(ElementCreateInfo.ForNew);
        }

        protected override BooleanSwitchModel CreateBooleanSwitch()
        {
            return BooleanSwitchModel.Create(ElementCreateInfo.ForNew);
        }

        protected override BooleanLEDModel CreateBooleanLED()
        {
            return BooleanLEDModel.Create(ElementCreateInfo.ForNew);
        }

        protected override CartesianGraphModel CreateCartesianGraph()
        {
            return CartesianGraphModel.Create(ElementCreateInfo.ForNew);
        }

        protected override ChartModel CreateChart()
        {
            return ChartModel.Create(ElementCreateInfo.ForNew);
        }

        protected override ComboBoxSelectorModel CreateComboBox()
        {
            return ComboBoxSelectorModel.Create(ElementCreateInfo.ForNew);
        }

        protected override DigitalTableModel CreateDigitalTable()
        {
            return DigitalTableModel.Create(ElementCreateInfo.ForNew);
        }

        protected override DigitalWaveformViewerModel CreateDigitalWaveform()
        {
            return DigitalWaveformViewerModel.Create(ElementCreateInfo.ForNew);
        }

        protected override EnumSelectorModel CreateEnum()
        {
            return EnumSelectorModel.Create(ElementCreateInfo.ForNew);
        }

        protected override IONameControlModel CreateGenericNameControl()
        {
            return IONameControlModel.Create(ElementCreateInfo.ForNew);
        }

        protected override CartesianAxisModel CreateGraphAxis()
        {
            return CartesianAxisModel.Create(ElementCreateInfo.ForNew);
        }

        protected override CartesianPlotModel CreateGraphPlot()
        {
            return CartesianPlotModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// The three legend hooks share the GraphLegendModel return type but each creates a
        /// different concrete legend (plot here, then cursor and scale below), so callers must not
        /// treat the three results as interchangeable.
        /// </summary>
        protected override GraphLegendModel CreateGraphPlotLegend()
        {
            return PlotLegendModel.Create(ElementCreateInfo.ForNew);
        }

        protected override GraphLegendModel CreateGraphCursorLegend()
        {
            return CursorLegendModel.Create(ElementCreateInfo.ForNew);
        }

        protected override GraphLegendModel CreateGraphScaleLegend()
        {
            return ScaleLegendModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// The graph-tools hook is declared to return GraphFollowerModel, and GraphToolsModel is
        /// the concrete follower created for it.
        /// </summary>
        protected override GraphFollowerModel CreateGraphTools()
        {
            return GraphToolsModel.Create(ElementCreateInfo.ForNew);
        }

        protected override NumericTextBoxModel CreateNumeric()
        {
            return NumericTextBoxModel.Create(ElementCreateInfo.ForNew);
        }

        protected override OpaqueRefnumModel CreateOpaqueRefnum()
        {
            return OpaqueRefnumModel.Create(ElementCreateInfo.ForNew);
        }

        protected override PathSelectorModel CreatePath()
        {
            return PathSelectorModel.Create(ElementCreateInfo.ForNew);
        }

        protected override RingSelectorModel CreateRing()
        {
            return RingSelectorModel.Create(ElementCreateInfo.ForNew);
        }

        protected override StringControlModel CreateStringControl()
        {
            return StringControlModel.Create(ElementCreateInfo.ForNew);
        }

        protected override TimeStampTextBoxModel CreateTimestamp()
        {
            return TimeStampTextBoxModel.Create(ElementCreateInfo.ForNew);
        }

        protected override VariantControlModel CreateVariantControl()
        {
            return VariantControlModel.Create(ElementCreateInfo.ForNew);
        }

        protected override WaveformViewerModel CreateWaveform()
        {
            return WaveformViewerModel.Create(ElementCreateInfo.ForNew);
        }
    }
}
