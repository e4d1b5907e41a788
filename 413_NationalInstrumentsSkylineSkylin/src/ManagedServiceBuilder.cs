/*
 * Holds the settings for building a managed service: a service name fixed at construction, plus
 * settable instance name, logger, configuration, work queue and subscriber options. The
 * constructor defaults to one work consumer and turns standalone mode on when running on Linux.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    public class ManagedServiceBuilder
    {
        public ManagedServiceBuilder(string serviceName)
        {
            ServiceName = serviceName;
            // Starts at one work consumer; callers can raise or change it afterwards through the
            // setter.
            NumberOfWorkConsumers = 1;

            // Only on Linux does standalone mode default to true; elsewhere it stays false unless
            // set.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                StandaloneProperty = true;
            }
        }

        public string ServiceName { get; private set; }

        public string InstanceName { get; set; }

        public ITraceLogger TraceLogger { get; set; }

        public bool NoConfigurationRequest { get; set; }

        public List<string> ConfigurationSections { get; set; }

        public bool DurableWorkQueue { get; set; }

        public MessageSubscriberBuilder WorkSubscriberBuilder { get; set; }
        public MessageSubscriberBuilder InstanceSubscriberBuilder { get; set; }

        public bool NoWorkSubscriber { get; set; }

        /// <summary>
        /// Indicates whether or not standalone mode is ON.
        /// </summary>
        public bool StandaloneProperty { get; set; }

        public int NumberOfWorkConsumers { get; set; }
    }
}
