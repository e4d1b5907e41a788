using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using MeasurementValueFormatter = NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation
{
    [Export(typeof(IExcitationModelProvider))]
    internal class IepeExcitationModelProvider : IExcitationModelProvider
    {
        public bool IsSupported(AnalogInputModel model)
        {
            // Exact type match with IepeInputModel.
            return _supportedModelTypes.Contains(model.GetType());
        }

        public ExcitationModel Create(IElementCreateInfo info)
        {
            return IepeExcitationModel.Create(info);
        }

        private IList<Type> _supportedModelTypes = new List<Type>
        {
            typeof(IepeInputModel)
        };
    }

    /// <summary>
    /// Data model for IEPE current excitation
    /// </summary>
    public class IepeExcitationModel : ExcitationApiModel
    {
        /// <summary>
        /// Name of this UI model.
        /// </summary>
        public new const string LocalName = nameof(IepeExcitationModel);


        /// <summary>
        /// Initializes a new instance of the <see cref="IepeExcitationModel"/> class.
        /// </summary>
        private IepeExcitationModel()
        {
        }

        /// <summary>
        /// Gets the name of the xml for this element
        /// </summary>
        public override XName XmlElementName { get; } = XNamespaces.MainNamespace.GetName(LocalName);

        /// <summary>
        /// Gets the list of <see cref="ExcitationSource"/> support by the driver
        /// </summary>
        public override IEnumerable<ExcitationSource> SupportedExcitationSources
        {
            get
            {
                // Only internal IEPE excitation is offered, so the datasheet is expected to list
                // Internal as supported.
                Log.Assert(
                    1324357777u,
                    Datasheet.SupportedIepeCurrentExcitationSources.Contains(
                        NationalInstruments.DAQmx.Api.Internal.ExcitationSource.Internal),
                    "IEPE Excitation Model created for a device that doesn't support internal excitation?!");

                return new[] { ExcitationSource.Internal }; // For now, we only support internal IEPE excitation - not external.
            }
        }

        /// <summary>
        /// Zero is left out of the offered values, so a zero value is never chosen as the default.
        /// </summary>
        private static readonly double[] _unsupportedInternalExcitationValues = new double[] { 0.0 };

        public override IEnumerable<double> SupportedInternalExcitationValues =>
            Datasheet.SupportedInternalIepeCurrentExcitationValues.Except(_unsupportedInternalExcitationValues);

        /// <summary>
        /// Gets the unit for this excitation
        /// </summary>
        public override MeasurementValueFormatter.Unit ExcitationUnits => MeasurementValueFormatter.Unit.Amps;

        /// <summary>
        /// Factory method used to create IEPE excitation models
        /// </summary>
        [XmlParserFactoryMethod(LocalName, XmlNamespace.Main)]
        public static ExcitationApiModel Create(IElementCreateInfo info)
        {
            var model = new IepeExcitationModel();
            model.Initialize(info);
            return model;
        }


        internal override void ConfigureAnalogInputChannel(IDaqTask task, string nameToAssignToChannel)
        {
            // The source is set first, then the excitation mode, the value and AC coupling.
            var apiExcitationSource =
                ExcitationTypeConverter.ConvertValueToDriver(ExcitationSource);

            task.SetAIExcitSrc(nameToAssignToChannel, apiExcitationSource);
            task.SetAIExcitVoltageOrCurrent(nameToAssignToChannel, NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent.Current);
            task.SetAIExcitVal(nameToAssignToChannel, ExcitationValue);
            task.SetAICoupling(nameToAssignToChannel, Coupling1.AC);
        }
    }
}
