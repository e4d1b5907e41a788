using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    
    /// <summary>
    /// This collection is useful for when we have many items and we need some page management.
    /// </summary>
    /// <typeparam name="T">The type of items to expect in this virtualized collection</typeparam>
    public sealed class VirtualizedItemsCollection<T>
    {
        //Number of items per page
        private int _pageSize = DefaultPageSize;

        //Number of ms before page times out
        private int _pageTimeoutMilliseconds = DefaultPageTimeoutMilliseconds;
            
        //Provides the items and the behaviors for this source.
        private readonly IVirtualizedItemsProvider<T> _itemsProvider;

        //In memory, pages of items
        private readonly Dictionary<int, IReadOnlyList<T>> _pagesInMemory;

        //Details at what times the pages were refreshed
        private readonly Dictionary<int, DateTime> _pageTouchTimes;

        /// <summary>
        /// 30 seconds.
        /// </summary>
        private const int DefaultPageTimeoutMilliseconds = 30000;
        internal const int DefaultPageSize = 1000;
        /// <summary>
        /// The page of the last GetPagedItem call. Pages within one of it are never evicted by
        /// expiry.
        /// </summary>
        private int _currentPage;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="itemsProvider">Items source</param>
        public VirtualizedItemsCollection(IVirtualizedItemsProvider<T> itemsProvider)
        {
            // The provider is the live source of Count and page contents. Count and TotalPages
            // follow it on every read.
            _itemsProvider = itemsProvider;
            _pagesInMemory = new Dictionary<int, IReadOnlyList<T>>();
            _pageTouchTimes = new Dictionary<int, DateTime>();
        }

        /// <summary>
        /// Number of items that a page should contain
        /// </summary>
        public int PageSize
        {
            get => _pageSize;
            set
            {
                // Page numbers map to different items after a size change, so every cached page is
                // dropped.
                if (_pageSize != value)
                {
                    _pageSize = value;
                    ResetPages();
                }
            }
        }

        /// <summary>
        /// How many milliseconds that a page should exist in memory for
        /// </summary>
        public int PageTimeoutMilliseconds
        {
            get => _pageTimeoutMilliseconds;
            set
            {
                if (_pageTimeoutMilliseconds != value)
                {
                    _pageTimeoutMilliseconds = value;
                    // A new timeout applies at once to the cached pages away from the current
                    // page.
                    ClearExpiredPages();
                }
            }
        }

        /// <summary>
        /// How many pages there are currently
        /// </summary>
        public int TotalPages => (int) Math.Ceiling((double)Count / PageSize);

        /// <summary>
        /// How many items in this virtual collection. Should directly correspond to Items Count.
        /// </summary>
        public int Count { get { return _itemsProvider.Count; } }

        /// <summary>
        /// Returns an item at a specific index from a page. Uses the current position, as well as the Page size
        /// and position within the current page to determine exactly which item is being requested.
        /// 
        /// Retrieving an item will also trigger preloading of the neighboring pages for fluid access of data.
        /// </summary>
        /// <param name="itemIndex">Zero based index that denotes which item to look for</param>
        /// <returns>The item found at the specific item index</returns>
        public T GetPagedItem(int itemIndex)
        {
            // The index is checked against the provider's current Count.
            ThrowIfIndexOutOfRange(itemIndex);
            int pageNumber;
            int pageIndex;
            GetPageNumberAndIndex(itemIndex, out pageNumber, out pageIndex);

            // Set before paging in, so the expiry pass during page-in spares the neighbourhood of
            // this page.
            _currentPage = pageNumber;
            //Ensure that this item is a live item.
            PageInIfNecessary(pageNumber);
            //Ensure that this page will not time out
            _pageTouchTimes[pageNumber] = DateTime.UtcNow;

            //Pre-emptively fetch the next page and previous if necessary
            var previousPageNumber = pageNumber - 1;
            // Neighbour pages are loaded but not touched. Their age runs from load time, and each
            // load can evict other expired pages.
            if (previousPageNumber >= 0)
            {
                PageInIfNecessary(previousPageNumber);
            }

            var nextPageNumber = pageNumber + 1;
            if (nextPageNumber < TotalPages)
            {
                PageInIfNecessary(nextPageNumber);
            }

            //Keep index within bounds. Eg: When the last page is not full.
            if (pageIndex > _pagesInMemory[pageNumber].Count - 1)
            {
                // The provider may return fewer than PageSize items, for example on a partly
                // filled last page. Default is returned in that case.
                return default;
            }

            return _pagesInMemory[pageNumber][pageIndex];
        }

        /// <summary>
        /// Evicts all in memory pages from consideration
        /// </summary>
        public void ResetPages()
        {
            _pageTouchTimes.Clear();
            _pagesInMemory.Clear();
        }

        /// <summary>
        /// Removes any expired pages that are not close to the current page.
        /// </summary>
        private void ClearExpiredPages()
        {
            // Keys are copied because page-out removes entries from the dictionary during the
            // loop.
            foreach (var page in _pagesInMemory.Keys.ToList())
            {
                //Previous, next and current are okay, others need to be cleared after timeout and only if they are not viable choices.
                var isCloseToCurrentPage = page >= _currentPage - 1 && page  <= _currentPage + 1;
                if (!isCloseToCurrentPage)
                {
                    PageOutIfNecessary(page);
                }
            }
        }
        
        /// <summary>
        /// Determines in which page and where within that page the item belongs
        /// </summary>
        /// <param name="itemIndex">The index within the total number of items</param>
        /// <param name="pageNumber">The page in which the item resides</param>
        /// <param name="pageIndex">The position within the page at which the item resides</param>
        private void GetPageNumberAndIndex(int itemIndex, out int pageNumber, out int pageIndex)
        {
            // For example, with PageSize 1000, item 2345 is at page 2, position 345.
            pageNumber = itemIndex / PageSize;
            pageIndex = itemIndex % PageSize;
        }

        /// <summary>
        /// Produces an exception for requests outside of the item bounds
        /// </summary>
        /// <param name="itemIndex">The index being checked</param>
        private void ThrowIfIndexOutOfRange(int itemIndex)
        {
            if (itemIndex < 0 || itemIndex >= _itemsProvider.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(itemIndex), itemIndex,
                    string.Format(CultureInfo.InvariantCulture, "Item index of `{0}' is invalid for Count of `{1}'",
                        itemIndex, _itemsProvider.Count));
            }
        }

        /// <summary>
        /// Evicts pages if the provided page number is expired.
        /// </summary>
        /// <param name="pageNumber">The page number to check</param>
        private void PageOutIfNecessary(int pageNumber)
        {
            // Age is measured from the last touch, which is either the load or a GetPagedItem call
            // on that page.
            if ((DateTime.UtcNow - _pageTouchTimes[pageNumber]).TotalMilliseconds >
                PageTimeoutMilliseconds)
            {
                _pagesInMemory.Remove(pageNumber);
                _pageTouchTimes.Remove(pageNumber);
            }
        }

        /// <summary>
        /// Adds pages if the provided page does not already have a page
        /// </summary>
        /// <param name="pageNumber">The page number to check for this collection</param>
        private void PageInIfNecessary(int pageNumber)
        {
            if (_pagesInMemory.ContainsKey(pageNumber)) return;

            // Page p requests PageSize items from p * PageSize: page 2 with size 1000 asks for
            // 2000 to 2999. The range is not clipped to Count.
            _pagesInMemory[pageNumber] =
                _itemsProvider.GetItems(DataRowRange.CreateWithLength(pageNumber *
                                                                      PageSize,
                    PageSize));
            _pageTouchTimes[pageNumber] = DateTime.UtcNow;
            
            //Evicts expired pages that are not adjacent to the current page.
            ClearExpiredPages();
        }

        #region Page Management
        /// <summary>
        /// Clears out fetched pages whenever items are added or removed from the source. Will remove all
        /// pages that have higher page numbers than the page affected by the operation as well.
        /// </summary>
        /// <param name="itemIndices">Collection of indexes affected by an add or remove</param>
        public void OnItemsAddedOrRemoved(Int32[] itemIndices)
        {
            var affectedPageNumbers = new HashSet<int>();
            itemIndices.ForEach(itemIndex =>
            {
                // Only the page number matters here. The position within the page is discarded.
                GetPageNumberAndIndex(itemIndex, out var pageNumber, out _);
                affectedPageNumbers.Add(pageNumber);
            });

            //Any page greater than or equal to the affected page, evict.
            _pagesInMemory.ForEach(pageInMemory =>
            {
                // An insert or remove shifts every later item onto a different page, so any cached
                // page above an affected one is evicted too. A change at item 2500 with size 1000
                // evicts page 2 and higher, and pages 0 and 1 stay.
                if (affectedPageNumbers.Any(pageNumber => pageInMemory.Key > pageNumber))
                {
                    affectedPageNumbers.Add(pageInMemory.Key);
                }
            });

            //Eviction
            affectedPageNumbers.ForEach(pageNumber =>
            {
                // Removing a page number that is not cached does nothing.
                _pagesInMemory.Remove(pageNumber);
                _pageTouchTimes.Remove(pageNumber);
            });

        }
        #endregion
    }
}
