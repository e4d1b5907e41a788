using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// This is a singleton processing element output channel that is supposed to be used when the users do
    /// not configure any analog/counter input channel.
    /// </summary>
    internal class NullProcessingElementOutputInfo : ProducerSubsystemChannel, IDAQProcessingElementInfo
    {
        private NullProcessingElementOutputInfo()
        {
        }

        /// <summary>
        /// Reports no IChannelService, because this placeholder stands for no configured channel.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IChannelService))
            {
                return default(QueryResult<T>);
            }

            return base.QueryService<T>();
        }

        public static readonly NullProcessingElementOutputInfo Instance = new NullProcessingElementOutputInfo();

        public DAQmxProcessingElementType ProcessingElementType => DAQmxProcessingElementType.None;
    }
}
