/*
 * Code-behind for the card panel. It turns list box selection changes into a SelectedCardsChanged
 * event that carries the current selection and the removed items. It also holds the panel view
 * model and re-measures the wrap panel when a card's body content changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Interaction logic for CardPanelView.xaml
    /// </summary>
    [StableApi]
    public partial class CardPanelView
    {
        private VirtualizingWrapPanel _wrapPanel;
        private CardPanelViewModel _cardPanelViewModel;

        public CardPanelView()
        {
            InitializeComponent();
        }

        private void ListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This holds every item now selected, not just the items added by this change.
            var newSelection = ((ListBox)sender).SelectedItems.Cast<ICardViewModel>().ToList();
            var deselection = e.RemovedItems.Cast<ICardViewModel>().ToList();
            OnSelectedCardsChanged(newSelection, deselection);
        }
        
        public event EventHandler<SelectedCardsChangedEventArgs> SelectedCardsChanged;

        protected virtual void OnSelectedCardsChanged(IList<ICardViewModel> selectedViewModels, IList<ICardViewModel> deselectedViewModels)
        {
            SelectedCardsChanged?.Invoke(this, new SelectedCardsChangedEventArgs(selectedViewModels, deselectedViewModels));
        }

        public CardPanelViewModel ViewModel
        {
            get { return _cardPanelViewModel; }
            set { _cardPanelViewModel = value; }
        }

        private void OnCardBodyContentChanged(object sender, EventArgs e)
        {
            if (_wrapPanel == null)
            {
                // The wrap panel is looked up once and cached; while it is not found, later calls
                // search again.
                _wrapPanel = VisualTreeWalker.FindVisualChild<VirtualizingWrapPanel>(this);
            }

            if (_wrapPanel == null || ((FrameworkElement) sender).DataContext == null)
            {
                return;
            }

            // Measure is invalidated only while it is valid, so several body changes before the
            // next layout pass queue a single re-measure.
            if (_wrapPanel.IsMeasureValid)
            {
                _wrapPanel.InvalidateMeasure();
            }
        }
    }
}
