using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// A class that handles placing source model elements into the source model from various designer gestures.
    /// </summary>
    public class PlacementHelper : IAsyncTransactionCreator
    {
        /// <summary>
        /// Initializes a new instance of the PlacementHelper class.
        /// </summary>
        /// <param name="tool">The placement tool associated with this PlacementHelper.</param>
        public PlacementHelper(PlacementTool tool)
        {
            Tool = tool;
            _elements = new ObservableCollection<Element>();
            ReparentingInformation = new Dictionary<Element, ReparentingInformation>();
            PlacementAdorners = new List<Adorner>();
        }

        /// <summary>
        /// Gets the transaction purpose for the paste transaction tag key.
        /// </summary>
        public const string PasteTagKey = "Paste";

        /// <summary>
        /// The transaction purpose for move elements when the placement helper is used.
        /// </summary>
        public const string InitialPlacementMoveTransactionString = "Initial placement move transaction";

        private const double InternalPadding = 28;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private static PropertyIdentifier _placementHelperIdentifier = new PropertyIdentifier("PlacementHelper", typeof(DesignerNodeProperties));
        
        private bool _adornersHidden;
        private bool _correctlyPlaced;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private Rect _dragSizingDefaultSize;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private Element _dragSizingElement;
        private bool _dragSizingOverDelta;
        private Panel _dragSizingPanel;
        private UIPosition _dragSizingStartPosition;
        private ObservableCollection<Element> _elements;
        private MovementHelper _moveHelper;
        private List<Element> _placementReleaseElements;
        private ITransactionManager _transactionManager;

        #region Properties

        /// <summary>
        /// Gets the collection of visual elements related to all elements the PlacementHelper contains.
        /// </summary>
        public IEnumerable<FrameworkElement> CurrentVisualElements
        {
            get
            {
                var results = new List<FrameworkElement>();

                foreach (var element in _elements)
                {
                    // Entries can be null for elements that have no visual.
                    results.Add(Designer.TryGetVisualForModel(element));
                }

                return results;
            }
        }

        /// <summary>
        /// Gets the collection of elements on which PlacementHelper operates.
        /// </summary>
        public IEnumerable<Element> Elements
        {
            get { return _elements; }
        }

        /// <summary>
        /// Gets a collection of IPlacementHelperTools which this placement helper instance has.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [ImportMany]
        public IEnumerable<Lazy<IPlacementHelperTool, IPlacementHelperToolMetadata>> PlacementHelperTools { get; set; }

        /// <summary>
        /// Gets the transaction manager from the active source file for the DesignerEditControl.
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get
            {
                // The manager of the first source file seen is cached for the helper's lifetime.
                if (_transactionManager == null)
                {
                    _transactionManager = Tool.DesignerEditControl.SourceFile.TransactionManager;
                }

                return _transactionManager;
            }
        }

        /// <summary>
        /// Gets the type of transaction that is used for palette drop transactions.
        /// </summary>
        public static string TransactionPaletteDropKey
        {
            get { return "_PaletteDrop"; }
        }

        /// <summary>
        /// Gets a value indicating whether the drop elements were placed correctly.
        /// </summary>
        internal bool CorrectlyPlaced
        {
            get { return _correctlyPlaced; }
        }

        /// <summary>
        /// Gets or sets a delegate to an action that will move the elements, if something other than the MovementHelper is desired.
        /// </summary>
        internal System.Action CustomMovementAction { get; set; }

        /// <summary>
        /// Gets or sets the last changes that were made under a transaction.
        /// This transaction was reverted so that it could react to current mouse position if a movement is ongoing.
        /// </summary>
        internal ICompletedTransaction LastCompletedTransaction { get; set; }

        private DesignerEditControl Designer
        {
            get { return DesignerEditControl.GetDesigner(Tool); }
        }

        private bool ForcePlacementFailure { get; set; }

        private bool InX3VIDocument
        {
            get
            {
                var element = Elements.FirstOrDefault();
                // Only the first element's file decides this.
                return element != null && element.File != null && element.File.MainDefinition != null && element.File.MainDefinition.OverridingModelDefinitionType == "X3VIDocument";
            }
        }

        private ICompletedTransaction LastNestedReparentTransaction { get; set; }

        private ICompletedTransaction LastNestedTransaction { get; set; }

        private MovementHelper MovementHelper
        {
            get
            {
                if (_moveHelper == null)
                {
                    _moveHelper = new MovementHelper(Designer);
                }

                return _moveHelper;
            }
        }

        private bool Placed { get; set; }

        private List<Adorner> PlacementAdorners { get; set; }

        
        // Used to track if node should be moved.
        private Dictionary<Element, ReparentingInformation> ReparentingInformation { get; set; }

        private PlacementTool Tool { get; set; }

        #endregion Properties

        /// <summary>
        /// Adds the argument's elements to the diagram, as close as it can to the position.
        /// </summary>
        /// <param name="elements">Elements to add.</param>
        /// <param name="position">The position.</param>
        /// <returns>True if the elements can be fully placed, false otherwise.</returns>
        public bool AddParsedElementsToDiagram(IEnumerable<Element> elements, UIPosition position)
        {
            try
            {
                // Any InvalidOperationException from parsing, merging or finding visuals counts as
                // a failed placement instead of escaping to the caller.
                VisitElementsForPlacement(position, elements);
            }
            catch (InvalidOperationException)
            {
                _correctlyPlaced = false;
            }

            // it possible that _correctlyPlaced == true and there is not active transaction, in the case where we are hovering over a palette
            // with nothing in it.
            if (!_correctlyPlaced && TransactionManager.ActiveTransactionOwner == this)
            {
                TransactionManager.EndAsyncTransaction(this, true);
            }

            // Success also needs at least one element under the root panel, since a correct
            // placement can still add nothing.
            return _correctlyPlaced && Elements.Any();
        }

        /// <summary>
        /// Begins the placement transaction.
        /// </summary>
        /// <param name="startPosition">The position at which to start the tool.</param>
        public void BeginPlacement(UIPosition startPosition)
        {
            DoMoveElementsTransaction(startPosition);
            HideAllAdorners();
        }

        /// <summary>
        /// Begins the placement process with a collection of passed elements at the given position.
        /// </summary>
        /// <param name="elementValues">The elements and ranges of movement.</param>
        /// <param name="startPosition">The position at which to start the placement.</param>
        public void BeginPlacement(IEnumerable<string> elementValues, UIPosition startPosition)
        {
            var elements = CreateNodesFromItemStrings(elementValues);
            BeginPlacement(elements.ToList(), startPosition);
        }

        /// <summary>
        /// Begins the placement process with a single passed element at the given position.
        /// </summary>
        /// <param name="element">A single element to use in the placement.</param>
        /// <param name="startPosition">The position at which to start the placement.</param>
        public void BeginPlacement(Element element, UIPosition startPosition)
        {
            BeginPlacement(new[] { element }, startPosition);
        }

        /// <summary>
        /// Begins the placement process with an elements and a starting position.
        /// </summary>
        /// <param name="elements">The elements and ranges of movement.</param>
        /// <param name="startPosition">The position at which to start the tool.</param>
        public void BeginPlacement(IList<Element> elements, UIPosition startPosition)
        {
            // If elements are already held from an earlier add, the passed elements are ignored
            // and only the move and adorner hiding run.
            if (_elements.Any())
            {
                BeginPlacement(startPosition);
            }
            else
            {
                if (elements.Any() && AddParsedElementsToDiagram(elements, startPosition))
                {
                    BeginPlacement(startPosition);
                }
            }
        }

        /// <summary>
        /// Cancels the completion the placement.
        /// </summary>
        public void CancelPlacement()
        {
            MovementHelper.FinishMovement(new UIPosition());

            // Early terminate past here if we're not placed
            FinalizePlacementTransaction();
            ClearVariables();
        }

        /// <summary>
        /// Ends an in progress placement transaction at a specified position.
        /// </summary>
        /// <param name="movePosition">The position at which to move the tool.</param>
        public void EndPlacement(UIPosition movePosition)
        {
            // A null position skips the final move. FinishPlacement() relies on this to commit
            // without moving again.
            if (_correctlyPlaced && movePosition != null)
            {
                MovePlacement(movePosition);
                FinishPlacement(movePosition);
            }

            // This must run before ClearVariables, because it reads Placed, the release elements
            // and Elements, and ClearVariables resets them.
            FinalizePlacementTransaction();
            ClearVariables();
            ReShowAdorners();
        }

        /// <summary>
        /// Ends an in progress placement transaction at a specified position.
        /// </summary>
        /// <param name="movePosition">The position at which to move the tool.</param>
        public void EndSizePlacement(UIPosition movePosition)
        {
            // The last sizing step and the finishing transaction form one atomic action.
            using (Designer.SourceFile.TransactionManager.BeginAtomicAction())
            {
                SizePlacementMove(movePosition);
                FinishSizingPlacement(movePosition);
            }

            FinalizePlacementTransaction();
            ClearVariables();
        }

        /// <summary>
        /// Finishes the placement, forcing success.
        /// </summary>
        public void FinishPlacement()
        {
            Placed = true;
            _correctlyPlaced = true;
            EndPlacement(UIPosition.InvalidPosition);
        }

        /// <summary>
        /// Updates element location based on a given position.
        /// </summary>
        /// <param name="position">Position to base the location on.</param>
        public void MovePlacement(UIPosition position)
        {
            // Nothing moves until the tool has a placement state other than None.
            if (Tool.PlacementState != PlacementToolState.None)
            {
                // The revert of the previous move and the new move form one atomic action, so each
                // pointer step is computed from the pre-move state instead of piling up on the
                // last step's result.
                using (Designer.SourceFile.TransactionManager.BeginAtomicAction())
                {
                    // Reverting here also clears the nested reparent transaction, because that
                    // transaction is committed inside the one being reverted.
                    RevertLastNestedTransaction();

                    using (var transaction = Tool.DesignerEditControl.SourceFile.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.NonUser))
                    {
                        using (var reparentForMoveTransaction = Tool.DesignerEditControl.SourceFile.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.NonUser))
                        {
                            if (reparentForMoveTransaction.GetTag("X3DoUnsnapSnap") != null)
                            {
                                Tool.DesignerEditControl.SourceFile.TransactionManager.SetActiveTransactionContainedItems(ContainedItemCategory.NestedTransactions);
                            }

                            MovementHelper.MoveElements(position, CustomMovementAction);
                            reparentForMoveTransaction.Commit();
                        }

                        // Siblings are pulled into a structure only when the first placed element
                        // is a Structure and the file is not an X3VIDocument.
                        if (Elements.FirstOrDefault() is Structure && !InX3VIDocument)
                        {
                            using (var reparent = Tool.DesignerEditControl.SourceFile.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.NonUser))
                            {
                                ReparentElementsToStructure(position);
                                // The reparent transaction is kept apart so that
                                // StartSizePlacement can make it the transaction that sizing
                                // reverts.
                                LastNestedReparentTransaction = reparent.Commit();
                            }
                        }

                        // The whole move is recorded so the next MovePlacement or sizing step can
                        // revert it.
                        LastNestedTransaction = transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Determines if the current placement tool should take over the resizing interaction.
        /// In order for the drag tool to size drop, the tool should only be used for a single elements and be a
        /// IViewElement.
        /// </summary>
        /// <returns>True if the drag tool should take over resizing the element on pointer movement.</returns>
        public bool ShouldSizePlace()
        {
            // A single release element also qualifies when Elements holds more than one.
            if (Elements.Count() != 1)
            {
                if (_placementReleaseElements == null || _placementReleaseElements.Count != 1)
                {
                    return false;
                }
            }

            var element = Elements.First();
            if (element.Parent == null)
            {
                return false;
            }
            
            if (InX3VIDocument)
            {
                return false;
            }

            var viewElement = element as IViewElement;
            if (viewElement != null)
            {
                return viewElement.Resizable;
            }

            // Historical
            var visual = Designer.TryGetVisualForModel(element);
            if (visual == null)
            {
                return false;
            }

            return DesignerNodeHelpers.GetResizable(visual);
        }
        
        /// <summary>
        /// Updates element size based on a given resize position.
        /// </summary>
        /// <param name="movePosition">The position to base the size calculation from.</param>
        public void SizePlacementMove(UIPosition movePosition)
        {
            if (UserStartedDrag(movePosition))
            {
                ProcessSizePlacementMove(movePosition);
            }
        }

        internal void ProcessSizePlacementMove(UIPosition movePosition)
        {
            using (Designer.SourceFile.TransactionManager.BeginAtomicAction())
            {
                // Each sizing step reverts the last committed step and recommits from the original
                // pointer data plus the new delta, so the size follows the pointer instead of
                // adding up.
                LastNestedTransaction = SizingRevertRecommitHelper.RevertRecommitAction(
                    Designer.SourceFile.TransactionManager,
                    movePosition,
                    "placement tool moving",
                    (data, delta, transaction) =>
                        {
                            var pos = ((UIPosition)data).AddOffset(delta);

                            // The resize tag is added once per transaction; the check stops a
                            // duplicate tag when the same transaction is reused.
                            if (transaction.GetTag(CoreBatchRule.PlacementResizeTransactionTag) == null)
                            {
                                transaction.AddTag(new BasicTag(CoreBatchRule.PlacementResizeTransactionTag));
                            }

                            MovementHelper.SizeElements(pos, true);

                            if (Elements.First() is Structure)
                            {
                                ReparentElementsToStructure(pos);
                            }

                            return true;
                        },
                    () =>
                        {
                            // The transaction is captured before the revert, because
                            // RevertLastNestedTransaction sets LastNestedTransaction to null.
                            var transaction = LastNestedTransaction;
                            RevertLastNestedTransaction();
                            return transaction;
                        });
            }
        }

        /// <summary>
        /// Updates element size based on a given resize position.
        /// </summary>
        /// <param name="startPosition">The position to base the size calculation from.</param>
        /// <returns>The resize gadget to show.</returns>
        public ResizeDirection StartSizePlacement(UIPosition startPosition)
        {
            CreatePlacementResizeAdorners(startPosition);
            foreach (var adorner in PlacementAdorners)
            {
                var softSelectionAdorder = adorner as ISoftSelectionAdorder;
                if (softSelectionAdorder != null)
                {
                    softSelectionAdorder.UpdateToHardSelection();
                }
            }

            var direction = SetupDragResizePlacement(startPosition);

            // Keep the nested transaction the same as before since the moves that started it were undone in this
            // class's StartSizePlacement.
            LastNestedTransaction = LastNestedReparentTransaction;
            return direction;
        }

        internal void AddModelElementToDiagram(Element element, UIPosition offset)
        {
            var transactionManager = Designer.SourceFile.TransactionManager;

            var panel = (Panel)Tool.RootPanel;
            // With a position, the element goes into the panel under it. Otherwise it goes to the
            // root panel.
            if (offset != null)
            {
                panel = DesignerNodeHelpers.PanelFromPosition(Tool.RootPanel, offset, null);
            }

            var modelOfPanel = DesignerNodeHelpers.GetModelForVisual(panel);

            // Only add item to diagram if it is not in the diagram already and it has no parent.
            if (element.Parent == null && !modelOfPanel.Children.Contains(element))
            {
                using (var transaction = transactionManager.BeginTransaction(string.Empty, TransactionPurpose.NonUser))
                {
                    modelOfPanel.Children.Add(element);
                    transaction.Commit();
                }
            }

            // the transaction that add the element to the diagram may revert before the call to this method
            // because it is reacting to current mouse position and not where the ReparentingInformation object
            // was updated from, so we should check to see if it is an ancestor of the diagram rather than that it was added
            var model = DesignerNodeHelpers.GetModelForVisual(Tool.RootPanel);
            if (model.IsAncestorOf(element))
            {   
                _elements.Add(element);
            }
        }

        /// <summary>
        /// This method resets all member variables to the non-started placement state.
        /// </summary>
        internal void ClearVariables()
        {
            _elements.Clear();
            if (_placementReleaseElements != null)
            {
                _placementReleaseElements = null;
            }

            ReparentingInformation.Clear();

            Placed = false;
            _correctlyPlaced = false;
            _dragSizingOverDelta = false;
            CustomMovementAction = null;
            // Hidden adorners are restored first. Then the placement's own resize adorners are
            // removed and forgotten.
            ReShowAdorners();
            foreach (var adorner in PlacementAdorners)
            {
                AdornerManager.GetAdornerManager(Tool).RemoveAdorner(this, (FrameworkElement)adorner.AdornedElement, adorner);
            }

            PlacementAdorners.Clear();
        }

        /// <summary>
        /// The host is required to create a parser. Each string is parsed as UTF-8 into one
        /// MergeScript. Strings that fail with InvalidOperationException are skipped silently, so
        /// the result can be shorter than the input.
        /// </summary>
        internal IEnumerable<Element> CreateNodesFromItemStrings(IEnumerable<string> newItems)
        {
            var host = Tool.GetHost();
            if (host == null)
            {
                throw new InvalidOperationException("Cannot execute without Host and could not get from Tool.");
            }

            var elements = new List<Element>();
            foreach (var item in newItems)
            {

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(item)))
                {
                    try
                    {
                        var parser = host.CompositionContainer.CreateInstance<SourceFileParser>();
                        parser.Initialize(stream);
                        MergeScript mergeScript = parser.ParseMergeScript();
                        elements.Add(mergeScript);
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }

            return elements;
        }

        /// <summary>
        /// Determines which in which resize cursor direction the drop element should be resized for first.
        /// </summary>
        /// <returns>The direction in order of NS then EW for the ne corner.</returns>
        internal ResizeDirection DetermineInitialResizeCursorDirection()
        {
            // Returns All when the visual has no IResizableItem. Returns None unless the item
            // marks placement resizing as high importance.
            if (!ShouldSizePlace())
            {
                return ResizeDirection.None;
            }

            ResizeDirection direction = ResizeDirection.All;
            // Only the first reparenting entry is used, which matches ShouldSizePlace allowing a
            // single element.
            var element = DesignerNodeHelpers.GetNonInheritedInterface<IResizableItem>(ReparentingInformation.Values.First().VisualObject);
            if (element != null)
            {
                if (element.PlacementResizeImportance != PlacementResizeImportance.HighImportance)
                {
                    direction = ResizeDirection.None;
                }
                else
                {
                    direction = element.ResizeDirections;
                }
            }

            return direction;
        }

        internal IPlacementHelperTool FindHelperTool(IEnumerable<Element> elements)
        {
            // Tools come from the elements themselves, from their visuals, or from an imported
            // tool keyed by the PlacementHelper model property.
            var foundTools = elements.OfType<IPlacementHelperTool>().ToList();
            
            foreach (XamlElement model in elements.OfType<XamlElement>())
            {
                var element = Designer.TryGetVisualForModel(model);
                var tool = element as IPlacementHelperTool;
                var modelElement = model as UIElementModel;
                if (tool != null)
                {
                    foundTools.Add(tool);
                }
                else if (modelElement != null)
                {
                    // In the case where a model property knows which PlacementHelper it needs use that.
                    var propertyValue = modelElement.GetValueProperty(new PropertyIdentifier("PlacementHelper", typeof(DesignerNodeProperties))) as string;
                    if (!string.IsNullOrEmpty(propertyValue))
                    {
                        var foundTool = PlacementHelperTools.FirstOrDefault(lazy => lazy.Metadata.Key == propertyValue);
                        if (foundTool != null)
                        {
                            // Lazy exports may hand the same instance to each caller, so it is
                            // initialized with this model before use.
                            foundTool.Value.Initialize(model);
                            foundTools.Add(foundTool.Value);
                        }
                    }
                }
            }

            // SingleOrDefault gives null when no tool is found and throws when more than one is
            // found.
            return foundTools.SingleOrDefault();
        }

        internal void MergeScriptWithDiagram(MergeScript mergeScript, UIPosition position)
        {
            // If merging, try to add placement to the merge targets first.
            var currentFramework = SearchForMergeTargets(Tool, position);
            if (currentFramework != null)
            {
                var mergeTarget = DesignerNodeHelpers.GetModelForVisual(currentFramework).GetSelfAndAncestors().OfType<IMergeTarget>().FirstOrDefault();
                if (mergeTarget != null)
                {
                    var transactionManager = Designer.SourceFile.TransactionManager;
                    if (transactionManager != null)
                    {
                        MergeResult results = null;

                        using (var transaction = transactionManager.BeginTransaction("Merge transaction", TransactionPurpose.NonUser)) 
                        {
                            // The palette drop tag marks merges that come from the palette and not
                            // from copy-paste.
                            if (!Tool.IsCopyPaste)
                            {
                                transaction.AddTag(new BasicTag(TransactionPaletteDropKey));
                            }

                            var resolver = new MergeScriptResolver(mergeScript, Designer.SourceFile.Host);
                            results = resolver.Merge(mergeTarget as Element);
                            ICompletedTransaction completed = transaction.Commit();
                            if (completed.Status == TransactionResultStatus.FatalError)
                            {
                                throw new InvalidOperationException("model type does not support element type");
                            }
                        }

                        var rootPanelModel = DesignerNodeHelpers.GetModelForVisual(Tool.RootPanel);

                        // Only added elements under the root panel's model are kept, so merges
                        // into other diagrams are not moved by this helper.
                        _elements.AddRange(results.ElementsAdded.Where(el => rootPanelModel.IsAncestorOf(el)));
                    }
                }
            }
        }

        internal void PasteMergeScript(MergeScript mergeScript, UIPosition position)
        {
            var transactionManager = Designer.SourceFile.TransactionManager;
            using (var transaction = transactionManager.BeginTransaction("Paste merge script", TransactionPurpose.User))
            {
                transaction.AddTag(new BasicTag(PasteTagKey));

                BeginPlacement(mergeScript, position);
                // This is read before EndPlacement because EndPlacement calls ClearVariables,
                // which resets CorrectlyPlaced to false.
                bool isCorrectlyPlaced = CorrectlyPlaced;
                EndPlacement(position);
                // A failed placement cancels the whole user paste transaction, so nothing from the
                // paste stays in the undo history.
                if (isCorrectlyPlaced)
                {
                    transaction.Commit();
                }
                else
                {
                    transaction.Cancel();
                }
            }
        }

        /// <summary>
        /// The placement offset properties are read and then cleared, so they apply once. With
        /// onlyIfAtZero set, an element moves if either coordinate is zero. Example: offset
        /// (-40,-10) and stored offsets (5,5) move an element at (40,10) to (5,5).
        /// </summary>
        private static void AdjustToTopLeft(IEnumerable<Element> elements, Point topLeftOffset, bool onlyIfAtZero)
        {
            var leftIdentifier = new PropertyIdentifier("LeftPlacementOffset", typeof(DesignerNodeProperties));
            var topIdentifier = new PropertyIdentifier("TopPlacementOffset", typeof(DesignerNodeProperties));

            foreach (var viewElement in elements.OfType<IViewElement>())
            {
                if (!onlyIfAtZero || viewElement.Left == 0 || viewElement.Top == 0)
                {
                    var xOffset = 0.0;
                    var yOffset = 0.0;

                    var xamlElement = viewElement as XamlElement;
                    if (xamlElement != null)
                    {
                        // The stored offsets are unboxed directly as double.
                        xOffset = (double)xamlElement.GetValueProperty(leftIdentifier);
                        yOffset = (double)xamlElement.GetValueProperty(topIdentifier);
                        xamlElement.ClearValueProperty(leftIdentifier);
                        xamlElement.ClearValueProperty(topIdentifier);
                    }

                    viewElement.Left += topLeftOffset.X + xOffset;
                    viewElement.Top += topLeftOffset.Y + yOffset;
                }
            }
        }

        private void CreatePlacementResizeAdorners(UIPosition position)
        {
            if (ShouldSizePlace())
            {
                var presentation = GetPresentationElement(GetDragOverPanel(position), _elements.First());
                if (presentation != null)
                {
                    Adorner adorner = null;
                    var resizableItem = DesignerNodeHelpers.GetNonInheritedInterface<IResizableItem>(presentation);

                    // A fully resizable item, or one without IResizableItem, gets a bottom-right
                    // gadget. Any restricted item gets a bottom-only gadget.
                    if (resizableItem == null || resizableItem.ResizeDirections == ResizeDirection.All)
                    {
                        adorner = new ResizeAdorner(presentation, false, ResizeDirection.BottomRight);
                    }
                    else if (resizableItem != null)
                    {
                        adorner = new ResizeAdorner(presentation, false, ResizeDirection.Bottom);
                    }

                    // The adorner is not hit-test visible, so it takes no pointer input during
                    // placement.
                    adorner.IsHitTestVisible = false;
                    PlacementAdorners.Add(adorner);
                    AdornerManager.GetAdornerManager(Tool).AddActiveAdorner(this, presentation, adorner);
                }
            }
        }

        private void DoMoveElementsTransaction(UIPosition position)
        {
            // The third argument is true only for a palette drop that is neither copy-paste nor
            // manual placement.
            MovementHelper.InitializeMovement(position, ReparentingInformation.Values, !Tool.IsCopyPaste && !Tool.ManualPlacement);
            var transaction = DesignerEditControl.GetDesigner(Tool).SourceFile.TransactionManager.BeginTransaction(PlacementHelper.InitialPlacementMoveTransactionString, TransactionPurpose.NonUser);
            MovementHelper.MoveElements(position);
            transaction.Commit();
        }

        private void EndPlacementTransaction(bool forcePlacementFailure)
        {
            // Only the transaction this helper owns is ended. Otherwise nothing is committed or
            // cancelled here.
            if (TransactionManager != null && TransactionManager.ActiveTransactionOwner == this)
            {
                if (forcePlacementFailure || ForcePlacementFailure)
                {
                    if (TransactionManager.ActiveTransactionOwner == this)
                    {
                        TransactionManager.EndAsyncTransaction(this, true);
                    }
                }
                else
                {
                    // use placement helper instance as owner of transaction for this call
                    if (TransactionManager.ActiveTransactionOwner == this)
                    {
                        // The committed result is kept as LastCompletedTransaction for callers
                        // that react to the finished placement.
                        LastCompletedTransaction = TransactionManager.EndAsyncTransaction(this, false);
                    }
                }
            }
        }

        private void FinalizePlacementTransaction()
        {
            // lets explicitly prevent the commit if Placed is false
            EndPlacementTransaction(!Placed);
            FireToolReleaseIfAppropriate(_placementReleaseElements ?? Elements);

            // These are per-placement values and must not carry over into the next placement.
            ForcePlacementFailure = false;
            LastNestedTransaction = null;
            LastNestedReparentTransaction = null;
        }

        /// <summary>
        /// The reference element has the smallest Bounds.Left. Its Left and Top are negated, so an
        /// element at (120,60) gives (-120,-60), which moves it to the origin.
        /// </summary>
        private static Point FindTopLeftOffset(IEnumerable<Element> elements)
        {
            Point topLeftPoint = new Point();

            var minElement = elements.Where(element => element is IViewElement).OrderBy(element => ((IViewElement)element).Bounds.Left).FirstOrDefault() as IViewElement;
            if (minElement != null)
            {
                topLeftPoint = new Point(topLeftPoint.X - minElement.Left, topLeftPoint.Y - minElement.Top);
            }

            return topLeftPoint;
        }

        private void FinishPlacement(UIPosition movePosition)
        {
            DesignerParentInfo parentPanel = ReparentingInformation[Elements.First()].NewDesignerParent;
            var parent = parentPanel.Visual;
            PlacementToolPlacing(Tool, parent, Elements, movePosition);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "movePosition", Justification = "TODO")]
        private void FinishSizingPlacement(UIPosition movePosition)
        {
            using (var transaction = Designer.SourceFile.TransactionManager.BeginTransaction("placement tool moving", TransactionPurpose.NonUser))
            {
                Placed = true;
                // Sizing finishes at the position where sizing started, not at the release
                // position, because the release position only set the size.
                FinishPlacement(_dragSizingStartPosition);
                transaction.Commit();
            }
        }

        private void FireToolReleaseIfAppropriate(IEnumerable<Element> modelElementsToPlace)
        {
            // Fire PlacementToolRelease Event if we were successful
            if (modelElementsToPlace.Any() && Placed)
            {
                // Only visuals of the given elements are reported, and only after a finished
                // placement.
                var elementsList = ReparentingInformation.Values
                    .Where(info => modelElementsToPlace.Contains(info.Element))
                    .Select(info => info.VisualObject).ToArray();
                
                Tool.FirePlacementToolRelease(PlacementStatus.Placed, elementsList);
            }
        }

        private Panel GetDragOverPanel(UIPosition position)
        {
            Panel panel = null;
            if (position != null)
            {
                panel = DesignerNodeHelpers.PanelFromPosition(Tool.RootPanel, position, null);
            }

            if (panel == null)
            {
                panel = Tool.RootPanel as Panel;
            }

            return panel;
        }

        private bool UserStartedDrag(UIPosition movePosition)
        {
            if (!_dragSizingOverDelta)
            {
                // Once the drag threshold is passed the flag stays set until ClearVariables, so
                // sizing does not stop when the pointer comes back inside the threshold.
                _dragSizingOverDelta = PlatformMouse.UserStartedDrag(movePosition);
            }

            return _dragSizingOverDelta;
        }

        private FrameworkElement GetPresentationElement(Panel panel, Element element)
        {
            // The lookup order is the reparenting data first, then the designer's visual for the
            // model, then the direct children of the panel's root.
            ReparentingInformation reparentingInfo = null;
            ReparentingInformation.TryGetValue(element, out reparentingInfo);
            if (reparentingInfo != null && reparentingInfo.VisualObject != null)
            {
                return reparentingInfo.VisualObject;
            }

            var elementVisual = Designer.TryGetVisualForModel(element);
            if (elementVisual != null)
            {
                return elementVisual;
            }

            // Look through the direct children of panel to find which visual this element could go to.
            // Do NOT use VisualTreeHelper.
            // We want direct children, and this is to worksround a defect where we did not recreate visuals as needed.
            panel = DesignerNodeHelpers.GetRootElement(panel) as Panel;
            if (panel != null)
            {
                foreach (FrameworkElement child in panel.Children)
                {
                    if (DesignerNodeHelpers.GetModelForVisual(child) == element)
                    {
                        return child;
                    }
                }
            }

            return null;
        }

        private void HideAllAdorners()
        {
            // The flag keeps hide and restore paired, so repeated calls do not hide twice or
            // restore adorners that were never hidden.
            if (!_adornersHidden)
            {
                AdornerManager adornerManager = AdornerManager.GetAdornerManager(Tool);
                adornerManager.HideAllAdorners(Tool, null);
                _adornersHidden = true;
            }
        }

        /// <summary>
        /// With no earlier elements, nothing moves. Otherwise new elements shift right past the
        /// rightmost earlier bound plus 28. Example: rightmost Right 300 gives an X shift of 328.
        /// </summary>
        private static void MoveToNonOverlappingPosition(IEnumerable<Element> newElements, IEnumerable<Element> currentElements)
        {
            if (!currentElements.Any())
            {
                return;
            }

            var rightmostOffset = InternalPadding;
            var rightmost = currentElements.Where(element => element is IViewElement).OrderByDescending(element => ((IViewElement)element).Bounds.Right).FirstOrDefault() as IViewElement;
            if (rightmost != null)
            {
                rightmostOffset += rightmost.Bounds.Right;
            }

            AdjustToTopLeft(newElements, new Point(rightmostOffset, 0), false);
        }

        private static void OffsetToOrigin(IEnumerable<Element> elements)
        {
            var topLeftOffset = FindTopLeftOffset(elements);
            AdjustToTopLeft(elements, topLeftOffset, false);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "Tool", Justification = "TODO")]
        private void PlacementToolPlacing(PlacementTool Tool, FrameworkElement target, IEnumerable<Element> elements, UIPosition pos)
        {
            if (elements.Any())
            {
                // A target with a model but no designer parent fails the placement with an
                // exception.
                var element = DesignerNodeHelpers.GetModelForVisual(target);
                if (element != null)
                {
                    var designerParent = DesignerNodeHelpers.GetDesignerParent(target, true);
                    if (designerParent == null)
                    {
                        throw new InvalidOperationException();
                    }

                    // A failed last movement is carried over so FinalizePlacementTransaction
                    // cancels instead of committing.
                    ForcePlacementFailure = MovementHelper.LastMovementFailed;
                    MovementHelper.FinishMovement(pos);
                }
            }
            else
            {
                ForcePlacementFailure = MovementHelper.LastMovementFailed;
                MovementHelper.FinishMovement(pos);
            }

            // Once we reach here, we've finished our movement, so we're placed
            this.Placed = true;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "movePosition", Justification = "TODO")]
        private void ReparentElementsToStructure(UIPosition movePosition)
        {
            // Siblings that are reparentable and whose bounds lie fully inside the structure's
            // bounds are moved into its primary nested diagram. The structure itself is excluded.
            ReparentingInformation item = ReparentingInformation.Values.First();
            
            Panel oldPanel = DesignerNodeHelpers.GetParentPanel(item.VisualObject);
            var element = item.Element;

            List<ReparentingInformation> reparentingInfo = new List<ReparentingInformation>();

            IViewStructure structure = (IViewStructure)element;
            if (structure == null)
            {
                return;
            }

            // A separate MovementHelper is used so the reparent does not change the state of the
            // helper that drives the pointer move.
            var movementHelper = new MovementHelper(Tool.DesignerEditControl);
            
            var parent = element.Parent;
            foreach (var sibling in parent.Children)
            {
                var siblingInterface = sibling as IViewElement;
                if (siblingInterface == null || !siblingInterface.Reparentable || sibling == structure)
                {
                    continue;
                }

                if (!PlatformSupport.PlatformContains(structure.Bounds, siblingInterface.Bounds))
                {
                    continue;
                }

                reparentingInfo.Add(new ReparentingInformation(sibling, movementHelper));
            }

            var descendantDiagram = structure.PrimaryNestedDiagram;
            // A structure without a nested diagram, or whose diagram has no designer parent, takes
            // no siblings.
            if (descendantDiagram == null)
            {
                return;
            }

            IDesignerParent designerDescendantDiagram = DesignerNodeHelpers.GetNonInheritedDesignerParent(Tool.DesignerEditControl.TryGetVisualForModel(descendantDiagram));
            if (designerDescendantDiagram != null)
            {
                movementHelper.ChangeParents(reparentingInfo, designerDescendantDiagram);
            }
        }

        private void ReShowAdorners()
        {
            if (_adornersHidden)
            {
                AdornerManager adornerManager = AdornerManager.GetAdornerManager(Tool);
                adornerManager.RestoreHiddenAdorners(Tool);
                _adornersHidden = false;
            }
        }

        private void RevertLastNestedTransaction()
        {
            // Both are cleared because the reparent transaction is nested inside the reverted one.
            if (LastNestedTransaction != null)
            {
                LastNestedTransaction.RevertCommittedNestedTransaction();
                LastNestedTransaction = null;
                LastNestedReparentTransaction = null;
            }
        }

        /// <summary> Find the first IMergeTarget on a visual parent chain. </summary>
        /// <param name="reference">The framework element that starts the search.</param>
        /// <param name="position">The mouse position at the time of the search.</param>
        /// <returns>The closest visual parent that is a mergable target.</returns>
        private static FrameworkElement SearchForMergeTargets(FrameworkElement reference, UIPosition position)
        {
            DependencyObject framework = DesignerNodeHelpers.GetFrameworkElementAtPosition(reference, position, null);
            DependencyObject target = framework;
            FrameworkElement mergeableVisual = null;
            // The search walks up the visual tree from the element under the position. The first
            // visual with a designer parent and a mergeable model wins.
            while (target != null)
            {
                mergeableVisual = target as FrameworkElement;
                var mergeModel = DesignerNodeHelpers.GetModelForVisual(mergeableVisual);
                var designerModel = DesignerNodeHelpers.GetNonInheritedDesignerParent(mergeableVisual);
                if (mergeableVisual != null && designerModel != null && mergeModel != null && mergeModel.GetSelfAndAncestors().OfType<IMergeTarget>().Any())
                {
                    return mergeableVisual;
                }

                target = VisualTreeWalker.GetParent(target);
            }

            return null;
        }

        private ResizeDirection SetupDragResizePlacement(UIPosition startPosition)
        {
            ReparentingInformation item = ReparentingInformation.Values.First();

            _dragSizingPanel = DesignerNodeHelpers.GetParentPanel(item.VisualObject);
            _dragSizingElement = item.Element;
            var ie = item.Element as IViewElement;
            _dragSizingDefaultSize = ie.Bounds;
            var framewkElements = new List<FrameworkElement>();
            framewkElements.Add(item.VisualObject);
            _dragSizingStartPosition = startPosition;
            // Layout is forced so ActualWidth and ActualHeight hold the real size before they are
            // used.
            item.VisualObject.UpdateLayout();

            // The sizing start point is moved to the visual's bottom-right corner plus
            // ResizeOffset. Example: start (100,50) and size 80x40 give (180,90) plus the offset.
            Point originalPoint = startPosition.GetPosition(_dragSizingPanel);
            originalPoint.X = originalPoint.X + (item.VisualObject.ActualWidth + MovementHelper.ResizeOffset.X);
            originalPoint.Y = originalPoint.Y + (item.VisualObject.ActualHeight + MovementHelper.ResizeOffset.Y);
            MovementHelper.InitializeSizing(new UIPosition(_dragSizingPanel, originalPoint), framewkElements);

            ResizeDirection dir = ResizeDirection.All;
            var element = DesignerNodeHelpers.GetNonInheritedInterface<IResizableItem>(framewkElements.First());
            if (element != null)
            {
                dir = element.ResizeDirections;
            }

            return dir;
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")] // Silverlight doesn't support ToList<T>
        private void VisitElementsForPlacement(UIPosition position, IEnumerable<Element> elements)
        {
            // Without a panel under the position or a root panel, nothing is added and the
            // placement stays not correctly placed.
            Panel dragOverPanel = GetDragOverPanel(position);
            if (dragOverPanel == null)
            {
                return;
            }

            var resultStatus = TransactionResultStatus.FatalError;
            var transactionManager = Tool.DesignerEditControl.SourceFile.TransactionManager;
            List<Element> modifiedTopLevelElements = new List<Element>();
            
            using (var transaction = transactionManager.BeginTransaction(string.Empty, TransactionPurpose.NonUser))
            {
                // Reparenting data is rebuilt from scratch for every placement.
                this.ReparentingInformation.Clear();

                foreach (Element element in elements)
                {
                    // This is a snapshot taken before each element is added, so elements added in
                    // this pass are the ones not in it.
                    var currentElements = _elements.ToArray();
                    if (element is MergeScript)
                    {
                        MergeScriptWithDiagram((MergeScript)element, position);
                    }
                    else
                    {
                        AddModelElementToDiagram(element, position);
                    }
                    
                    // Pasted elements keep their own coordinates. Palette drops are moved to the
                    // origin and then beside earlier drops so they do not overlap.
                    if (!Tool.IsCopyPaste)
                    {
                        using (var movePlacementElementTransaction = transactionManager.BeginTransaction(string.Empty, TransactionPurpose.NonUser))
                        {
                            OffsetToOrigin(_elements.Where(e => !currentElements.Contains(e)));
                            MoveToNonOverlappingPosition(_elements.Where(e => !currentElements.Contains(e)), currentElements);
                            movePlacementElementTransaction.Commit();
                        }
                    }

                    // Only the first new element per input element is tracked, so a merge script
                    // that adds several elements reports one of them on release.
                    Element mse = _elements.Where(e => !currentElements.Contains(e)).FirstOrDefault();

                    if (mse != null)
                    {
                        modifiedTopLevelElements.Add(mse);
                    }

                    // Layout is forced so that visuals exist for the new elements before
                    // GetPresentationElement looks them up below.
                    dragOverPanel.UpdateLayout();
                }
                
                ICompletedTransaction complete = transaction.Commit();
                resultStatus = complete.Status;
                
                // A fatal transaction result means the target model refused the element, so the
                // placement is failed.
                if (resultStatus == TransactionResultStatus.FatalError)
                {
                    throw new InvalidOperationException("model type does not support element type");
                }

                _correctlyPlaced = true;
            }
            
            foreach (var element in _elements)
            {
                FrameworkElement framework = GetPresentationElement(dragOverPanel, element);

                // Every placed element needs a visual for movement, so one missing visual fails
                // the whole placement.
                if (framework == null)
                {
                    throw new InvalidOperationException("model type does not support element type");
                }

                this.ReparentingInformation.Add(element, new ReparentingInformation(framework, MovementHelper));

                _correctlyPlaced = true;
            }

            // Copy-paste leaves the release list unset, so FireToolReleaseIfAppropriate falls back
            // to all Elements.
            if (!Tool.IsCopyPaste)
            {
                _placementReleaseElements = modifiedTopLevelElements;
            }
        }

        #region IAsyncTransactionCreator 
        
        /// <summary>
        /// Cancels the current transaction.  Undoes everything that's been done so far.
        /// </summary>
        /// <param name="cancel">Not used; the placement is always cancelled.</param>
        public void CompleteTransaction(bool cancel)
        {
            // The argument is ignored; completing from outside always cancels the placement
            // through the tool.
            Tool.CancelPlacement();
        }
        #endregion

        /// <summary>
        /// Handles new transaction events.
        /// </summary>
        /// <param name="newTransaction">New transaction.</param>
        /// <returns>
        /// The current <see cref="TransactionTransferPolicy"/> for pointer movement. By returning a value
        /// of CancelCurrent, we specify we want to cancel
        /// the current placement and are allowing mouse input to go to the newTransaction. This will allow
        /// palette drop and move element placement to interleave.
        /// </returns>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            return TransactionTransferPolicy.CancelCurrent;
        }
    }
}
