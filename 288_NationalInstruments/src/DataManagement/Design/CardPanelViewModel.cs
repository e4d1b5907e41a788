using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// The CardPanelViewModel provides the view model for a CardPanelView. Generally consists of
    /// a collection of cards and provides commands to manipulate those cards (Example: show/hide, adding, etc.). 
    /// </summary>
    [StableApi]
    public class CardPanelViewModel : ViewModelBase
    {
        private int _visChangeCounter;
        private bool _inVisibilityBatch;

        public CardPanelViewModel(
            DocumentEditSite editSite,
            ObservableCollection<ICardViewModel> cards)
        {
            EditSite = editSite;
            Cards = cards;
            foreach (var vm in cards)
            {
                vm.PropertyChanged += CardOnPropertyChanged;
            }
        }

        /// <summary>
        /// IsPlotVisible changes made by the show/hide commands are counted, and
        /// CardVisibilityChanged is raised once when the command's batch ends. Example: with 3
        /// cards selected, hiding them raises the event once. Other changes raise it at once.
        /// </summary>
        private void CardOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(ICardViewModel.IsPlotVisible))
            {
                _visChangeCounter++;
                // Outside a command batch, every change raises the event.
                if (!_inVisibilityBatch)
                {
                    _visChangeCounter = 0;
                    OnCardVisibilityChanged();
                }
            }
        }

        private void EndVisibilityBatch()
        {
            _inVisibilityBatch = false;
            if (_visChangeCounter > 0)
            {
                _visChangeCounter = 0;
                OnCardVisibilityChanged();
            }
        }

        protected DocumentEditSite EditSite { get; }

        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);
            view.DataContext = this;
            // The view needs its view model set before the selection handler is attached and
            // before the first card is selected below.
            ViewAsCardPanel.ViewModel = this;
            WeakEventManager<CardPanelView, SelectedCardsChangedEventArgs>.AddHandler(ViewAsCardPanel, "SelectedCardsChanged", OnSelectedCardsChanged);
            
            // Adding the context menu handler so we can enable the plot show/hide commands when plots are right clicked *after* the initial selection change.
            ContextMenuSupport.AddCreateContextMenuHandler(view, HandleCreateContextMenu);
            
            // Select the first card by default on initialization
            ViewAsCardPanel.CardPanelListBox.SelectedIndex = 0;
        }

        private CardPanelView ViewAsCardPanel => View.AsType<CardPanelView>();

        public ObservableCollection<ICardViewModel> Cards { get; }

        public IEnumerable<ICardViewModel> SelectedCards => ViewAsCardPanel.CardPanelListBox.SelectedItems.Cast<ICardViewModel>();

        protected virtual void OnSelectedCardsChanged(object sender, SelectedCardsChangedEventArgs e)
        {
            // Deselection runs before selection, so an item that appears in both lists ends up
            // marked selected.
            e.DeselectedItems.ForEach(c => c.IsSelected = false);
            e.SelectedItems.ForEach(c => c.IsSelected = true);
            
            // Raise an event so that the edit control's selection is synced with the selected plot.
            if (EditSite?.EditControl != null)
            {
                // This is a copy of the selected items, given to the edit control's selection
                // group event.
                var selectedViewModels = new List<IViewModel>(e.SelectedItems);
                EditSite.EditControl.RaiseEvent(new SelectionGroupChangedEventArgs(EditSite.EditControl, selectedViewModels));
            }

            SelectedCardsChanged?.Invoke(sender, e);
        }
        
        public event EventHandler<SelectedCardsChangedEventArgs> SelectedCardsChanged;

        protected virtual void OnCardVisibilityChanged()
        {
            CardVisibilityChanged?.Invoke(
                this,
                new SelectedCardsChangedEventArgs(SelectedCards.ToList(), new List<ICardViewModel>()));
        }
        
        public event EventHandler<SelectedCardsChangedEventArgs> CardVisibilityChanged;

        #region Plot Visibility Toggling Commands

        /// <summary>
        /// These commands are static and shared by every card panel. The target panel comes from
        /// the command parameter.
        /// </summary>
        public static readonly ShellRelayCommand HidePlotCommand = new ShellRelayCommand(OnHidePlot, CanShowHidePlot)
        {
            UniqueId = "NI.DataCommands:HidePlot",
            LabelTitle = LocalizedStrings.CardPanelViewModel_HidePlotCommand
        };

        public static readonly ShellRelayCommand ShowPlotCommand = new ShellRelayCommand(OnShowPlot, CanShowHidePlot)
        {
            UniqueId = "NI.DataCommands:ShowPlot",
            LabelTitle = LocalizedStrings.CardPanelViewModel_ShowPlotCommand
        };

        private static void OnHidePlot(ICommandParameter parameter, Composition.ICompositionHost host, 
            DocumentEditSite site)
        {
            ShowOrHidePlot(parameter, true);
        }

        private static void OnShowPlot(ICommandParameter parameter, Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            ShowOrHidePlot(parameter, false);
        }

        private static bool CanShowHidePlot(ICommandParameter parameter, Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            // The commands are disabled when no card panel is reachable from the parameter, or
            // when nothing is selected.
            var cardPanelView = parameter.QueryService<CardPanelView>().FirstOrDefault();
            if (cardPanelView == null || cardPanelView.CardPanelListBox.SelectedItems.Count == 0)
                return false;

            //Check if currently recording, don't alter visibility options while recording
            var recordingProvider = RecordingDataCommands.GetRecordingProvider(parameter, host, site);
            // A missing recording provider is treated as not recording.
            if (recordingProvider != null && recordingProvider.RecordingStatus.IsRecording)
                return false;

            return true;
        }
        
        private static void ShowOrHidePlot(ICommandParameter parameter, bool hide)
        {
            var cardPanelView = parameter.QueryService<CardPanelView>().FirstOrDefault();
            if (cardPanelView != null)
            {
                // The selection is copied to a list before any change, so CardVisibilityChanged
                // can be raised without the loop reading the live selection.
                var selection = cardPanelView.CardPanelListBox.SelectedItems.Cast<ICardViewModel>().ToList();
                if (!selection.Any())
                    return;

                var panelViewModel = cardPanelView.ViewModel as CardPanelViewModel;
                if (panelViewModel != null)
                {
                    panelViewModel._visChangeCounter = 0;
                    panelViewModel._inVisibilityBatch = true;
                }

                if (hide)
                {
                    foreach (var vm in selection)
                    {
                        vm.IsPlotVisible = false;
                    }
                }
                else
                {
                    foreach(var vm in selection)
                        vm.IsPlotVisible = true;
                }

                panelViewModel?.EndVisibilityBatch();
            }
            else
            {
                Log.ReportErrorInternal(
                    4112099908u,
                    "HidePlot/ShowPlot: command executed on unknown target?");
            }
        }

        /// <summary>
        /// Handles context menu creation and adds plot related commands to the context menu.
        /// </summary>
        /// <param name="value">Contains the <see cref="CardPanelView"/></param>
        /// <param name="e">The <see cref="CreateContextMenuRoutedEventArgs"/></param>
        public static void HandleCreateContextMenu(object value, RoutedEventArgs e)
        {
            var args = e as CreateContextMenuRoutedEventArgs;
            var view = value as CardPanelView;
            if (view == null || args == null)
            {
                return;
            }

            // Hide and Show are only offered when the right click lands on an element whose data
            // context is a card.
            if (VisualTreeWalker.GetElementsAtCoordinates(args.Position, view).Any(v => v.DataContext is ICardViewModel))
            {
                AddPlotCommand(args, view, HidePlotCommand);
                AddPlotCommand(args, view, ShowPlotCommand);
            }
        }

        private static void AddPlotCommand(
            CreateContextMenuRoutedEventArgs args,
            object parameter,
            ICommandEx command)
        {
            // A command is skipped if one with the same UniqueId is already in the menu, so a
            // second handler on the same view does not add duplicates.
            if (!args.CurrentCommands.Any(cmd => cmd.UniqueId.Equals(command.UniqueId)))
            {
                var commandItem = new ShellCommandInstance(command, parameter);
                args.Add(commandItem);
            }
        }

        #endregion
    }
}
