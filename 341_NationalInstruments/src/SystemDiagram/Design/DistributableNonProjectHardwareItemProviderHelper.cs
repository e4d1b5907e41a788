using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
	/// <summary>
	/// Helper class to help making a query to IDistributableNonProjectHardwareItemProvider.
	/// </summary>
	internal sealed class DistributableNonProjectHardwareItemProviderHelper
	{
		private readonly ICompositionHost _host;

		/// <summary>
		/// Intializes an instance of the helper.
		/// </summary>
		/// <param name="host">The composition host to help query fo IDistributableNonProjectHardwareItemProvider.</param>
		public DistributableNonProjectHardwareItemProviderHelper(ICompositionHost host)
		{
			_host = host;
		}

		/// <summary>
		/// Queries for a non project item info from a distributable non project hardware item provider.
		/// Will return empty collection if IDistributableNonProjectHardwareItemProvider does not exist.
		/// </summary>
		public async Task<IEnumerable<NonProjectHardwareItemInfo>> GetNonProjectItemsFromProviderAsync()
		{
			// The provider is optional; without an exported one the method returns an empty
			// sequence.
			var provider = _host.GetSharedExportedValueOrDefault<IDistributableNonProjectHardwareItemProvider>();

			IEnumerable<NonProjectHardwareItemInfo> distributableItems = Enumerable.Empty<NonProjectHardwareItemInfo>();
			// A provider that reports IsNiMaxInstalled as false is never asked, and the result
			// stays empty.
			if (provider != null && provider.IsNiMaxInstalled)
			{
				try
				{
					// Only UserVisibleException is caught and logged; any other exception from the
					// provider reaches the caller.
					distributableItems = await provider.FindDistributableItemsAsync();
				}
				catch (Core.UserVisibleException uv)
				{
					Core.Log.ReportErrorInternal(366151519u,
						"Error when querying for non-project items: " + uv.Message);
					// After a caught failure callers get an empty sequence, never null.
					distributableItems = Enumerable.Empty<NonProjectHardwareItemInfo>();
				}
			}

			return distributableItems;
		}
	}
}
