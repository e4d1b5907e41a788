using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IElementCreateInfo = NationalInstruments.SourceModel.IElementCreateInfo;
using ResistanceInputModel = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.ResistanceInputModel;
using MeasurementValueFormatter = NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation
{
    /// <summary>
    /// Exported through MEF as an excitation provider for resistance inputs.
    /// </summary>
    [Export(typeof(IExcitationModelProvider))]
    internal class CurrentExcitationModelProvider : IExcitationModelProvider
    {
        public bool IsSupported(AnalogInputModel model)
        {
            // An exact type match, so classes derived from ResistanceInputModel are not supported.
            return model.GetType() == typeof(ResistanceInputModel);
        }

        public ExcitationModel Create(IElementCreateInfo info)
        {
            return CurrentExcitationModel.Create(info);
        }
    }

    /// <summary>
    /// Data model for current excitation
    /// </summary>
    public class CurrentExcitationModel : ExcitationApiModel, IElectricalRangeUpdatingPropertyOwner
    {
        /// <summary>
        /// Name of this UI model.
        /// </summary>
        public new const string LocalName = nameof(CurrentExcitationModel);

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentExcitationModel"/> class.
        /// </summary>
        protected CurrentExcitationModel()
        {
        }


        /// <summary>
        /// Gets the name of the xml for this element
        /// </summary>
        public override XName XmlElementName { get; } = XNamespaces.MainNamespace.GetName(LocalName);

        /// <summary>
        /// Get the names of the properties that affect the electrical range of an analog input model that uses this as an excitation model
        /// </summary>
        public IReadOnlyCollection<string> PropertiesThatAffectElectricalRange => new[]
        {
             ExcitationValueName
        };

        /// <summary>
        /// Gets the list of all the <see cref="ExcitationSource"/> support by the driver
        /// </summary>
        public override IEnumerable<ExcitationSource> SupportedExcitationSources =>
            ExcitationTypeConverter.ConvertAndFilterValuesFromDriver(
            Datasheet.SupportedNonIepeCurrentExcitationSources);

        /// <summary>
        /// Internal current values are read from the datasheet; InitializeDefaults takes the first
        /// one, so an empty list makes that throw when Internal is supported.
        /// </summary>
        public override IEnumerable<double> SupportedInternalExcitationValues => Datasheet.SupportedInternalCurrentExcitationValues;

        /// <summary>
        /// Gets the unit for this excitation
        /// </summary>
        public override MeasurementValueFormatter.Unit ExcitationUnits => MeasurementValueFormatter.Unit.Amps;

        /// <summary>
        /// Factory method used to create current excitation models
        /// </summary>
        [XmlParserFactoryMethod(LocalName, XmlNamespace.Main)]
        public static ExcitationApiModel Create(IElementCreateInfo info)
        {
            // Models are made only through this factory so that Initialize runs before use; XML
            // parsing calls it too.
            var model = new CurrentExcitationModel();
            model.Initialize(info);
            return model;
        }
        
        /// <summary>
        /// The body is empty, so nothing about current excitation is written to the task here.
        /// </summary>
        internal override void ConfigureAnalogInputChannel(IDaqTask task, string nameToAssignToChannel)
        {
        }
    }
}
