using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Feed;
using NationalInstruments.Skyline.Salt.Core.Groups;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Core.Sms;
using System;

namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// Defines the functionality that must be implemented in vendor-specific solutions to produce
    /// functional interface implementations to access the underlying salt API.
    /// </summary>
    public interface IFacadeFactory : IDisposable
    {
        /// <summary>
        /// Gets the provider of the <see cref="IJobsFacade"/> object.
        /// </summary>
        IJobsFacade JobsFacade { get; }

        /// <summary>
        /// Gets the provider of the <see cref="IMinionsFacade"/> object.
        /// </summary>
        IMinionsFacade MinionsFacade { get; }

        /// <summary>
        /// Gets the provider of the <see cref="IGroupsFacade"/> object.
        /// </summary>
        IGroupsFacade GroupsFacade { get; }

        /// <summary>
        /// Gets the provider of the <see cref="ISmsFacade"/> object.
        /// </summary>
        ISmsFacade SmsFacade { get; }

        /// <summary>
        /// Gets the provider of the <see cref="IFeedFacade"/> object.
        /// </summary>
        IFeedFacade FeedFacade { get; }

        /// <summary>
        /// Gets the Salt client context.
        /// </summary>
        ISaltClientContext Context { get; }
    }
}
