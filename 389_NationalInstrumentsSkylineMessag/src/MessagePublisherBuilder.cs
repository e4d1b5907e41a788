/*
 * Carries publisher settings: Origin is fixed at construction, a null connection manager means the
 * shared instance, and a null trace logger turns raw-message tracing off.
 */
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.MessageBus
{
    public class MessagePublisherBuilder
    {
        public MessagePublisherBuilder(string origin)
        {
            Origin = origin;
        }

        public string Origin { get; private set; }

        public AmqpConnectionManager ConnectionManager { get; set; }

        public string ReplyTo { get; set; }

        public ITraceLogger TraceLogger { get; set; }
    }
}
