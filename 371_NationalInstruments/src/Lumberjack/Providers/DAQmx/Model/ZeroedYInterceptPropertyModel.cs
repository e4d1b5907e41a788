/*
 * Property model that holds a y-intercept value together with the UTC time it was last set by
 * zeroing a channel, and exposes both as metadata. The constructor is private, so instances come
 * only from the XML parser factory. Both setters are private, so the values change only through
 * SetYIntercept or a physical unit conversion. MetadataItems is rebuilt on each read, and both
 * property names are reported as metadata-changing so listeners refresh after either changes.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using static NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.DateTimeExtensions;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// TEDS intercept for a thermocouple property
    /// </summary>
    public class ZeroedYInterceptPropertyModel : PropertyModel
    {
        private const string LocalName = nameof(ZeroedYInterceptPropertyModel);

        /// <summary>
        /// ValueName and LastZeroChannelTimestampName are part of the public API, do not change them.
        /// </summary>        
        public const string ValueName = "YIntercept";

        /// <summary>
        /// ValueName and LastZeroChannelTimestampName are part of the public API, do not change them.
        /// </summary>        
        public const string LastZeroChannelTimestampName = nameof(LastZeroChannelTimestamp);

        /// <summary>
        /// Reads as 0 until a value has been stored.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<ZeroedYInterceptPropertyModel>(ValueName, 0d);

        /// <summary>
        /// Defaults to InvalidDateTime, so a model that was never stamped reads back that marker
        /// rather than a real time.
        /// </summary>
        public static readonly PropertySymbol LastZeroChannelTimestampSymbol = ExposePropertySymbol<ZeroedYInterceptPropertyModel>(nameof(LastZeroChannelTimestamp), InvalidDateTime, PropertyExpressionSerializer.StaticInstance, 
            PropertySymbolAttributes.Environment);

        /// <summary>
        /// Private so that every instance goes through Create, which also calls Initialize.
        /// </summary>
        private ZeroedYInterceptPropertyModel()
        {

        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, "http://www.ni.com/FlexLogger/DAQmx");

        /// <summary>
        /// Intercept value used in calculations
        /// </summary>
        public double Value
        {
            get => ImmediateValueOrDefault<double>(ValueSymbol);
            private set => SetOrReplaceImmediateValue(ValueSymbol, value);
        }

        /// <summary>
        /// Time when the zero channel was last executed to find the y-intercept of the TC TEDS
        /// </summary>
        public DateTime LastZeroChannelTimestamp
        {
            get => ImmediateValueOrDefault<DateTime>(LastZeroChannelTimestampSymbol);
            private set => SetOrReplaceImmediateValue(LastZeroChannelTimestampSymbol, value);
        }

        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new[]
        {
            ValueName,
            LastZeroChannelTimestampName,
        };

        /// <inheritdoc />
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange => _propertiesCausingMetadataItemsChange;

        /// <inheritdoc />
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // A new list on every read, so it reflects the current values rather than a cached
                // snapshot; the Value item is always present.
                var metaDataItems = new List<IMetadataItem>()
                {
                    MetadataItem.FromPropertySymbol(this, ValueSymbol)
                };

                // The timestamp item is added only when IsValid accepts the stored time.
                if (LastZeroChannelTimestamp.IsValid())
                {

                    metaDataItems.Add(new MetadataItem(MetadataItemNames_LanguageInvariant.LastZeroChannelTimestamp,
                        LastZeroChannelTimestamp, SolvaNia.Timestamp));
                }

                return metaDataItems;
            }
        }
        /// <summary>
        /// Internal parsing use only. 
        /// </summary>
        [XmlParserFactoryMethod(LocalName, "http://www.ni.com/FlexLogger/DAQmx")]
        public static ZeroedYInterceptPropertyModel Create(IElementCreateInfo info)
        {
            var createdInstance = new ZeroedYInterceptPropertyModel();
            createdInstance.Initialize(info);
            return createdInstance;
        }

        internal void SetYIntercept(double yIntercept, bool updateZeroChannelTimestamp)
        {
            Value = yIntercept;
            // Passing false resets the timestamp to InvalidDateTime instead of keeping the earlier
            // one, so an intercept set without zeroing carries no stale zeroing time. Using UtcNow
            // keeps the stored time in UTC.
            LastZeroChannelTimestamp = updateZeroChannelTimestamp ? DateTime.UtcNow : InvalidDateTime;
        }

        /// <inheritdoc />
        public override void UpdateValuesForPhysicalUnitChanged(Internal.UpdateValueAction convertValue)
        {
            // Only Value is converted and the timestamp stays as it was. For example, a delegate
            // that multiplies by 1000 turns 0.5 into 500.
            Value = convertValue(Value);
        }

    }
}
