using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using MeasurementValueFormatter = NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation
{
    /// <summary>
    /// Exported through MEF as the excitation provider for LVDT and RVDT inputs.
    /// </summary>
    [Export(typeof(IExcitationModelProvider))]
    internal class DifferentialTransformerVoltageExcitationModelProvider : IExcitationModelProvider
    {
        public bool IsSupported(AnalogInputModel model)
        {
            Type modelType = model.GetType();
            // Exact type match: classes derived from the listed types are not supported.
            return _supportedModelTypes.Contains(modelType);
        }

        public ExcitationModel Create(IElementCreateInfo info)
        {
            return DifferentialTransformerVoltageExcitationModel.Create(info);
        }

        private IList<Type> _supportedModelTypes = new List<Type>
        {
            typeof(LvdtInputModel),
            typeof(RvdtInputModel)
        };
    }

    /// <summary>
    /// Data model for Voltage Based Excitation
    /// </summary>
    public sealed class DifferentialTransformerVoltageExcitationModel : VoltageExcitationModel
    {
        /// <summary>
        /// Name of this sequence model.
        /// </summary>
        public new const string LocalName = nameof(DifferentialTransformerVoltageExcitationModel);

        /// <summary>
        /// Property symbol for ExcitationFrequency
        /// </summary>
        public static readonly PropertySymbol ExcitationFrequencySymbol =
            ExposePropertySymbol<DifferentialTransformerVoltageExcitationModel>(nameof(ExcitationFrequency),
                400.00);

        /// <summary>
        /// Name of the ExcitationFrequency Property
        /// </summary>
        public const string ExcitationFrequencyName = "ExcitationFrequency";

        /// <summary>
        /// Built the first time it is read and then reused.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;

        /// <summary>
        /// Initializes a new instance of the <see cref="DifferentialTransformerVoltageExcitationModel"/> class.
        /// </summary>
        private DifferentialTransformerVoltageExcitationModel()
        {
        }

        /// <summary>
        /// Gets the name of the xml for this element
        /// </summary>
        public override XName XmlElementName { get; } = XNamespaces.MainNamespace.GetName(LocalName);

        /// <summary>
        /// Gets the Range of allowed excitation Frequency values as per the datasheet 
        /// </summary>
        public Range<double> ExcitationFrequencyRange =>
            RangeInputModel.UnflattenSingleRange(Datasheet.VoltageExcitationFrequencyRange);


        /// <summary>
        /// returns the minimum step size by which the excitation frequency can be varied
        /// </summary>
        public double ExcitationFrequencyInterval => Datasheet.VoltageExcitationFrequencyInterval;

        /// <summary>
        ///The Expected Excitation Frequency
        /// </summary>
        public double ExcitationFrequency
        {
            // The getter returns the 400.0 default given to ExcitationFrequencySymbol when no
            // value has been set.
            get => ImmediateValueOrDefault<double>(ExcitationFrequencySymbol);
            set => SetOrReplaceImmediateValue(ExcitationFrequencySymbol, value);
        }

        /// <summary>
        /// Gets the unit for this excitation
        /// </summary>
        public override MeasurementValueFormatter.Unit ExcitationUnits => MeasurementValueFormatter.Unit.Volts;

        /// <summary>
        /// Factory method used to create voltage excitation models
        /// </summary>
        [XmlParserFactoryMethod(LocalName, XmlNamespace.Main)]
        public static ExcitationApiModel Create(IElementCreateInfo info)
        {
            var model = new DifferentialTransformerVoltageExcitationModel();
            model.Initialize(info);
            return model;
        }

        /// <summary>
        /// Gets the list of property names whose change could add, delete or change the index of a metadata item.
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                // The list is built once from the base list plus ExcitationFrequency; later
                // changes to the base list are not picked up.
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    _propertiesCausingMetadataItemsChange = new List<string>(base.PropertiesCausingMetadataItemsChange)
                    {
                        ExcitationFrequencyName
                    };
                }

                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <summary>
        /// Gets the collection of metadata items to be represented by a single details text block.
        /// </summary>
        public override IEnumerable<Hmi.Core.SystemReflection.IMetadataItem> MetadataItems
        {
            get
            {
                var items = base.MetadataItems.ToList();
                // The frequency item is added after the base items, so it appears last in the
                // details text.
                items.Add(MetadataItem.FromPropertySymbol(this, ExcitationFrequencySymbol));
                return items;
            }
        }

        /// <summary>
        /// Copies all the properties from the other model.
        /// </summary>
        internal override void ReceiveConfiguration(ExcitationModel otherModel)
        {
            // The base copies the source and the value first; frequency is then copied only when
            // the other model is the same type.
            base.ReceiveConfiguration(otherModel);

            // Any other model type keeps its frequency.
            if (!(otherModel is DifferentialTransformerVoltageExcitationModel model))
            {
                return;
            }

            ExcitationFrequency = model.ExcitationFrequency;
        }
    }
}
