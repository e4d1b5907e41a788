/*
 * Base for providers that build channel subsystem models of one type T. Subclasses decide through
 * Supports whether a channel adapter provider and hardware apply, and they supply the typed
 * CreateModels. The interface method forwards to that method.
 */
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    internal abstract class ChannelSubsystemModelsProvider<T> : IChannelSubsystemModelsProvider
       where T : ChannelSubsystemModel
    {
        public Type ProvidedType => typeof(T);

        /// <summary>
        /// The IReadOnlyList&lt;T&gt; result converts to IReadOnlyList&lt;ChannelSubsystemModel&gt;
        /// by interface covariance, since T is constrained to a class type.
        /// </summary>
        IReadOnlyList<ChannelSubsystemModel> IChannelSubsystemModelsProvider.CreateModels(IElementCreateInfo info, HardwareInformation hardwareInformation)
        {
            return CreateModels(info, hardwareInformation);
        }

        public abstract bool Supports(IChannelAdapterProvider provider, HardwareInformation hardwareInformation);

        public abstract IReadOnlyList<T> CreateModels(IElementCreateInfo info, HardwareInformation hardwareInformation);
    }
}
