/*
 * Adorner set that puts a token-count adorner on every terminal of a node visual and keeps those
 * adorners in step as the node's terminal collection changes. AddAdornersToVisual adorns the
 * current terminals, records which visual owns the terminal collection, and subscribes weakly to
 * its CollectionChanged event. OnTerminalsChanged uses that record to find the visual, then adds
 * adorners for new terminals that lack one and removes adorners whose terminal left the
 * collection. GetAdorner pairs adorners with terminals by reference.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.Collections.ObjectModel;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    public class TerminalTokenCountAdornerSet : InformationAdornerSet
    {
        /// <summary>
        /// Keyed by the collection instance rather than by content, so the same collection added
        /// again for a visual simply overwrites its entry.
        /// </summary>
        private readonly Dictionary<ObservableCollection<WireableTerminal>, FrameworkElement> _terminalsCollectionToVisualMap =
            new Dictionary<ObservableCollection<WireableTerminal>, FrameworkElement>();

        public TerminalTokenCountAdornerSet(AdornerManager adornerManager, DesignerEditControl designer, string commandName) : base(adornerManager, designer, commandName)
        {
        }

        public override void AddAdornersToVisual(FrameworkElement visual)
        {
            // Visuals whose DataContext is not a NodeViewModel get no adorners and no
            // subscription.
            if (visual.DataContext is NodeViewModel nodeViewModel)
            {
                foreach (var terminalViewModel in nodeViewModel.Terminals)
                {
                    AddAdorner(visual, terminalViewModel);
                }

                var terminalsCollection = nodeViewModel.Terminals;
                if (terminalsCollection != null)
                {
                    // The map lets the collection-changed handler, which only receives the
                    // collection as sender, find the visual to adorn.
                    _terminalsCollectionToVisualMap[terminalsCollection] = visual;
                    CollectionChangedEventManager.AddHandler(terminalsCollection, OnTerminalsChanged);
                }
            }
        }

        private void OnTerminalsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (sender is ObservableCollection<WireableTerminal> terminalsCollection)
            {
                // Changes from collections never registered here are ignored.
                if (_terminalsCollectionToVisualMap.ContainsKey(terminalsCollection))
                {
                    var visual = _terminalsCollectionToVisualMap[terminalsCollection];
                    // Creates an empty adorner list on first use, so the lookups and removals
                    // below always have a list to work on.
                    if (!VisualAdornerMap.ContainsKey(visual))
                    {
                        VisualAdornerMap.Add(visual, new List<Adorner>());
                    }

                    var adorners = VisualAdornerMap[visual];
                    // Only Add and Remove actions are handled. Replace, Move and Reset change no
                    // adorners.
                    if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
                    {
                        foreach (var terminalViewModel in e.NewItems.OfType<WireableTerminal>()
                            .Select(terminalViewModel => new {terminalViewModel, element = (Element)terminalViewModel})
                            .Where(x => GetAdorner(adorners, x.terminalViewModel) == null && x.element?.Owner != null)
                            .Select(x => x.terminalViewModel))
                        {
                            AddAdorner(visual, terminalViewModel);
                        }
                    }
                    else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
                    {
                        foreach (var adorner in e.OldItems.OfType<WireableTerminal>()
                                                .Select(terminalViewModel => GetAdorner(adorners, terminalViewModel))
                                                .Where(adorner => adorner != null))
                        {
                            // The adorner is dropped from both the local list and the adorner
                            // manager, so the map and the display stay consistent.
                            adorners.Remove(adorner);
                            AdornerManager.RemoveAdorner(Designer, visual, adorner);
                        }
                    }
                }
            }
        }

        private void AddAdorner(FrameworkElement visual, WireableTerminal terminal)
        {
            // A terminal that is not a NodeTerminal yields null here, and that null is what the
            // token-count view model receives.
            var viewModel = new TerminalTokenCountAdornerViewModel(terminal as NodeTerminal);
            AddAdorner(visual, new TerminalTokenCountAdorner(visual, viewModel, new TerminalViewModel(terminal), ZoomLevel));
        }

        /// <summary>
        /// Matches by reference on the terminal of the adorner's terminal view model. Returns null when no adorner matches.
        /// </summary>
        private static Adorner GetAdorner(IEnumerable<Adorner> adorners, WireableTerminal terminal)
        {
            return adorners.FirstOrDefault(adorner => adorner is TerminalTokenCountAdorner && ((TerminalTokenCountAdorner) adorner).ViewModel.Terminal == terminal);
        }
    }
}
