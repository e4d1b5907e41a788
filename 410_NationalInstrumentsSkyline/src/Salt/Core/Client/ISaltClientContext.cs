using System;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Shared.Service;

namespace NationalInstruments.Skyline.Salt.Core.Client
{
    /// <summary>
    /// Defines the methods, properties that are required to be initialize before instantiating an ISaltClient.
    /// </summary>
    public interface ISaltClientContext : IDisposable
    {
        /// <summary>
        /// Single logger used by the client to publish log messages.
        /// </summary>
        ITraceLogger Logger { get; }

        /// <summary>
        /// The client singleton used.
        /// </summary>
        ISaltClient Client { get; }

        /// <summary>
        /// Gets the <see cref="IServiceSettings"/> object corresponding to the supplied section.
        /// </summary>
        /// <param name="section">String identifying the section of the salt request to manage.</param>
        /// <returns><see cref="IServiceSettings"/> object needed to manipulate to the request endpoint.</returns>
        IServiceSettings Configuration(string section);

        /// <summary>
        /// The AMQP service Communicator used.
        /// </summary>
        IAmqpServiceCommunicator AmqpServiceCommunicator { get; }

        /// <summary>
        /// Gets the Executor object.
        /// </summary>
        IExecutor<JobEntry> Executor { get; }

        /// <summary>
        /// Gets the time conversion to second.
        /// </summary>
        TimeSpan SecondUnit { get; }

        /// <summary>
        /// Gets the salt user as being the amqp service name only (used to notify the client executor that job originate from the api server)
        /// </summary>
        string SaltUser { get; }
    }
}
