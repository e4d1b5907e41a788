using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;
using NationalInstruments.Search;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
    /// <summary>
    /// The find in document pane's view model. Written new (declared nowhere; the find container, its commands and the
    /// find provider name it): it searches the text of the active editor's root for the text of its search box (the
    /// document text content index), lists the hits and steps through them, opening each in its document, and shows
    /// results that a caller computes under their own title.
    /// </summary>
    public class FindInDocumentViewModel : FindViewModelBase
    {
        /// <summary>The search client of the document's text content (the find provider searches it under this id).</summary>
        private static readonly Guid DocumentSearchWindowId = new Guid("{823C210B-5109-4591-BD22-5BEBF4A381C0}");

        private bool _isReplaceVisible;
        private bool _showCustomResult;
        private int _currentIndex = -1;
        private string _customResultTitle;

        /// <summary>Initializes a new instance of the <see cref="FindInDocumentViewModel"/> class.</summary>
        /// <param name="editSite">The edit site whose active document is searched.</param>
        public FindInDocumentViewModel(DocumentEditSite editSite)
            : base(editSite)
        {
            SearchContentHelper = new SearchContentHelper(Host, DocumentSearchWindowId);
            Results = new ObservableCollection<IHit>();
        }

        /// <inheritdoc />
        public override string CategoryId => DocumentContentIndexPluginForText.DocumentTextContentCategoryId;

        /// <summary>Gets the hits of the last search (or the custom results shown).</summary>
        public ObservableCollection<IHit> Results { get; }

        /// <summary>Gets the index of the hit shown, or -1 when none is.</summary>
        public int CurrentIndex
        {
            get => _currentIndex;
            private set
            {
                _currentIndex = value;
                NotifyPropertyChanged(nameof(CurrentIndex));
                NotifyPropertyChanged(nameof(ResultsSummary));
            }
        }

        /// <summary>Gets where the hit shown stands among the hits ("2/5"), empty when there are none.</summary>
        public string ResultsSummary => Results.Count == 0 ? string.Empty : string.Format(CultureInfo.CurrentCulture, "{0}/{1}", CurrentIndex + 1, Results.Count);

        /// <summary>Gets or sets whether the replace row of the pane is shown (the replace command shows it).</summary>
        public bool IsReplaceVisible
        {
            get => _isReplaceVisible;
            set
            {
                _isReplaceVisible = value;
                NotifyPropertyChanged(nameof(IsReplaceVisible));
            }
        }

        /// <summary>Gets or sets whether the pane shows custom results instead of its search's.</summary>
        public bool ShowCustomResult
        {
            get => _showCustomResult;
            set
            {
                _showCustomResult = value;
                NotifyPropertyChanged(nameof(ShowCustomResult));
            }
        }

        /// <summary>Gets the title of the custom results shown.</summary>
        public string CustomResultTitle
        {
            get => _customResultTitle;
            private set
            {
                _customResultTitle = value;
                NotifyPropertyChanged(nameof(CustomResultTitle));
            }
        }

        /// <summary>The root of the active editor is searched.</summary>
        protected override object SearchRoot => SearchBoxHelpers.GetActiveEditorRoot(EditSite);

        /// <summary>Shows results that a caller computes under a title, in place of the search's.</summary>
        /// <param name="title">The title of the results.</param>
        /// <param name="resultProvider">Computes the results.</param>
        public void ShowCustomResultsInFindDialog(string title, Func<List<IHit>> resultProvider)
        {
            ClearResults();
            ShowCustomResult = true;
            CustomResultTitle = title;
            SetResults(resultProvider?.Invoke() ?? Enumerable.Empty<IHit>());
        }

        /// <summary>Shows the next hit, after the last the first.</summary>
        public Task FindNextAsync() => MoveAsync(1);

        /// <summary>Shows the previous hit, before the first the last.</summary>
        public Task FindPreviousAsync() => MoveAsync(-1);

        /// <summary>Searches the active editor's root and shows the first hit.</summary>
        protected override async Task DoSearchAsync()
        {
            ShowCustomResult = false;
            var hitListHolder = await GetSearchResultsAsync();
            var findSettings = Host.GetSharedExportedValueOrDefault<IFindSettings>();
            SetResults(SearchContentHelper.GetSearchResults(hitListHolder, CategoryId, findSettings));
            await ShowCurrentAsync();
        }

        /// <inheritdoc />
        protected override void ClearResults()
        {
            base.ClearResults();
            Results.Clear();
            CurrentIndex = -1;
        }

        private void SetResults(IEnumerable<IHit> hits)
        {
            Results.Clear();
            foreach (var hit in hits)
            {
                Results.Add(hit);
            }
            CurrentIndex = Results.Count > 0 ? 0 : -1;
        }

        private Task MoveAsync(int step)
        {
            if (Results.Count == 0)
            {
                return AsyncHelpers.CompletedTask;
            }
            CurrentIndex = ((CurrentIndex + step) % Results.Count + Results.Count) % Results.Count;
            return ShowCurrentAsync();
        }

        private Task ShowCurrentAsync()
        {
            // The hit is opened in the active document of the edit site (the document content hit actions highlight it).
            if (CurrentIndex < 0 || Session == null)
            {
                return AsyncHelpers.CompletedTask;
            }
            var options = new OpenHitOptions();
            options.AttachService(EditSite);
            return Session.OpenHitAsync(CategoryId, Results[CurrentIndex], options);
        }
    }
}
