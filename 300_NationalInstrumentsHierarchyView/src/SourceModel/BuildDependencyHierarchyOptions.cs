using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.HierarchyViewer.SourceModel
{
	/// <summary>
	/// A class that defines options for building a dependency hierarchy.
	/// </summary>
	public class BuildDependencyHierarchyOptions : IServiceAggregator, IQueryService
	{
		/// <summary>
		/// Implementation of <see cref="NationalInstruments.Core.IServiceAggregator.AttachService"/> that delegates to an embedded <see cref="IServiceAggregator"/>.
		/// </summary>
		public void AttachService(object service)
		{
			// The aggregator is created only on the first attach or set.
			InitServices();
			_aggregator.AttachService(service);
		}

		/// <summary>
		/// Implementation of <see cref="IQueryService.QueryService"/> that delegates to an embedded <see cref="IServiceAggregator"/>.
		/// </summary>
		/// <typeparam name="T">Service type.</typeparam>
		/// <returns><see cref="QueryResult{T}"/> containing service and access.</returns>
		public QueryResult<T> QueryService<T>() where T : class
		{
			// Queries and removals never create the aggregator.
			if (_aggregator != null)
				return ((IQueryService)_aggregator).QueryService<T>();
			// With nothing attached, the result is empty.
			return new QueryResult<T>();
		}

		/// <summary>
		/// Implementation of <see cref="NationalInstruments.Core.IServiceAggregator.RemoveAll"/> that delegates to an embedded <see cref="IServiceAggregator"/>.
		/// </summary>
		public int RemoveAll(Predicate<object> match)
		{
			if (_aggregator != null)
				return _aggregator.RemoveAll(match);
			// With nothing attached, nothing is removed.
			return 0;
		}

		/// <summary>
		/// Implementation of <see cref="NationalInstruments.Core.IServiceAggregator.RemoveService"/> that delegates to an embedded <see cref="IServiceAggregator"/>.
		/// </summary>
		public bool RemoveService(object service)
		{
			// Returns false when nothing has ever been attached.
			return (_aggregator != null) && _aggregator.RemoveService(service);
		}

		/// <summary>
		/// Implementation of <see cref="NationalInstruments.Core.IServiceAggregator.SetService"/> that delegates to an embedded <see cref="IServiceAggregator"/>.
		/// </summary>
		public void SetService<T>(object service) where T : class
		{
			InitServices();
			_aggregator.SetService<T>(service);
		}

		private void InitServices()
		{
			_aggregator = _aggregator ?? new ServiceAggregator();
		}

		private IServiceAggregator _aggregator;

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		public BuildDependencyHierarchyOptions()
		{
			// These are the defaults: low priority, by-reference items not traversed, and icons
			// included. InclusionFilter stays null, which includes every envoy.
			Priority = AsyncTaskPriority.Low;
			TraverseThroughByReferenceDependencies = false;
			IncludeIcons = true;
		}

		/// <summary>
		/// Gets and sets the <see cref="NationalInstruments.Core.AsyncTaskPriorityToken"/> property value. This tells the scheduling system how urgent it is
		/// to initialize a description.
		/// </summary>
		public AsyncTaskPriorityToken Priority { get; set; }

		/// <summary>
		/// Gets and sets a property indicating whether to follow project items that reference some containing project
		/// as Reference, instead of Write, when calculating the hierarchy.
		/// </summary>
		public bool TraverseThroughByReferenceDependencies { get; set; }

		/// <summary>
		/// Gets or sets a property indicating whether the hierarchy should include icons for the nodes or not.
		/// </summary>
		public bool IncludeIcons { get; set; }

		/// <summary>
		/// Gets and sets an <see cref="Envoy"/> filter used to control the inclusion of project items in the hierarchy.
		/// </summary>
		public Func<Envoy, bool> InclusionFilter { get; set; }
	}
}
