using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Shell;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using System.Windows.Media;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.VICompare.UI.ViewModel
{
    /// <summary>
    /// The decorator for views representing diagrams with multi structures (e.g. case structure, event structure and flat sequence structure)
    /// </summary>
    public class StackedStructureViewModelDecorator : OneSideViewModel
    {
        /// <summary>
        /// Null on a side built only from matched content until Initialized is called on it. Until
        /// then SourceViewModel and Diagrams return null and the selector brush getters throw.
        /// </summary>
        private IStackedStructureViewModel _stackedStructureViewModel;
        private IList<DiagramViewModelDecorator> _diagrams;
        private Document _document;
        private MatchResultSet<Content> _matchResult;
        private CompareSide _side;
        private readonly bool _isLeft;

        /// <summary>
        /// The decorator for diagram views in different stacked structures
        /// </summary>
        public IEnumerable<DiagramViewModelDecorator> Diagrams
        {
            get { return _diagrams; }
        }

        /// <summary>
        /// Gets the source view model's <see cref="StackedStructureViewModel.SelectorTypeBrush"/>
        /// </summary>
        public Brush SelectorTypeBrush { get { return ((StackedStructureViewModel)_stackedStructureViewModel).SelectorTypeBrush; } }

        /// <summary>
        /// Gets the source view model's <see cref="StackedStructureViewModel.DefaultSelectorColorTable"/>
        /// </summary>
        public IColorResolver DefaultSelectorColorTable { get { return ((StackedStructureViewModel)_stackedStructureViewModel).DefaultSelectorColorTable; } }

        /// <summary>
        /// Gets the source view model's <see cref="StackedStructureViewModel.MouseOverSelectorColorTable"/>
        /// </summary>
        public IColorResolver MouseOverSelectorColorTable { get { return ((StackedStructureViewModel)_stackedStructureViewModel).MouseOverSelectorColorTable; } }

        /// <summary>
        /// Gets the source view model's <see cref="StackedStructureViewModel.MouseDownSelectorColorTable"/>
        /// </summary>
        public IColorResolver MouseDownSelectorColorTable { get { return ((StackedStructureViewModel)_stackedStructureViewModel).MouseDownSelectorColorTable; } }

        /// <summary>
        /// Gets the decorator for the selected diagram in a stacked structure <see cref="DiagramViewModelDecorator"/>
        /// </summary>
        /// <value>
        /// The <see cref="DiagramViewModelDecorator"/> of the selected diagram
        /// </value>
        public DiagramViewModelDecorator SelectedDiagram
        {
            // Throws if no entry wraps the diagram the source view model has selected.
            get { return _diagrams.First(a => a.SourceViewModel == SourceViewModel.SelectedDiagram); }
            set
            {
                // A placeholder stands for a diagram that exists only on the other side. It never
                // becomes this side's source selection and raises no change notification here.
                if (SourceViewModel.SelectedDiagram != value.SourceViewModel && !(value is MissingDiagramViewModelDecorator))
                {
                    SourceViewModel.SelectedDiagram = value.SourceViewModel;
                    NotifyPropertyChanged("SelectedDiagram");
                }

                // Selecting a placeholder shows its real diagram on the other side, and selecting
                // a real diagram moves the other side to its match. Both run even when the
                // selection did not change.
                if (value is MissingDiagramViewModelDecorator missingViewModel)
                {
                    HighlightDiagramInOtherSide(missingViewModel.OtherSideSourceViewModel);
                }
                else
                {
                    SyncOtherDiagramWithCurrentSelected();
                }
            }
        }

        /// <summary>
        /// Gets the StackedStructureViewModelDecorator of the other side.
        /// </summary>
        /// <value>
        /// The <see cref="StackedStructureViewModelDecorator"/> of the other side
        /// </value>
        public StackedStructureViewModelDecorator OtherSideStackedStructureViewModelDecorator => OtherSideViewModel as StackedStructureViewModelDecorator;

        /// <summary>
        /// Gets the source view model,.
        /// </summary>
        /// <value>
        /// The <see cref="IStackedStructureViewModel"/>.
        /// </value>
        public IStackedStructureViewModel SourceViewModel { get { return _stackedStructureViewModel; } }

        /// <summary>
        /// Gets the model related to the viewmodel.
        /// </summary>
        /// <value>
        /// The <see cref="Content"/>.
        /// </value>
        public Content SourceModel { get; private set; }

        /// <summary>
        /// Creates a StackedStructureViewModelDecorator and sets up the connection between the two sides.
        /// </summary>
        /// <param name="stackedStructureViewModel">The stacked structure viewModel.</param>
        /// <param name="diagramChangedTypes">The mapping table for diagram viewModel and its modification type.</param>
        /// <param name="document">The document.</param>
        /// <param name="matchResult">The MatchResult.</param>
        /// <param name="side">CompareSide</param>
        /// <param name="isLeft">True if is left,Else if right.</param>
        /// <returns>The <see cref="StackedStructureViewModelDecorator"/>.</returns>
        public static StackedStructureViewModelDecorator Create(IStackedStructureViewModel stackedStructureViewModel, IDictionary<Element, ModificationType> diagramChangedTypes,
                                                                Document document, MatchResultSet<Content> matchResult, CompareSide side, bool isLeft)
        {
            // The full constructor calls Initialized before any connection exists, so placeholders
            // are not built yet.
            var viewModel = new StackedStructureViewModelDecorator(stackedStructureViewModel, diagramChangedTypes, document, matchResult, side, isLeft);
            Content model = (Content)((ViewElementViewModel)stackedStructureViewModel).Model;
            Content matchedContent = matchResult.FindMatchedItem(model);
            // The other side starts with only its matched content, which is null when the
            // structure has no match. It has no source view model until Initialized is called on
            // it.
            StackedStructureViewModelDecorator otherSideStackedStructureViewModelDecorator =
                new StackedStructureViewModelDecorator(matchedContent, document, !isLeft);

            viewModel.SetupConnection(otherSideStackedStructureViewModelDecorator);

            return viewModel;
        }

        /// <summary>
        /// Sets up the connection between the two sides.
        /// </summary>
        /// <param name="otherSideViewModel">The viewModel of the other side.</param>
        public void SetupConnection(StackedStructureViewModelDecorator otherSideViewModel)
        {
            base.SetupConnection(otherSideViewModel);
        }

        /// <summary>
        /// Initializes its core diagram and mediator, and manages connections.
        /// </summary>
        /// <param name="stackedStructureViewModel">The stacked structure viewModel.</param>
        /// <param name="diagramChangedTypes">The mapping table for diagram viewModel and its modification type.</param>
        /// <param name="matchResult">The MatchResult.</param>
        /// <param name="side">CompareSide</param>
        public void Initialized(IStackedStructureViewModel stackedStructureViewModel, IDictionary<Element, ModificationType> diagramChangedTypes,
                                MatchResultSet<Content> matchResult, CompareSide side)
        {
            _side = side;
            _stackedStructureViewModel = stackedStructureViewModel;
            _matchResult = matchResult;

            _diagrams = stackedStructureViewModel.Diagrams.Select(a =>
            {
                // Diagrams absent from the table count as None.
                return new DiagramViewModelDecorator(a, diagramChangedTypes.ContainsKey((Element)a.Model) ? diagramChangedTypes[(Element)a.Model] : ModificationType.None);
            }).ToList();

            StackedStructureViewModelDecorator otherSide = OtherSideStackedStructureViewModelDecorator;
            // only both  views exist, Call BuildMissingDiagrams. 
            if (otherSide != null && otherSide.SourceViewModel != null)
            {
                // The first side initialized skips this step. The second one builds placeholders
                // for both lists, this side first.
                BuildMissingDiagrams();
                otherSide.BuildMissingDiagrams();
            }
        }

        /// <summary>
        /// Refresh the view model
        /// </summary>
        public void Refresh()
        {
            // Re-raised so bindings read the selection again from the source view model, which may
            // have changed without passing through the setter.
            NotifyPropertyChanged("SelectedDiagram");
        }

        /// <summary>
        /// The operation to view next diagram in the stack structure.
        /// </summary>
        public void ViewNextDiagram()
        {
            // The source view model moves the selection first. The getter then reads it back, and
            // the other side follows the new diagram.
            SourceViewModel.ViewNextDiagram();

            NotifyPropertyChanged("SelectedDiagram");

            SyncOtherDiagramWithCurrentSelected();
        }

        /// <summary>
        /// The operation to view previous diagram in the stack structure.
        /// </summary>
        public void ViewPreviousDiagram()
        {
            SourceViewModel.ViewPreviousDiagram();

            NotifyPropertyChanged("SelectedDiagram");

            SyncOtherDiagramWithCurrentSelected();
        }

        // Adds the missing diagram viewModels of other side into the list
        private void BuildMissingDiagrams()
        {
            // A list that already holds placeholders is left alone, so a repeated call adds no
            // duplicates.
            if (_diagrams.Any(a => a is MissingDiagramViewModelDecorator))
            {
                return;
            }

            StackedStructureViewModelDecorator otherSide = OtherSideStackedStructureViewModelDecorator;

            // Placeholders keep the other side's order. Example: other side [A, X, B] with X
            // unmatched and B matched to B' here. This side [A', B'] becomes [A', X, B']. If no
            // matched diagram follows X, it goes at the end.
            for (int i = 0; i < otherSide._diagrams.Count; i++)
            {
                var diagram = otherSide._diagrams[i];
                ViewElementParentViewModel otherSideViewModel = diagram.SourceViewModel;

                // No match on this side, so add a MissingDiagramViewModelDecorator. 
                if (otherSideViewModel != null && _matchResult.FindMatchedItem(otherSideViewModel.Model as Content) == null)
                {
                    MissingDiagramViewModelDecorator missingDiagram = new MissingDiagramViewModelDecorator(diagram.SourceViewModel, _isLeft);
                    int matchDiagramIndex = GetNextMatchDiagramIndex(i, otherSide._diagrams);
                    if (matchDiagramIndex != -1)
                    {
                        _diagrams.Insert(matchDiagramIndex, missingDiagram);
                    }
                    else
                    {
                        _diagrams.Add(missingDiagram);
                    }
                }
            }
        }

        // Find the index of match diagram in diagrams of this viewModel. 
        private int GetNextMatchDiagramIndex(int missingIndexInOtherSide, IList<DiagramViewModelDecorator> diagramsInOtherSide)
        {
            // Scans only diagrams after the missing one, so the placeholder goes before the next
            // matched diagram. Returns -1 when none follows.
            for (int i = missingIndexInOtherSide + 1; i < diagramsInOtherSide.Count; i++)
            {
                ViewElementParentViewModel otherSideDiagram = diagramsInOtherSide[i].SourceViewModel;
                if (otherSideDiagram != null)
                {
                    Content matchDiagram = _matchResult.FindMatchedItem(otherSideDiagram.Model as Content);
                    if (matchDiagram != null)
                    {
                        // The index comes from the current list, which already holds earlier
                        // placeholders. First throws if the matched content has no entry here.
                        DiagramViewModelDecorator currentSideMatchDiagram = _diagrams.First(a => a.SourceViewModel != null && a.SourceViewModel.Model == matchDiagram);
                        return _diagrams.IndexOf(currentSideMatchDiagram);
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Builds a side without a source view model. sourceModel is null when the structure has no
        /// match.
        /// </summary>
        private StackedStructureViewModelDecorator(Content sourceModel, Document document, bool isLeft)
            : base(null)
        {
            SourceModel = sourceModel;
            _document = document;
            _isLeft = isLeft;
        }

        private StackedStructureViewModelDecorator(IStackedStructureViewModel stackedStructureViewModel, IDictionary<Element, ModificationType> diagramChangedTypes,
                     Document document, MatchResultSet<Content> matchResult, CompareSide side, bool isLeft)
            : this((Content)((ViewElementViewModel)stackedStructureViewModel).Model, document, isLeft)
        {
            Initialized(stackedStructureViewModel, diagramChangedTypes, matchResult, side);
        }

        private void SyncOtherDiagramWithCurrentSelected()
        {
            // Nothing to sync when the structure has no match on the other side. An unmatched
            // selected diagram also leaves the other side as it is.
            if (OtherSideStackedStructureViewModelDecorator.SourceModel != null)
            {
                Content currentDiagram = SourceViewModel.SelectedDiagram.Model as Content;
                if (currentDiagram != null)
                {
                    Content matchSelectedDiagram = _matchResult.FindMatchedItem(currentDiagram);
                    if (matchSelectedDiagram != null)
                    {
                        // The MissingDiagrams decorator of other side does not need to sync with current side. 
                        // Stays null while the other side has no source view model; it is looked up again after the highlight, and the other
                        // side keeps its selection if it is still not initialized then.
                        DiagramViewModelDecorator newDiagram = OtherSideStackedStructureViewModelDecorator.SourceViewModel == null ? null : OtherSideStackedStructureViewModelDecorator.Diagrams.FirstOrDefault(a => a.SourceViewModel != null && a.SourceViewModel.Model == matchSelectedDiagram);

                        // Stops the exchange. The other side's setter syncs back here, and this
                        // side already shows the match by then, so no further highlight runs.
                        if (OtherSideStackedStructureViewModelDecorator.SourceViewModel == null || newDiagram != OtherSideStackedStructureViewModelDecorator.SelectedDiagram)
                        {
                            // Any side other than Left maps to Left. The other structure is
                            // highlighted first, and the selection changes only in the callback.
                            var sourceMatchToView = new[]
                                                    {
                                                        new Tuple<Element, CompareSide>(OtherSideStackedStructureViewModelDecorator.SourceModel,
                                                                                        _side == CompareSide.LeftSide ? CompareSide.Target : CompareSide.LeftSide)
                                                    };

                            DifferenceViewModelUtilities.HighlightElements(sourceMatchToView, new FindViewModelOptions(), _document, x =>
                                                                                                                                     {
                                                                                                                                         newDiagram = newDiagram ?? OtherSideStackedStructureViewModelDecorator.Diagrams?.FirstOrDefault(a => a.SourceViewModel != null && a.SourceViewModel.Model == matchSelectedDiagram);
                                                                                                                                         if (newDiagram != null)
                                                                                                                                         {
                                                                                                                                             OtherSideStackedStructureViewModelDecorator.SelectedDiagram = newDiagram;
                                                                                                                                         }
                                                                                                                                     });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used for placeholders. The diagram is the other side's own view model and is found there
        /// by reference. Unlike the sync path, this passes highlightInvisible: true.
        /// </summary>
        private void HighlightDiagramInOtherSide(ViewElementParentViewModel diagram)
        {
            if (OtherSideStackedStructureViewModelDecorator.SourceModel != null)
            {
                var sourceMatchToView = new[]
                                        {
                                            new Tuple<Element, CompareSide>(OtherSideStackedStructureViewModelDecorator.SourceModel,
                                                                            _side == CompareSide.LeftSide ? CompareSide.Target : CompareSide.LeftSide)
                                        };

                DifferenceViewModelUtilities.HighlightElements(sourceMatchToView,
                                                               new FindViewModelOptions(highlightInvisible: true), _document, x =>
                                                                                                                                     {
                                                                                                                                         DiagramViewModelDecorator newDiagram =
                                                                                                                                             OtherSideStackedStructureViewModelDecorator.Diagrams.Where(a => a.SourceViewModel == diagram).FirstOrDefault();

                                                                                                                                         // Skipping an unchanged selection keeps the other
                                                                                                                                         // side from syncing back again.
                                                                                                                                         if (newDiagram != OtherSideStackedStructureViewModelDecorator.SelectedDiagram)
                                                                                                                                         {
                                                                                                                                             OtherSideStackedStructureViewModelDecorator.SelectedDiagram = newDiagram;
                                                                                                                                         }
                                                                                                                                     });
            }
        }
    }
}
