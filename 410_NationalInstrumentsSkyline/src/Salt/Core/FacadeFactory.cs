/*
 * Builds the five Salt facades from one client context, with every Mongo-backed store sharing one
 * data context configured from the "SystemsManagement" settings. The minions and jobs facades
 * refer to each other: minions is built first, jobs takes it in its constructor, and then minions
 * and the context's executor are handed the jobs facade. The groups facade reuses the minions data
 * store rather than opening its own. Callers reach the facades through interface-typed properties,
 * and disposing the factory disposes only the jobs facade.
 */
using NationalInstruments.Skyline.DataStore.Providers.Mongo;
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Feed;
using NationalInstruments.Skyline.Salt.Core.Groups;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Core.Sms;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Shared.Service;
using System;

namespace NationalInstruments.Skyline.Salt.Core
{
	public class FacadeFactory : IFacadeFactory, IDisposable
	{
		private readonly JobsFacade _jobsFacade;
		private readonly MinionsFacade _minionsFacade;
		private readonly GroupsFacade _groupsFacade;
		private readonly SmsFacade _smsFacade;
		private readonly FeedFacade _feedFacade;

		/// <summary>
		/// Set once disposal has run, so a later Dispose call returns without disposing the jobs
		/// facade again.
		/// </summary>
		private volatile bool _disposed;

		public FacadeFactory(ISaltClientContext context)
		{
			Context = context;

			// The connection settings and every collection name below come from this one settings
			// section.
			IServiceSettings baseService = context.Configuration("SystemsManagement");

			var mongoDataContext = new MongoDataContext(ConfigurationParser.GetDatabaseConnectionSettings(baseService));

			var minionsDataStore = new MinionsDataStore(
				new MongoMinionsDataProvider(mongoDataContext, ConfigurationParser.GetMinionsCollectionName(baseService)));

			var dataRemover = new SaltDataRemover(context);

			_minionsFacade = new MinionsFacade(context, minionsDataStore, dataRemover);

			var jobsDataStore = new JobsDataStore(
				new MongoJobsDataProvider(mongoDataContext, ConfigurationParser.GetJobsCollectionName(baseService)));

			_jobsFacade = new JobsFacade(context, jobsDataStore, _minionsFacade);

			// This back-reference can only be set here, because the jobs facade needs the finished
			// minions facade when it is constructed.
			_minionsFacade.SetJobsFacade(_jobsFacade);
			context.Executor.SetJobsFacade(_jobsFacade);

			_smsFacade = new SmsFacade(context);

			var feedDataProvider = new MongoFeedDataProvider(mongoDataContext, ConfigurationParser.GetFeedsCollectionName(baseService));

			var feedLastUpdatedTimestampDataProvider = new MongoFeedLastUpdatedTimestampDataProvider(
				 mongoDataContext, ConfigurationParser.GetFeedLastUpdatedTimestampCollectionName(baseService));

			var feedDataStore = new FeedDataStore(feedDataProvider, feedLastUpdatedTimestampDataProvider);
			var feedParser = new FeedParser();
			var feedHttpClient = new FeedHttpClient();
			_feedFacade = new FeedFacade(context.Logger, feedDataStore, feedHttpClient, feedParser);

			var groupsDataStore = new GroupsDataStore(
				new MongoGroupsDataProvider(mongoDataContext, ConfigurationParser.GetGroupsCollectionName(baseService)));

			// Passing minionsDataStore lets groups read the same minion store instance the minions
			// facade uses.
			_groupsFacade = new GroupsFacade(context.Logger, groupsDataStore, minionsDataStore);
		}

		public IJobsFacade JobsFacade => _jobsFacade;

		public IMinionsFacade MinionsFacade => _minionsFacade;

		public IGroupsFacade GroupsFacade => _groupsFacade;

		public ISmsFacade SmsFacade => _smsFacade;

		public IFeedFacade FeedFacade => _feedFacade;

		public ISaltClientContext Context { get; }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// A call made after an earlier Dispose has finished returns here.
			if (_disposed)
			{
				return;
			}

			if (disposing)
			{
				// Only the jobs facade is disposed; the other facades and the shared data context
				// are not touched here.
				_jobsFacade.Dispose();
			}

			_disposed = true;
		}
	}
}
