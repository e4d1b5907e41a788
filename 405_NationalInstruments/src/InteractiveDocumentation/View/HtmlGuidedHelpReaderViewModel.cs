using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.InteractiveDocumentation.Model;
using NationalInstruments.Shell;

namespace NationalInstruments.InteractiveDocumentation.View
{
    // Written new (declared in no part): the view model of the workbook reader, which shows a workbook's pages one at
    // a time and moves between them.

    /// <summary>
    /// The view model of the workbook reader: the workbook's pages, the page shown, and the moves to the next and the
    /// previous page (the reader's command bindings of <see cref="NavigationCommands.NextPage"/> and
    /// <see cref="NavigationCommands.PreviousPage"/>).
    /// </summary>
    public class HtmlGuidedHelpReaderViewModel : ViewModelBase
    {
        private Page _currentPage;

        private HtmlGuidedHelpReaderViewModel(HtmlGuidedHelp guidedHelp, ToolWindowEditSite toolWindowEditSite)
        {
            GuidedHelp = guidedHelp;
            ToolWindowEditSite = toolWindowEditSite;
            Pages = guidedHelp?.Pages.ToList() ?? new List<Page>();
            _currentPage = Pages.FirstOrDefault();
        }

        /// <summary>Raised when the page shown is to be (re)loaded.</summary>
        public event EventHandler PageLoadRequested;

        /// <summary>Gets the workbook read.</summary>
        public HtmlGuidedHelp GuidedHelp { get; }

        /// <summary>Gets the site of the reader's tool window.</summary>
        public ToolWindowEditSite ToolWindowEditSite { get; }

        /// <summary>Gets the composition host of the reader.</summary>
        public ICompositionHost Host => ToolWindowEditSite?.Host;

        /// <summary>Gets the workbook's pages, in order.</summary>
        public IList<Page> Pages { get; }

        /// <summary>Gets the page shown (the first one at first), or null for a workbook without pages.</summary>
        public Page CurrentPage => _currentPage;

        /// <summary>Gets the index of the page shown, or -1.</summary>
        public int CurrentPageIndex => Pages.IndexOf(_currentPage);

        /// <summary>Gets whether the reader has a workbook with pages to show.</summary>
        public bool IsGuidedHelpReady => GuidedHelp != null && Pages.Count > 0;

        /// <summary>Gets whether there is a page after the one shown.</summary>
        public bool CanGoToNextPage => IsGuidedHelpReady && CurrentPageIndex < Pages.Count - 1;

        /// <summary>Gets whether there is a page before the one shown.</summary>
        public bool CanGoToPreviousPage => IsGuidedHelpReady && CurrentPageIndex > 0;

        /// <summary>Gets the reader's command bindings: the moves to the next and the previous page.</summary>
        public CommandBindingCollection CommandBindings => new CommandBindingCollection
        {
            new CommandBinding(NavigationCommands.NextPage, (s, e) => GoToNextPage(), (s, e) => e.CanExecute = CanGoToNextPage),
            new CommandBinding(NavigationCommands.PreviousPage, (s, e) => GoToPreviousPage(), (s, e) => e.CanExecute = CanGoToPreviousPage),
        };

        /// <summary>
        /// Creates the view model of the reader of a workbook.
        /// </summary>
        /// <param name="guidedHelp">The workbook.</param>
        /// <param name="editSite">The site of the reader's tool window.</param>
        /// <returns>The view model.</returns>
        public static HtmlGuidedHelpReaderViewModel CreateReaderViewModel(HtmlGuidedHelp guidedHelp, ToolWindowEditSite editSite)
        {
            return new HtmlGuidedHelpReaderViewModel(guidedHelp, editSite);
        }

        /// <summary>
        /// Shows a page of the workbook; a page that is not one of its pages is ignored.
        /// </summary>
        /// <param name="page">The page.</param>
        public void LoadReaderPage(Page page)
        {
            if (page == null || !Pages.Contains(page))
            {
                return;
            }
            if (_currentPage != page)
            {
                _currentPage = page;
                NotifyPropertyChanged(nameof(CurrentPage));
                NotifyPropertyChanged(nameof(CurrentPageIndex));
                NotifyPropertyChanged(nameof(CanGoToNextPage));
                NotifyPropertyChanged(nameof(CanGoToPreviousPage));
            }
            RefreshPage();
        }

        /// <summary>
        /// Loads the page shown again (its content may have changed).
        /// </summary>
        public void RefreshPage()
        {
            if (_currentPage != null)
            {
                PageLoadRequested?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Shows the next page, if there is one.</summary>
        public void GoToNextPage()
        {
            if (CanGoToNextPage)
            {
                LoadReaderPage(Pages[CurrentPageIndex + 1]);
            }
        }

        /// <summary>Shows the previous page, if there is one.</summary>
        public void GoToPreviousPage()
        {
            if (CanGoToPreviousPage)
            {
                LoadReaderPage(Pages[CurrentPageIndex - 1]);
            }
        }
    }
}
