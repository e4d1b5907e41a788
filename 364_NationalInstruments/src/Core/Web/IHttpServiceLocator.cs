using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core.Web
{
	/// <summary>
	/// Provides access to the services registered with the HTTP service locator
	/// </summary>
	public interface IHttpServiceLocator
	{
		/// <summary>
		/// Determines whether a service is registered under the specified key
		/// </summary>
		/// <param name="serviceKey">Key of the service</param>
		/// <param name="cancellationToken">Token to cancel the operation</param>
		Task<bool> HasServiceAsync(string serviceKey, CancellationToken cancellationToken);

		/// <summary>
		/// Gets the data of the service registered under the specified key
		/// </summary>
		/// <param name="serviceKey">Key of the service</param>
		/// <param name="cancellationToken">Token to cancel the operation</param>
		Task<IReadOnlyDictionary<string, string>> GetServiceDataAsync(string serviceKey, CancellationToken cancellationToken);

		/// <summary>
		/// Publishes a service under the specified key
		/// </summary>
		/// <param name="serviceKey">Key of the service</param>
		/// <param name="serviceData">Data of the service</param>
		/// <param name="cancellationToken">Token to cancel the operation</param>
		Task PublishServiceAsync(string serviceKey, IReadOnlyDictionary<string, string> serviceData, CancellationToken cancellationToken);

		/// <summary>
		/// Deletes the service registered under the specified key
		/// </summary>
		/// <param name="serviceKey">Key of the service</param>
		/// <param name="cancellationToken">Token to cancel the operation</param>
		Task DeleteServiceAsync(string serviceKey, CancellationToken cancellationToken);

		/// <summary>
		/// Deletes all services grouped under the specified service parent
		/// </summary>
		/// <param name="serviceParentName">Name of the service parent</param>
		/// <param name="cancellationToken">Token to cancel the operation</param>
		Task DeleteServicesUnderServiceParentAsync(string serviceParentName, CancellationToken cancellationToken);

		/// <summary>
		/// Lists the entries grouped under the specified service parent
		/// </summary>
		/// <param name="serviceParentName">Name of the service parent</param>
		/// <param name="cancellationToken">Token to cancel the operation</param>
		Task<IEnumerable<ServiceEntry>> ListEntriesUnderServiceParentAsync(string serviceParentName, CancellationToken cancellationToken);
	}
}
