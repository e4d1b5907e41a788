using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation
{
    /// <summary>
    /// Represents an excitation model that has an ExcitationSource properties and supports excitation configuration via the API
    /// as opposed to via PSE properties. Thus, this excitation model represents all excitation types aside from VBEX (for now),
    /// and must be derived from based on the type of excitation.
    /// </summary>
    public abstract class ExcitationApiModel : ExcitationModel
    {
        /// <summary>
        /// The conversion from the driver API for excitation source types
        /// </summary>
        internal static readonly DriverValueConverter<ExcitationSource, NationalInstruments.DAQmx.Api.Internal.ExcitationSource>
            ExcitationTypeConverter =
                new DriverValueConverter<ExcitationSource, NationalInstruments.DAQmx.Api.Internal.ExcitationSource>(
                    new Dictionary<ExcitationSource, NationalInstruments.DAQmx.Api.Internal.ExcitationSource>
                    {
                        {ExcitationSource.None, NationalInstruments.DAQmx.Api.Internal.ExcitationSource.None},
                        {ExcitationSource.Internal, NationalInstruments.DAQmx.Api.Internal.ExcitationSource.Internal},
                        {ExcitationSource.External, NationalInstruments.DAQmx.Api.Internal.ExcitationSource.External}
                    });

        /// <summary>
        /// Property symbol for <see cref="ExcitationSource"/>
        /// </summary>
        public static readonly PropertySymbol ExcitationSourceSymbol =
            ExposePropertySymbol<ExcitationApiModel>(nameof(ExcitationSource),
                ExcitationSource.None);

        /// <summary>
        /// Name of the <see cref="ExcitationSource"/> property symbol.
        /// </summary>
        public const string ExcitationSourceName = "ExcitationSource";

        /// <summary>
        /// Used as the excitation value when the default source is External, in the units of the
        /// derived model.
        /// </summary>
        private const double DefaultExternalExcitationValue = 10.0;

        /// <summary>
        /// Built the first time it is read, then cached.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;

        /// <summary>
        /// Gets the list of <see cref="ExcitationSource"/> supported by the model
        /// </summary>
        public abstract IEnumerable<ExcitationSource> SupportedExcitationSources { get; }

        /// <summary>
        /// Gets the list of internal excitation values supported by the derived model.
        /// </summary>
        public abstract IEnumerable<double> SupportedInternalExcitationValues { get; }

        /// <summary>
        /// Gets the Excitation Source
        /// </summary>
        public ExcitationSource ExcitationSource
        {
            get => ImmediateValueOrDefault<ExcitationSource>(ExcitationSourceSymbol);
            set => SetOrReplaceImmediateValue(ExcitationSourceSymbol, value);
        }

        internal override ConfigurationStatus CanReceiveConfiguration(ExcitationModel otherModel, string userAlias)
        {
            // Accepting configuration from no excitation always succeeds.
            if (otherModel == NullExcitationModel.Instance)
            {
                return ConfigurationStatus.ConfigurationSucceeded;
            }

            // A model without an excitation source has nothing to check, so it is accepted.
            if (!(otherModel is ExcitationApiModel excitationSourceModel))
            {
                return ConfigurationStatus.ConfigurationSucceeded;
            }


            // The source is checked first, so an unsupported source is reported before any value
            // error.
            if (!SupportedExcitationSources.Contains(excitationSourceModel.ExcitationSource))
            {
                return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(userAlias,
                    LocalizedStrings.ExcitationSource);
            }

            // Only internal excitation is limited to the datasheet's fixed values; an external
            // value is not checked.
            if (excitationSourceModel.ExcitationSource == ExcitationSource.Internal &&
                !SupportedInternalExcitationValues.Contains(otherModel.ExcitationValue))
            {
                return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(userAlias,
                    LocalizedStrings.ExcitationValue);
            }


            return ConfigurationStatus.ConfigurationSucceeded;
        }

        /// <summary>
        /// Callers are expected to have checked CanReceiveConfiguration first; other model types
        /// are ignored.
        /// </summary>
        internal override void ReceiveConfiguration(ExcitationModel otherModel)
        {
            if (!(otherModel is ExcitationApiModel otherExcitationModel))
            {
                return;
            }


            ExcitationSource = otherExcitationModel.ExcitationSource;
            // The value is copied after the source.
            ExcitationValue = otherExcitationModel.ExcitationValue;
        }
        
        internal override void InitializeDefaults()
        {

            // Internal is preferred when supported and takes the first supported value; an empty
            // value list makes First throw.
            if (SupportedExcitationSources.Contains(ExcitationSource.Internal))
            {
                ExcitationSource = ExcitationSource.Internal;
                ExcitationValue = SupportedInternalExcitationValues.First();
            }
            else if (SupportedExcitationSources.Contains(ExcitationSource.External))
            {
                // This branch runs only when External is supported and Internal is not; External
                // is used with a fixed default value.
                ExcitationSource = ExcitationSource.External;
                ExcitationValue = DefaultExternalExcitationValue;
            }
            else
            {
                ExcitationSource = ExcitationSource.None;
                ExcitationValue = 0;
            }
        }

        /// <inheritdoc/>
        protected override void OnNestedPropertyTransacted(TransactionItem item)
        {
            base.OnNestedPropertyTransacted(item);

            // When the source switches to Internal, an out-of-range value is replaced by the first
            // supported one, so a value left from External never stays.
            if (item.TargetElement == this &&
                item.PropertyName == ExcitationSourceName &&
                ExcitationSource == ExcitationSource.Internal &&
                !SupportedInternalExcitationValues.Contains(ExcitationValue))
            {
                ExcitationValue = SupportedInternalExcitationValues.First();
            }
        }

        /// <summary>
        /// Gets the list of property names whose change could add, delete or change the index of a metadata item.
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    // Built once from the base list plus ExcitationSource.
                    _propertiesCausingMetadataItemsChange = new List<string>(base.PropertiesCausingMetadataItemsChange)
                    {
                        ExcitationSourceName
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
                items.Add(MetadataItem.FromPropertySymbol(this, ExcitationSourceSymbol));
                return items;
            }
        }
        
    }
}
