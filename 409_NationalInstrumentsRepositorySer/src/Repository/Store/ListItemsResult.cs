/*
 * Page of store items from a listing, together with optional paging figures: page size and number,
 * total pages and total items.
 */
using System.Collections.Generic;
using NationalInstruments.RepositoryService.Model.API;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Store
{
	public class ListItemsResult
	{
		public List<StoreItem> Items { get; set; }
		public int? PageSize { get; set; }
		public int? PageNumber { get; set; }
		public int? TotalPages { get; set; }
		public int? TotalItems  { get; set; }
	}
}
