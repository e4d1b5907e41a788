using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup;
using NationalInstruments.Search;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Search.Plugins.Plugins.Utility;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// A Category View Model for the palette category in VI block diagram and VIPD.
    /// </summary>
    public class PaletteCategoryViewModel : CategoryViewModel
    {
        /// <summary>
        /// Gets a value indicating whether the hit image is visible.
        /// </summary>
        public override bool IsHitImageVisible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether support scroll bar.
        /// </summary>
        public override bool IsSupportScrollBar
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="categoryInfo">CategoryInfo</param>
        /// <param name="searchPaneViewModel">SearchPaneViewModel</param>
        public PaletteCategoryViewModel(CategoryInfo categoryInfo, SearchPaneViewModel searchPaneViewModel)
            : base(categoryInfo, searchPaneViewModel)
        {
        }

        /// <summary>
        /// Creates a PaletteHitViewModel.
        /// </summary>
        /// <param name="hit">Hit</param>
        /// <param name="categoryViewModel">CategoryViewModel</param>
        /// <returns>HitViewModel</returns>
        internal override HitViewModel CreateHitViewModel(IHit hit, ICategoryViewModel categoryViewModel)
        {
            // This applies the same View All cap as the base class, but creates palette-specific
            // hit view models.
            if (!IsViewAllButtonVisible)
            {
                return new PaletteHitViewModel(hit, categoryViewModel, SearchPaneViewModel.Host);
            }

            return null;
        }

        internal override async Task OpenHitAsync(HitViewModel hitViewModel)
        {
            if (hitViewModel == null)
            {
                return;
            }

            var openHitOptions = new OpenHitOptions();
            // The cast requires that every hit in this category was created by CreateHitViewModel
            // as a PaletteHitViewModel.
            openHitOptions.AttachService((PaletteHitViewModel)hitViewModel);

            await SearchPaneViewModel.Session.OpenHitAsync(Id, hitViewModel.Hit, openHitOptions);

            SearchPaneViewModel.IsSearchPaneVisible = false;

            if (hitViewModel.Title != null)
            {
                LogSuccessfulSearch(hitViewModel.Title);
            }
        }

        /// <summary>
        /// Gets the results for this category.
        /// </summary>
        /// <param name="query">User's search input.</param>
        /// <param name="progress">Progress&lt;IHitListHolder&gt;</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>IHitListHolder</returns>
        public override Task<IHitListHolder> SearchCategoryAsync(string query, IProgress<IHitListHolder> progress, CancellationToken cancellationToken)
        {
            var editSite = SearchPaneViewModel.EditSite;
            var editControl = editSite.EditControl;

            if (editControl != null)
            {
                var fullQuery = this.BuildQueryForPaletteSearch(editControl.ContainedEditControls, query, Id);

                return Session.SearchAsync(fullQuery, progress, cancellationToken);
            }

            // Without an edit control there is nothing to search; the caller receives a null
            // holder.
            return Task.FromResult<IHitListHolder>(null);
        }

        /// <summary>
        /// Build the query for the palette search.
        /// </summary>
        /// <param name="editControlList">Reference to the DocumentEditControlList.</param>
        /// <param name="query">User's search input.</param>
        /// <param name="category">Category</param>
        /// <returns>Query</returns>
        private IQuery BuildQueryForPaletteSearch(IEnumerable<DocumentEditControl> editControlList, string query, string category)
        {
            var paletteIdentifierList = new List<string>();
            var paletteList = new List<Palette>();

            foreach (var control in editControlList)
            {
                // Only controls with a palette identifier contribute palettes.
                if (!string.IsNullOrEmpty(control.ViewModel.PaletteIdentifier))
                {
                    paletteList.AddRange(control.Designer.ViewModel.GetPalettes());
                }
            }

            // The group names and the palette objects come from the same list, so the two always
            // stay in step.
            paletteIdentifierList.AddRange(paletteList.Select(palette => palette.Identifier.ToString()));

            return new Query(query, category)
            {
                Groups = paletteIdentifierList,
                QueryOptions =
                {
                    [SearchIndexQueryOptions.PalettesToSearch] = paletteList
                }
            };
        }
    }
}
