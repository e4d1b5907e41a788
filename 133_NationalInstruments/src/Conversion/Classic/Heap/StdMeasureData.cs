/*
 * Converts a classic measure data object into a visual model. A waveform viewer is chosen when the
 * control's data type names an analog or digital waveform, and any other type is passed to the
 * data display base conversion. Configuration runs the base steps on whatever model was created,
 * then adds waveform settings and warnings. Bounds coercion gives analog waveform viewers a fixed
 * size. Express types get their own type mapper and a logged warning.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.SourceModel;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Controls;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Converts classic measure data displays and controls.
    /// </summary>
    [ClassID(ClassID.StdMeasureData)]
    public class StdMeasureData : DataDisplay
    {
        /// <inheritdoc />
        protected override Task<ControlCreationResult> CreateControlAsync(
            BasicObjectConversionContext context,
            IControlContext controlContext)
        {
            // StdMeasureData instances can also be bound to analog or digital waveforms.
            var typeName = controlContext.ControlDataType.GetName();
            VisualModel waveformModel = null;
            // Analog uses a substring match, so any type name containing "AnalogWaveform"
            // qualifies, while digital requires the exact name.
            if (typeName.Contains("AnalogWaveform"))
            {
                waveformModel = WaveformViewerModel.Create(ElementCreateInfo.ForNew);
            }
            else if (typeName == "DigitalWaveform")
            {
                waveformModel = DigitalWaveformViewerModel.Create(ElementCreateInfo.ForNew);
            }

            // Still null when neither waveform name matched, which sends the control to the base
            // creation path.
            if (waveformModel != null)
            {
                return Task.FromResult(new ControlCreationResult(waveformModel));
            }
            return base.CreateControlAsync(context, controlContext);
        }

        internal override TypeMapper CreateTypeMapper(NationalInstruments.Restricted.Conversion.Classic.Converters.DataDisplayTypeManager dataDisplayTypeManager, ClassicValue data)
        {
            // The manager and data arguments are not used here; only the object's own Type decides
            // between the express mapper and the plain one.
            return Type is ExpressType ? new ExpressTypeMapper(Type) : new TypeMapper(Type);
        }

        /// <inheritdoc />
        protected override async Task ConfigureControlAsync(
            BasicObjectConversionContext context,
            VisualModel visualModel,
            IControlContext controlContext)
        {
            // Base configuration runs first, so the waveform settings below are applied on top of
            // it.
            await base.ConfigureControlAsync(context, visualModel, controlContext);

            // Cannot load expression type at design time, so log a warning
            if (Type is ExpressType)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.DynamicDataTypeNotSupported());
            }

            // Some properties are conditionally set after model creation
            var analogWaveformModel = visualModel as WaveformViewerModel;
            if (analogWaveformModel != null)
            {
                // The analog viewer takes the control's data type as its representation, and
                // returning here skips the digital check.
                analogWaveformModel.RepresentationType = controlContext.ControlDataType;
                return;
            }

            var digitalWaveformModel = visualModel as DigitalWaveformViewerModel;
            if (digitalWaveformModel != null)
            {
                // Log a warning about the old binary digital waveform
                var digitalData = digitalWaveformModel.DigitalData;
                // Compressed digital data only produces a warning; the digital model is still
                // kept.
                if (digitalData.IsCompressedDigital())
                {
                    context.ErrorLog.LogMessage(
                        ConversionMessageFactory.CompressedDigitalDataNotSupported());
                }
            }
        }

        /// <inheritdoc />
        protected override SMRect CoerceBoundsToControlSizeLimits(SMRect currentGenBounds, VisualModel nextGenNode)
        {
            if (nextGenNode is WaveformViewerModel)
            {
                // Keeps the original position but replaces the size. For example, a 100x50 object
                // at (10,20) becomes 280x136 at (10,20). Digital viewers fall through to the base
                // rule.
                return new SMRect(currentGenBounds.X, currentGenBounds.Y, AnalogWaveformWidth, AnalogWaveformHeight);
            }
            return base.CoerceBoundsToControlSizeLimits(currentGenBounds, nextGenNode);
        }

        private static readonly float AnalogWaveformHeight = 136;
        private static readonly float AnalogWaveformWidth = 280;
    }
}
