using System;
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// A source of channel subsystem models for one channel type. Callers are expected to check
    /// Supports before calling CreateModels for the same hardware information. CreateModels returns
    /// a read-only list, which may be empty.
    /// </summary>
    internal interface IChannelSubsystemModelsProvider
    {
        /// <summary>
        /// The type of channels this provider provides.
        /// </summary>
        Type ProvidedType { get; }

        /// <summary>
        /// Determines if this channel provider supports the given hardware information.
        /// </summary>
        bool Supports(IChannelAdapterProvider provider,
            HardwareInformation hardwareInformation);

        /// <summary>
        /// Creates channel subsystem models for the given element and hardware information.
        /// </summary>
        IReadOnlyList<ChannelSubsystemModel> CreateModels(IElementCreateInfo info,
            HardwareInformation hardwareInformation);
    }
}
