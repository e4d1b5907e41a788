using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;

// ReSharper disable once CheckNamespace - Vision Standard namespace
namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemManagement
{
    /// <summary>
    /// Orchestrates the system for Vision resources.
    /// </summary>
    internal class VisionSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        //Mapping for Type String
        private readonly Dictionary<AttributeTag, DynamicPropertySymbol<string>> _visionTagToSymbolMapTypeString;

        //Mapping for Type UInt32
        private readonly Dictionary<AttributeTag, DynamicPropertySymbol<uint>> _visionTagToSymbolMapTypeUInt;

        /// <summary>
        /// Initializes a new instance of the <see cref="VisionSystemApiResourceChangeService"/> class.
        /// </summary>
        public VisionSystemApiResourceChangeService()
        {
            // Each discovered tag here is copied as a string into its symbol. The hostname comes
            // from a standard tag, not a custom Vision one.
            _visionTagToSymbolMapTypeString = new Dictionary<AttributeTag, DynamicPropertySymbol<string>>
                                           {
                                               { VisionCustomTags.SignalType, VisionSymbols.SignalType },
                                               { VisionCustomTags.OnBoardMemory, VisionSymbols.OnBoardMemory },
                                               { VisionCustomTags.MaxPcieLaneWidth, VisionSymbols.MaxPcieLaneWidth },
                                               { VisionCustomTags.CurrentPcieLaneWidth, VisionSymbols.CurrentPcieLaneWidth },
                                               { VisionCustomTags.MaxPcieLinkSpeed, VisionSymbols.MaxPcieLinkSpeed },
                                               { VisionCustomTags.CurrentPcieLinkSpeed, VisionSymbols.CurrentPcieLinkSpeed },
                                               { AttributeTag.TcpPrimaryHostname, VisionSymbols.Hostname }
                                           };

            // The bus and device numbers arrive as unsigned integers and are kept separate from
            // the string map so each conversion matches its type.
            _visionTagToSymbolMapTypeUInt = new Dictionary<AttributeTag, DynamicPropertySymbol<uint>>
                                            {
                                                { AttributeTag.PciPxiBus, VisionSymbols.PciBus },
                                                { AttributeTag.PciPxiDevice, VisionSymbols.PciDevice }
                                            };
        }

        /// <summary>
        /// Updates a model content object with information from a bag.
        /// </summary>
        /// <param name="backEnd">The collection of back-end operations that can be performed.</param>
        /// <param name="content">The content to be updated.</param>
        /// <param name="bag">The source of data to use.</param>
        /// <param name="helper">The collection of operations that can be performed on the content.</param>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext helper)
        {
            // An IP string that fails to parse is passed on as null, not thrown.
            helper.UpdateSymbolFromBag<IPAddress>(bag, AttributeTag.TcpAddrIP0, NetworkConfigurationSymbols.IPv4Address, content, x => ParseIpAddress((string)x));
            

            // The casts assume each bag value already has the mapped type; a mismatch throws
            // InvalidCastException during the update.
            ModifyContentForResourceHelper(helper, bag, _visionTagToSymbolMapTypeString, content, x => (string)x);
            ModifyContentForResourceHelper(helper, bag, _visionTagToSymbolMapTypeUInt, content, x => (uint)x);
        }

        /// <summary>
        /// Applies changes in a resource change descriptor to a bag.
        /// </summary>
        /// <param name="backEnd">The collection of back-end operations that can be performed.</param>
        /// <param name="changeDescriptor">The source of the data to use.</param>
        /// <param name="bag">The bag to be modified.</param>
        /// <param name="helper">The collection of operations that can be performed on the bag.</param>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext helper)
        {
        }


        /// <summary>
        /// Inherited override to handle unsupported modes.
        /// </summary>
        /// <param name="mode">The change mode to check for support.</param>
        /// <returns>Returns true for the bring-online and bring-up modes.</returns>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Only bring-online and bring-up are supported, so the empty ApplyChangeToBag writes
            // nothing back to the hardware.
            return (mode == ResourceChangeMode.BringOnline) || (mode == ResourceChangeMode.BringUp);
        }

        /// <summary>
        /// Updates a model content object using a mapping of tags to symbols as well as a mapping
        /// of values and bag data. It does the update only if it finds a mapping.
        /// </summary>
        /// <typeparam name="T">The symbol type.</typeparam>
        /// <param name="helper">The collection of operations that can be performed.</param>
        /// <param name="bag">The source of bag data.</param>
        /// <param name="mappingData">A dictionary of tags to symbols.</param>
        /// <param name="content">The content to update.</param>
        /// <param name="converter">A function that converts tags to symbols.</param>
        private void ModifyContentForResourceHelper<T>(IDiscoveryModificationContext helper, IReadOnlyPropertyBag bag,
            Dictionary<AttributeTag, DynamicPropertySymbol<T>> mappingData, ISystemModelContent content,
            Func<SysProperty, T> converter)
        {
            // Every mapped tag is tried; the helper decides what happens when a tag is absent from
            // the bag.
            foreach (var keyValuePair in mappingData)
            {
                helper.UpdateSymbolFromBag(bag, keyValuePair.Key, keyValuePair.Value, content, converter);
            }
        }

        /// <summary>
        /// Parses an ip address.
        /// </summary>
        /// <param name="source">The ip address to parse.</param>
        /// <returns>
        /// The parsed ip address.
        /// </returns>
        private static IPAddress ParseIpAddress(string source)
        {
            IPAddress ipAddress;
            // Returns null for null, empty or malformed input, for example "10.0.0" with too few
            // parts.
            return IPAddress.TryParse(source, out ipAddress) ? ipAddress : null;
        }
    }
}
